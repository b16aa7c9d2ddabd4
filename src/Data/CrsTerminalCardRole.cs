namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// The role column of crs_terminal_card, kept as its stored number.
    /// </summary>
    public enum CrsTerminalCardRole
    {
    }
}
