/*
 * Tests that PhaseCombiner puts phases added in any order into phase order, and that
 * StatetableGenerator writes the combined phases as the expected little-endian byte table.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Linq;
    using iPressNG16.statecharts;
    using iPressNG2016.Desktop.PhaseModel;
    using Xunit;

    public class StatetableTests
    {
        /// <summary>
        /// Builds a phase with exactly one action and one parameter.
        /// </summary>
        private static PhaseClass Phase(PhaseType_t type, int action, int parameter, double value)
        {
            var phase = new PhaseClass { Phasetype = type };
            phase.Actions.Add(new PhaseAction { Ident = action });
            phase.Parameters.Add(new Parameter { Ident = parameter, DefaultValue = value });
            return phase;
        }

        [Fact]
        public void Combined_phases_become_the_state_table_bytes_in_phase_order()
        {
            var combiner = new PhaseCombiner();
            // Phases are added out of order: Close, Start, Open.
            combiner.AddPhase(Phase(PhaseType_t.Close, 30, 2, 1.5));
            combiner.AddPhase(Phase(PhaseType_t.Start, 10, 1, 0.25));
            combiner.AddPhase(Phase(PhaseType_t.Open, 20, 1, 9));
            var generator = new StatetableGenerator();
            generator.LoadData(combiner.Combine());

            byte[] bytes = generator.GenerateByteArray();

            // Expects 3, then action idents 10, 20, 30 in Start, Open, Close order as 16-bit
            // values, then 2, then ident 1. Ident 1 carries Start's 0.25 and ident 2 carries 1.5;
            // Open's value 9 does not appear.
            Assert.Equal(new byte[] { 3, 0, 10, 0, 20, 0, 30, 0, 2, 0, 1, 0 }, bytes.Take(12));
            Assert.Equal(0.25f, BitConverter.ToSingle(bytes, 12));
            Assert.Equal(2, BitConverter.ToUInt16(bytes, 16));
            Assert.Equal(1.5f, BitConverter.ToSingle(bytes, 18));
            Assert.Equal(22, bytes.Length);
        }
    }
}
