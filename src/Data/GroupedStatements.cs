namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// The statements of one interval (a day or a month) taken together.
    /// </summary>
    public class GroupedStatements
    {
        public StatementInterval Interval { get; set; }
        public DateTimeRange DateRange { get; set; }
        public decimal Balance { get; set; }
    }
}
