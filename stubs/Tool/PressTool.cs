// Stand-in for the press tool hardware. It keeps each data block and test value in memory,
// answers read, write and test frames [OP_Code, address, length (2 bytes, little endian),
// payload] on a stream, puts the pieces of a firmware write together, and sends sample frames
// when asked to.
namespace Stubs.Tool
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using iPressNG16.core.Communication;

    public sealed class PressTool : IDisposable
    {
        private readonly Stream _link;
        private readonly Dictionary<(NG2016DataBlock, ushort), byte[]> _blocks = new Dictionary<(NG2016DataBlock, ushort), byte[]>();
        private readonly Dictionary<HabemusTestIdent, byte[]> _testValues = new Dictionary<HabemusTestIdent, byte[]>();

        public PressTool(Stream link)
        {
            _link = link;
            new Thread(Serve) { IsBackground = true, Name = "Stand-in tool" }.Start();
        }

        /// <summary>
        /// False while the tool is switched off: it leaves frames unanswered.
        /// </summary>
        public bool Answering { get; set; } = true;

        public void SetBlock(NG2016DataBlock block, byte[] data, ushort offset = 0)
        {
            lock (_blocks)
                _blocks[(block, offset)] = data;
        }

        public byte[] GetBlock(NG2016DataBlock block, ushort offset = 0)
        {
            lock (_blocks)
                return _blocks.TryGetValue((block, offset), out var data) ? data : null;
        }

        public void SetTestValue(HabemusTestIdent ident, byte[] value)
        {
            lock (_blocks)
                _testValues[ident] = value;
        }

        public void SendSample(NG2016DataBlock kind, ushort value)
        {
            Send(OP_Code.sample_data, (byte)kind, BitConverter.GetBytes(value));
        }

        /// <summary>
        /// The tool goes away: its end of the link closes.
        /// </summary>
        public void Dispose()
        {
            _link.Dispose();
        }

        private void Serve()
        {
            try
            {
                var header = new byte[4];
                while (ReadExactly(header))
                {
                    var payload = new byte[header[2] | header[3] << 8];
                    if (!ReadExactly(payload))
                        return;
                    if (Answering)
                        Answer((OP_Code)header[0], header[1], payload);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
            }
        }

        private void Answer(OP_Code op, byte address, byte[] payload)
        {
            byte[] answer;
            lock (_blocks)
            {
                switch (op)
                {
                    case OP_Code.read_request:
                        _blocks.TryGetValue(((NG2016DataBlock)address, BitConverter.ToUInt16(payload, 0)), out answer);
                        break;
                    case OP_Code.write_request when (NG2016DataBlock)address == NG2016DataBlock.Firmware:
                        // A piece [offset (uint), bytes] of the binary; the piece at 0 begins a new one.
                        var offset = (int)BitConverter.ToUInt32(payload, 0);
                        _blocks.TryGetValue((NG2016DataBlock.Firmware, 0), out var firmware);
                        Array.Resize(ref firmware, offset + payload.Length - 4);
                        Array.Copy(payload, 4, firmware, offset, payload.Length - 4);
                        _blocks[(NG2016DataBlock.Firmware, 0)] = firmware;
                        answer = new byte[0];
                        break;
                    case OP_Code.write_request:
                        _blocks[((NG2016DataBlock)address, 0)] = payload;
                        answer = new byte[0];
                        break;
                    case OP_Code.test_request:
                        _testValues.TryGetValue((HabemusTestIdent)address, out answer);
                        break;
                    default:
                        return;
                }
            }
            Send(op, address, answer ?? new byte[0]);
        }

        private void Send(OP_Code op, byte address, byte[] payload)
        {
            var frame = new byte[4 + payload.Length];
            frame[0] = (byte)op;
            frame[1] = address;
            frame[2] = (byte)payload.Length;
            frame[3] = (byte)(payload.Length >> 8);
            payload.CopyTo(frame, 4);
            lock (_link)
            {
                _link.Write(frame, 0, frame.Length);
                _link.Flush();
            }
        }

        private bool ReadExactly(byte[] buffer)
        {
            for (int done = 0, count; done < buffer.Length; done += count)
            {
                if ((count = _link.Read(buffer, done, buffer.Length - done)) == 0)
                    return false;
            }
            return true;
        }
    }
}
