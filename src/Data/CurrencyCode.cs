namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// The values are the currency_id stored in cash_register.
    /// </summary>
    public enum CurrencyCode
    {
        CZK = 1,
        EUR = 2
    }
}
