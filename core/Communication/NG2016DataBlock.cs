namespace iPressNG16.core.Communication
{
    /// <summary>
    /// The tool's data blocks: the address of a read or write frame, and the kind of a sample the
    /// tool sends. User profile n (1 to 4) is UserProfileDefault + n, state table n is
    /// StatetableDefault + n.
    /// </summary>
    public enum NG2016DataBlock : byte
    {
        iPressData = 1,
        CounterData = 2,
        ProjectData = 3,
        HistoryData = 4,
        RTC = 5,
        ValueLimitsUpper = 6,
        ValueLimitsLower = 7,
        SelectUserProfil = 8,
        SaveData = 9,
        ToolLogo = 10,
        First128Byte = 11,
        ImsiEsm = 12,

        /// <summary>
        /// The firmware binary, written in consecutive pieces: [offset (uint), piece].
        /// </summary>
        Firmware = 13,

        UserProfileDefault = 16,

        StatetableDefault = 48,

        SampleI10 = 64,
        SampleI50 = 65,
        SampleP20 = 66,
        SampleP750 = 67,
        SampleStepHeight = 68
    }
}
