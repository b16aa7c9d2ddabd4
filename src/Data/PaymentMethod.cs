namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// The values are the ids of the payment_method table.
    /// </summary>
    public enum PaymentMethod
    {
        None = 0,
        Cash = 1,
        Card = 2,
        Ticket = 3,
        Invoice = 4,
        Combined = 5
    }
}
