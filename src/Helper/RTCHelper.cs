using System;

namespace iPressNG2016.Desktop.Helper
{
    /// <summary>
    /// The tool's real-time clock counts seconds since 1970-01-01 UTC.
    /// </summary>
    public static class RTCHelper
    {
        public static uint DateTimeToUnixTimeStamp(DateTime dateTime)
        {
            return (uint)new DateTimeOffset(dateTime).ToUnixTimeSeconds();
        }
    }
}
