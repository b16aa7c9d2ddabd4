namespace SyroFen.CytaVik.UI
{
    /// <summary>
    /// A preset period of DateRangeRadioButton; Custom is a range the user enters.
    /// </summary>
    public enum DateRange
    {
        Today,
        Yesterday,
        ThisWeek,
        LastWeek,
        ThisMonth,
        LastMonth,
        Custom
    }
}
