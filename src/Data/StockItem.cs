/*
 * Stock item with quantity, unit, price, alarm level and optional product price and tax; ToString
 * shows the name and, when ProductPrice is set, adds that price in parentheses formatted as
 * currency for Program.Config.Locale.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class StockItem
    {
        public StockItem() {}

        public int Id;
        public string Name;
        public decimal Quantity;
        public string Unit;
        public decimal Price;
        public decimal? ProductPrice;
        public decimal? ProductTax;
        public decimal Alarm;
        public DateTime? LastUpdate;
        public string Category;

        public bool HasCategory { get { return Category != string.Empty; } }

        public override string ToString()
        {
            var result = Name;
            if (ProductPrice.HasValue) result += " (" + ProductPrice.Value.ToString("C", Program.Config.Locale) + ")";
            return result;
        }
    }
}
