/*
 * Lightweight category and product records. Assigning AttributesString parses it into the
 * Attributes dictionary that GetAttribute reads. UnitVolume derives a volume in millilitres from
 * Unit, and HasColor is false when Color equals UndefinedColor.
 */
using SyroFen.CytaVik.Data;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SyroFen.CytaVik.Data
{
    public class SimpleCategory
    {
        public SimpleCategory()
        {
        }

        public int Id;
        public string Name;
    }

    public class SimpleProduct
    {
        public SimpleProduct() {}
        public int Id;
        public int Number;
        public List<string> BarCodes;
        public string Name;
        public decimal Price;
        public decimal Tax;
        public string Unit;
        public Color Color;

        protected static readonly Color UndefinedColor = Color.FromArgb(0);

        public bool HasColor { get { return Color != UndefinedColor; } }

        private string _attributes;
        public Dictionary<string, string> Attributes { get; private set; }
        public string AttributesString
        {
            get { return _attributes; }
            set
            {
                // Each assignment rebuilds Attributes from scratch: pairs split on '|' and then on
                // '=', and a piece without exactly one '=' is skipped, e.g. "size=L|x|a=b=c"
                // yields only size → L; a repeated key makes Dictionary.Add throw.
                _attributes = value;

                Attributes = new Dictionary<string, string>();
                var pairs = _attributes.Split('|');
                foreach (var pair in pairs)
                {
                    var tmp = pair.Split('=');
                    if (tmp.Length == 2) Attributes.Add(tmp[0], tmp[1]);
                }
            }
        }

        public int UnitVolume
        {
            get
            {
                // Unlike RecipeItem.Volume, the number comes first and the unit second, e.g. "0,5
                // l" gives 500 and "3 dl" gives 300; words after the second are ignored, and fewer
                // than two words, an unknown unit or an unparsable number give 0.
                var units = Unit.Split(' ');
                if (units.Length < 2) return 0;

                var type = units[1].ToUpper();
                // A decimal point and a decimal comma both parse.
                var number = units[0];

                switch (type)
                {
                    case "L":
                        decimal l;
                        if (!number.TryParseDecimal(out l)) return 0;
                        return (int) (l*1000);
                    case "DL":
                        decimal dl;
                        if (!number.TryParseDecimal(out dl)) return 0;
                        return (int) (dl*100);
                    case "ML":
                        decimal ml;
                        if (!number.TryParseDecimal(out ml)) return 0;
                        return (int) ml;
                }

                return 0;
            }
        }

        public string GetAttribute(string key, string @default = null)
        {
            if (!Attributes.ContainsKey(key))
                return @default;

            return Attributes[key];
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
