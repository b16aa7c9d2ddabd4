/*
 * One ingredient of a product recipe linked to a stock item; Volume reads a size from the end of
 * Name and converts it to millilitres.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class RecipeItem
    {
        public RecipeItem() {}

        public int Id;
        public int StockItemId;
        public string Name;
        public decimal Quantity;
        public string Unit;
        public decimal Price;
        public decimal Minimum;
        public decimal StockItemQuantity;

        public int Volume
        {
            get
            {
                // The last word is the unit and the one before it the number, e.g. "Cola 0,5 l"
                // gives 500 and "Juice 2 dl" gives 200; a single word, an unknown unit or an
                // unparsable number gives 0, and the int cast drops fractions.
                var units = Name.Split(' ');
                if (units.Length < 2) return 0;

                // Upper-casing lets "l", "dl" and "Ml" match the cases below.
                var type = units[units.Length - 1].ToUpper();
                // A decimal point and a decimal comma both parse.
                var number = units[units.Length - 2];

                switch (type)
                {
                    case "L":
                        decimal l;
                        if (!number.TryParseDecimal(out l)) return 0;
                        return (int)(l * 1000);
                    case "DL":
                        decimal dl;
                        if (!number.TryParseDecimal(out dl)) return 0;
                        return (int)(dl * 100);
                    case "ML":
                        decimal ml;
                        if (!number.TryParseDecimal(out ml)) return 0;
                        return (int)ml;
                }

                return 0;
            }
        }
    }
}
