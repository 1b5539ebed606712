namespace iPressNG16.statecharts
{
    using System;
    using System.IO;
    using iPressNG2016.Desktop;

    /// <summary>
    /// Turns a state table into the bytes of the tool's state-table block: the number of actions
    /// (UInt16), each action's ident (UInt16), the number of parameters (UInt16), and each
    /// parameter's ident (UInt16) and default value (Single), little-endian.
    /// </summary>
    public class StatetableGenerator
    {
        private PhaseClass _stateTable;

        public void LoadData(PhaseClass stateTable)
        {
            _stateTable = stateTable;
        }

        public byte[] GenerateByteArray()
        {
            if (_stateTable == null)
            {
                throw new InvalidOperationException("No state table loaded.");
            }

            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((ushort)_stateTable.Actions.Count);
                foreach (var action in _stateTable.Actions)
                {
                    writer.Write((ushort)action.Ident);
                }

                writer.Write((ushort)_stateTable.Parameters.Count);
                foreach (var parameter in _stateTable.Parameters)
                {
                    writer.Write((ushort)parameter.Ident);
                    writer.Write((float)parameter.DefaultValue);
                }

                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
