namespace iPressNG16.statecharts
{
    using System.Collections.Generic;
    using System.Linq;
    using iPressNG2016.Desktop;
    using iPressNG2016.Desktop.PhaseModel;

    /// <summary>
    /// Builds one state table from the phases of a tool profile.
    /// </summary>
    public class PhaseCombiner
    {
        private readonly List<PhaseClass> _phases = new List<PhaseClass>();

        public void AddPhase(PhaseClass phase)
        {
            _phases.Add(phase);
        }

        /// <summary>
        /// The phases in the order of their type (start, open, close, error; phases of one type
        /// in the order they were added): their actions one after another, and their parameters,
        /// a parameter ident that two phases share taken from the first.
        /// </summary>
        public PhaseClass Combine()
        {
            var ordered = _phases.OrderBy(p => p.Phasetype).ToList();
            var table = new PhaseClass
            {
                Phasetype = ordered.Count > 0 ? ordered[0].Phasetype : PhaseType_t.Start,
                GeneralInformation = new PhaseGeneralInformation
                {
                    Name = string.Join(" + ", ordered.Select(p => p.GeneralInformation?.Name)),
                    Description = string.Empty
                }
            };

            foreach (var phase in ordered)
            {
                table.Actions.AddRange(phase.Actions);
                table.Parameters.AddRange(phase.Parameters.Where(p => table.Parameters.All(t => t.Ident != p.Ident)));
            }

            return table;
        }
    }
}
