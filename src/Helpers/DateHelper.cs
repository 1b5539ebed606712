using System;
using System.Globalization;
using ExtensionMethods;
using iPressNG16.core.DeviceModel;

namespace iPressNG2016.Desktop.Helpers
{
    /// <summary>
    /// Dates of the tool: its clock and history count seconds since 1970-01-01 UTC; production and
    /// maintenance are stored as UTC date "ddMMyy" and time "HHmmss".
    /// </summary>
    public static class DateHelper
    {
        public static DateTime UnixTimestampToDateTime(uint timestamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(timestamp).UtcDateTime;
        }

        /// <summary>
        /// The date of the tool's last maintenance. The delta counters count from the last
        /// maintenance; while they still equal the totals the tool has not been maintained, and its
        /// production date is returned. DateTime.MinValue when the date does not read.
        /// </summary>
        public static DateTime GetMaintenanceDate(IPressData_Struct iPressData, CounterData_Struct counterData)
        {
            var maintained = counterData.Delta.Crimpcount != counterData.Total.Crimpcount;
            var date = maintained ? iPressData.DateMaintenance : iPressData.DateProduction;
            var time = maintained ? iPressData.TimeMaintenance : iPressData.TimeProduction;
            return date.CharArraysToDateTime(time, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }
    }
}
