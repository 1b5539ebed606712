/*
 * Holds a self-test summary as display strings. The constructor fills it with fixed values and the
 * current UTC date. GetSelftestData then replaces it with database values for the tool matching an
 * IMSI. In both paths the communication type and the GSM and GPS results are fixed strings. Only
 * the date, location, pressure, force and manufacturer name come from the database.
 */
using System;
using System.Linq;
using iPressNG2016.Desktop.Database.Models;
using iPressNG2016.Desktop.ViewModel;

namespace iPressNG2016.Desktop
{
    public class SelftestViewModel
    {
        public SelftestDataInformation SelftestData { get; set; }

        public SelftestViewModel()
        {
            // The date is formatted day.month.year, so day 5 of month 3 becomes 05.03 followed by
            // the four-digit year.
            SelftestData = new SelftestDataInformation
            {
                CommunicationDeviceType = "GSM",
                ExecutionDate = DateTime.UtcNow.ToString("dd.MM.yyyy"),
                GSMTest = "failed",
                GPSTest = "OK",
                ManufuringLocation = "Beispielweg 1, 00000 Beispielstadt",
                MeanPressure = "123 bar",
                MeanForce = "456 N",
                MadeByEmployee = "Max Mustermann"
            };
        }

        /// <summary>
        /// Matches the IMSI exactly and takes the first matching tool if several share it.
        /// </summary>
        public void GetSelftestData(string Imsi)
        {
            // All reads, including the ProductionMode and Manufacturer navigation, happen inside
            // this block, before the context is disposed.
            using (ZenmebexDatabaseDataContext context = ZenmebexDatabaseViewModel.DatabaseContext())
            {
                // When no tool has this IMSI, or the tool has no ProductionMode row, SelftestData
                // keeps its previous value rather than being cleared.
                Tool tool = context.Tool.Where(x => x.IMSI == Imsi).FirstOrDefault();

                // The Any check keeps First below from throwing on an empty collection.
                if (tool != null && tool.ProductionMode.Any())
                {
                    // Only the first row is shown when there are several.
                    ProductionMode productionMode = tool.ProductionMode.First();

                    // A null mean value shows as "-". Otherwise the unit is appended, so 123
                    // becomes "123 bar" and 456 becomes "456 N".
                    SelftestData = new SelftestDataInformation
                    {
                        CommunicationDeviceType = "GSM",
                        ExecutionDate = productionMode.SelftestTimestamp.ToString("dd.MM.yyyy"),
                        GSMTest = "failed",
                        GPSTest = "OK",
                        ManufuringLocation = productionMode.ManufacturingLocation,
                        MeanPressure = productionMode.MeanPressure != null ? productionMode.MeanPressure + " bar" : "-",
                        MeanForce = productionMode.MeanForce != null ? productionMode.MeanForce + " N" : "-",
                        MadeByEmployee = tool.Manufacturer.ManufacturerName
                    };                    
                }
            }
        }

        /// <summary>
        /// This is a value type, so a single field cannot be assigned through the SelftestData
        /// property. Changes must assign a whole new value, as both the constructor and
        /// GetSelftestData do.
        /// </summary>
        public struct SelftestDataInformation
        {
            public string CommunicationDeviceType { get; set; }

            public string ExecutionDate { get; set; }

            public string GSMTest { get; set; }

            public string GPSTest { get; set; }

            public string ManufuringLocation { get; set; }

            public string MeanPressure { get; set; }

            public string MeanForce { get; set; }

            public string MadeByEmployee { get; set; }
        }

    }
}
