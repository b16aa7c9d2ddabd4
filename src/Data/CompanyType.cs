namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// The kind of business chosen in the first-run guide; it picks the demo data.
    /// </summary>
    public enum CompanyType
    {
        Restaurant,
        RetailOrServices
    }
}
