namespace iPressNG16.core.Communication
{
    /// <summary>
    /// Addresses of the tool's commands, beside NG2016DataBlock's. A write request to
    /// OperatingLogCommand with one byte switches the operating log on (1) or off (0).
    /// </summary>
    public enum DataAddress_Connectivity : byte
    {
        OperatingLogCommand = 14
    }
}
