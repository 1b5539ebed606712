namespace iPressNG16.core.Communication
{
    /// <summary>
    /// The tool's test values, read one at a time with a test request.
    /// </summary>
    public enum HabemusTestIdent : byte
    {
        TemperaturePcb = 1,
        TemperatureBattery = 2,
        BatteryVoltage = 3,
        HardwareIdentifier = 4
    }
}
