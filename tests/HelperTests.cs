namespace iPressNG2016.Desktop.Tests
{
    using System;
    using iPressNG2016.Desktop.Helper;
    using iPressNG2016.Desktop.Helpers;
    using Xunit;

    public class HelperTests
    {
        [Fact]
        public void Tool_clock_seconds_convert_to_a_time_and_back()
        {
            var utc = new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Utc);

            Assert.Equal(1717243200u, RTCHelper.DateTimeToUnixTimeStamp(utc));
            Assert.Equal(1717243200u, RTCHelper.DateTimeToUnixTimeStamp(utc.ToLocalTime()));
            Assert.Equal(utc, DateHelper.UnixTimestampToDateTime(1717243200));
            Assert.Equal(DateTimeKind.Utc, DateHelper.UnixTimestampToDateTime(0).Kind);
        }
    }
}
