using System;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// An item taken off a bill (storno). Grouped rows sum a product's cancellations over
    /// DateTimeRange.
    /// </summary>
    public class Cancellation
    {
        public DateTime DateTime { get; set; }
        public DateTimeRange DateTimeRange { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public decimal RemainingQuantity { get; set; }
        public string Unit { get; set; }
        public bool Grouped => DateTimeRange != null;
    }
}
