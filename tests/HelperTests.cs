/*
 * Checks three helper conversions against fixed values: tool clock seconds to and from a UTC time,
 * the ring-buffer offsets of a project's crimps, and which of the production or maintenance
 * timestamps counts as the last maintenance. Each test builds its input in place and needs neither
 * a tool nor a database.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.Linq;
    using iPressNG16.core.DeviceModel;
    using iPressNG2016.Desktop.Helper;
    using iPressNG2016.Desktop.Helpers;
    using Xunit;

    public class HelperTests
    {
        [Fact]
        public void Tool_clock_seconds_convert_to_a_time_and_back()
        {
            // 2024-06-01 lies 19875 days after 1970-01-01, and 19875 × 86400 + 12 h × 3600 =
            // 1717243200 seconds.
            var utc = new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Utc);

            Assert.Equal(1717243200u, RTCHelper.DateTimeToUnixTimeStamp(utc));
            // The same instant given as local time must give the same stamp, so the conversion
            // cannot depend on the input's Kind.
            Assert.Equal(1717243200u, RTCHelper.DateTimeToUnixTimeStamp(utc.ToLocalTime()));
            Assert.Equal(utc, DateHelper.UnixTimestampToDateTime(1717243200));
            // The result is marked as UTC, even for the zero stamp.
            Assert.Equal(DateTimeKind.Utc, DateHelper.UnixTimestampToDateTime(0).Kind);
        }
    
        /// <summary>
        /// An offset counts back from the newest crimp, which has offset 0, and the offsets come
        /// oldest first: with 105 newest, crimps 101, 102 and 103 give 4, 3 and 2.
        /// </summary>
        [Fact]
        public void Project_history_offsets_count_back_from_the_newest_crimp_within_the_ring_buffer()
        {
            // Crimps 101 to 103 belong to the project, two more followed it.
            Assert.Equal(new ushort[] { 4, 3, 2 }, HistoryDataHelper.GetHistoryOffsetListForProject(100, 3, 105).ToArray());

            // 2500 project crimps: the tool keeps only the newest MAX_HISTORY_DATA of them.
            var wrapped = HistoryDataHelper.GetHistoryOffsetListForProject(0, 2500, 2500);
            // Of 2500 project crimps only MAX_HISTORY_DATA offsets remain, running from
            // MAX_HISTORY_DATA - 1 down to 0 because the newest crimp is also the project's last.
            Assert.Equal(DeviceModelNG2016.MAX_HISTORY_DATA, wrapped.Count);
            Assert.Equal(DeviceModelNG2016.MAX_HISTORY_DATA - 1, wrapped.First());
            Assert.Equal(0, wrapped.Last());
        }

        [Fact]
        public void Maintenance_date_is_the_production_date_until_the_tool_was_maintained()
        {
            // Dates are given as DDMMYY and times as HHMMSS, so "150323" and "081500" mean 15
            // March 2023 at 08:15, read as UTC.
            var iPressData = new IPressData_Struct
            {
                DateProduction = "150323".ToCharArray(), TimeProduction = "081500".ToCharArray(),
                DateMaintenance = "020524".ToCharArray(), TimeMaintenance = "170000".ToCharArray(),
            };
            var counters = new CounterData_Struct();
            counters.Total.Crimpcount = 900;
            // If the crimps since maintenance equal the total, the tool was never maintained, so
            // the production date is returned.
            counters.Delta.Crimpcount = 900;

            Assert.Equal(new DateTime(2023, 3, 15, 8, 15, 0, DateTimeKind.Utc), DateHelper.GetMaintenanceDate(iPressData, counters));

            // Once the delta (120) is below the total (900), the stored maintenance timestamp
            // applies.
            counters.Delta.Crimpcount = 120;
            Assert.Equal(new DateTime(2024, 5, 2, 17, 0, 0, DateTimeKind.Utc), DateHelper.GetMaintenanceDate(iPressData, counters));
        }
    }
}
