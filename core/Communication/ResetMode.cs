namespace iPressNG16.core.Communication
{
    /// <summary>
    /// The counter of the tool's CounterData that a reset zeroes: the total or the delta (since
    /// maintenance) counter.
    /// </summary>
    public enum ResetMode
    {
        Total,
        Delta
    }
}
