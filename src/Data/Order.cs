using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// An order, usually of a table. VirtualTable marks a table that comes from an outside
    /// service (a table with a hash). Paid is true once the receipts cover the price.
    /// </summary>
    public class Order
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public DateTime DateTime { get; set; }
        public bool Printed { get; set; }
        public bool Canceled { get; set; }
        public bool Closed { get; set; }
        public decimal Price { get; set; }
        public bool Paid { get; set; }
        public bool VirtualTable { get; set; }
        public int? TableId { get; set; }
        public string TableName { get; set; }
        public int? PrinterId { get; set; }
        public List<OrderItem> Items { get; set; } = new List<OrderItem>();
    }
}
