/*
 * Read-only statistics criteria and a per-table total: Filter stores a date range, chosen
 * categories and tables, and a search text, while Table holds one table's name with price and VAT.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyroFen.CytaVik.Data.Statistics
{
    public class Filter
    {
        /// <summary>
        /// Data.Category and Data.Table are qualified because this namespace declares its own
        /// Category and Table types.
        /// </summary>
        public List<Data.Category> Categories { get; }
        public DateTime From { get; }
        public string Search { get; }
        public List<Data.Table> Tables { get; }
        public DateTime To { get; }

        public Filter(DateTime from, DateTime to, List<Data.Category> categories, List<Data.Table> tables, string search)
        {
            Categories = categories;
            From = from;
            Search = search;
            Tables = tables;
            To = to;
        }
    }

    public class Table
    {
        public string Name { get; }
        public decimal Price { get; }
        public decimal VAT { get; }

        public Table(string name, decimal price, decimal vat)
        {
            Name = name;
            Price = price;
            VAT = vat;
        }
    }
}
