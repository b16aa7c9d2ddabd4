/*
 * Extends SimpleReceipt with a customer, an item list that starts empty, total VAT and an optional
 * printer id.
 */
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data
{
    public class Receipt : SimpleReceipt
    {
        public Customer Customer{ get; set; }

        public List<ReceiptItem> Items = new List<ReceiptItem>();

        public decimal TotalVat { get; set; }

        public int? PrinterId { get; set; }
    }
}
