using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A change of a stock item's quantity, with the receipts that made it and the supplier of a
    /// delivery.
    /// </summary>
    public class StockMovement
    {
        public int Id;
        public DateTime DateTime;
        public decimal Amount;
        public StockItem Item;
        public StockSupplier Supplier;
        public List<Receipt> Receipts;
    }
}
