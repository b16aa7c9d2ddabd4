namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// An order holding only the items still to be printed in the kitchen.
    /// </summary>
    public class PartialOrder : Order
    {
    }
}
