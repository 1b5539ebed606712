using System;
using System.Collections.Generic;
using iPressNG16.core.DeviceModel;

namespace iPressNG2016.Desktop.Helpers
{
    public static class HistoryDataHelper
    {
        /// <summary>
        /// The history offsets of a project's crimps, oldest first. A crimp's offset is its
        /// distance back from the newest crimp (offset 0). The project's crimps carry the total
        /// counts projectCrimpcountStart + 1 to projectCrimpcountStart + projectCrimpcount; counts
        /// above the total are skipped, and crimps that the tool's history ring buffer has already
        /// overwritten (offsets of MAX_HISTORY_DATA or more) are dropped.
        /// </summary>
        public static List<ushort> GetHistoryOffsetListForProject(uint projectCrimpcountStart, uint projectCrimpcount, uint totalCrimpcount)
        {
            var offsets = new List<ushort>();
            var newest = Math.Min(projectCrimpcountStart + projectCrimpcount, totalCrimpcount);
            for (var crimp = projectCrimpcountStart + 1; crimp <= newest; crimp++)
            {
                if (totalCrimpcount - crimp < DeviceModelNG2016.MAX_HISTORY_DATA)
                    offsets.Add((ushort)(totalCrimpcount - crimp));
            }
            return offsets;
        }
    }
}
