/*
 * Product record with bar codes, category, availability, pricing, recipe and validity; the static
 * ParseBarCodes turns a separated bar code string into a list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SyroFen.CytaVik.Data
{
    public class Product
    {
        public Product() {}

        public int Id;
        public int Number;
        public List<string> BarCodes;
        public Category Category;
        public ProductAvailability Availability;
        public string Name;
        public decimal Price;
        public decimal Tax;
        public string Unit;
        public Color Color;
        public string Attributes;
        public bool Valid;

        public List<RecipeItem> Recipe;

        /// <summary>
        /// Null, empty or "0" input gives an empty list; empty and "0" pieces are dropped, and with
        /// checkDuplicates a repeated code is kept once. Example: "12||0|12" gives 12, 12, or only
        /// 12 when checking.
        /// </summary>
        public static List<string> ParseBarCodes(string barCodes, char separator = '|', bool checkDuplicates = false)
        {
            if (string.IsNullOrEmpty(barCodes) || barCodes == "0") return new List<string>();

            var codes = barCodes.Split(separator);
            var result = new List<string>(codes.Length);
            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i] != "" && codes[i] != "0" && (!checkDuplicates || !result.Contains(codes[i])))
                {
                    result.Add(codes[i]);
                }
            }

            return result;
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
