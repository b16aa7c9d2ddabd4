/*
 * Holds a receipt's stored fields as plain properties with no behaviour: its number, an optional
 * custom number, time, price, rounding, payment method and three status flags.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class SimpleReceipt
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public int? CustomNumber { get; set; }
        public DateTime DateTime { get; set; }
        public decimal Price { get; set; }
        public decimal Rounding { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public bool Printed { get; set; }
        public bool Canceled { get; set; }
        public bool Read { get; set; }
    }
}
