namespace SyroFen.CytaVik.Data.Printing
{
    /// <summary>
    /// Stored by name in printer.manufacturer. PrinterForm's combo lists the names after Unknown in
    /// this order and uses the combo index as the value, so Unknown stays 0 and new names go last.
    /// </summary>
    public enum PrinterManufacturer
    {
        Unknown = 0,
        Epson,
        Star,
        Bixolon,
        Citizen
    }
}
