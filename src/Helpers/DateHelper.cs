using System;

namespace iPressNG2016.Desktop.Helpers
{
    /// <summary>
    /// Dates of the tool: its clock and history count seconds since 1970-01-01 UTC.
    /// </summary>
    public static class DateHelper
    {
        public static DateTime UnixTimestampToDateTime(uint timestamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(timestamp).UtcDateTime;
        }
    }
}
