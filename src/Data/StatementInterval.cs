namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// How statements are grouped: not at all, per day, per month, or over a chosen range.
    /// </summary>
    public enum StatementInterval
    {
        // The default: StatementsTab starts from it with its "Ruční" (custom range) button checked.
        Custom,
        None,
        Day,
        Month
    }
}
