namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// How statements are grouped: not at all, per day, per month, or over a chosen range.
    /// </summary>
    public enum StatementInterval
    {
        None,
        Day,
        Month,
        Custom
    }
}
