/*
 * Sales statistics data: ItemTax rows keyed by category and payment method, Item rows with name,
 * quantity, price and VAT, and a SalesStatistics container with date range, search text, receipts
 * and a sort order that defaults to Count.
 */
using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data.Statistics
{
    public class ItemTax
    {
        public int CategoryId;
        public int SubcategoryId;
        public string Category;
        public string Subcategory;
        public decimal Quantity;
        public decimal Price;
        public decimal Tax;
        public string PaymentMethod;
    }

    public class Item
    {
        public decimal Quantity;
        public string Name;
        public int CategoryId;
        public string CategoryName;
        public string SubcategoryName;
        public decimal Price;
        public decimal VAT;
        public string Unit;

        /// <summary>
        /// Same rule as Statistics.Category.Name: the arrow form appears only when both names
        /// exist, and otherwise CategoryName alone.
        /// </summary>
        public string Category
        {
            get { return (CategoryName == null || SubcategoryName == null) ? CategoryName : CategoryName + " → " + SubcategoryName; }
        }
    }

    public class SalesStatistics
    {
        public DateTime From;
        public DateTime To;
        public string Search;
        public List<string> Receipts;
        public List<Item> Items;
        public bool ShowSubcategories;

        public OrderBy Sort = OrderBy.Count;
        public enum OrderBy
        {
            Name,
            Count,
            Price
        }
    }
}
