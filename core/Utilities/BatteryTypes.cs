namespace iPressNG16.core.Utilities
{
    /// <summary>
    /// Battery packs the tool takes, by the number the tool and the BatteryType table store.
    /// </summary>
    public enum BatteryTypes : byte
    {
        ZenmebexV2 = 0,
        ZenmebexV3 = 1,
        Elteza = 2
    }
}
