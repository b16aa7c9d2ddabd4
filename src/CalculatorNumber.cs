/*
 * Builds a number typed on a keypad, one key at a time. It holds a value and, after
 * SwitchToQuantity, a second price part, and each part tracks its own decimals counter. A
 * non-empty Search replaces the number with free text instead. A non-empty Unit marks a value that
 * was set from outside, and the next key press clears it. ToString renders whichever state is
 * active.
 */
using System;
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik {
	public class CalculatorNumber {
		public const long MaxValue = 999999999999999;
		public const int MaxValueDecimals = 5;
		public const int MaxPriceDecimals = 5;
		private decimal value = 0;
		/// <summary>
		/// 0 means no decimal point has been typed. Any n above 0 means a point plus n-1 fraction
		/// digits, so 12.5 is held with ValueDecimals = 2.
		/// </summary>
		public int ValueDecimals = 0;
		private decimal price = 0;
		public int PriceDecimals = 0;
		public string Unit = "";
		public string Search = String.Empty;
		public DateTime LastChange = DateTime.MinValue;
		public bool IsWeightingScaleValue => Unit.Length > 0;
		public decimal Value {
			get { return value; }
			set {
				// Input above MaxValue is clamped, and LastChange is left alone in that case.
				// Negative input passes through unchanged.
				this.value = value > MaxValue ? MaxValue : value;
				if (value <= MaxValue) LastChange = DateTime.Now;
			}
		}
		public decimal Price {
			get { return price; }
			set {
				price = value > MaxValue ? MaxValue : value;
				if (value <= MaxValue) LastChange = DateTime.Now;
			}
		}
		public long Number {
			get {
				if (IsWeightingScaleValue) return 0;
				// Returns a whole number only while the value part is an integer and the price
				// part is inactive. Otherwise it returns the price, when that is a nonzero integer
				// and the value is nonzero. Scale values always give 0.
				if (value != 0 && ValueDecimals == 0 && !SwitchedToPrice)
					return (long)value;
				if (value != 0 && price != 0 && PriceDecimals == 0)
					return (long)price;
				return 0;
			}
		}
		public bool SwitchedToPrice
      {
         private set;
         get;
      }
		/// <summary>
		/// LastChange is cleared last because the Value and Price setters above stamp it with the
		/// current time.
		/// </summary>
		public void Reset() {
			Value = 0;
			ValueDecimals = 0;
			Price = 0;
			PriceDecimals = 0;
			SwitchedToPrice = false;
			Unit = "";
			Search = String.Empty;
			LastChange = DateTime.MinValue;
		}
		public void AddNumber(int n) {
			if (IsWeightingScaleValue) Reset();
			if (SwitchedToPrice) {
				if (PriceDecimals == 0) Price = Price * 10 + n;
				else if (PriceDecimals <= MaxPriceDecimals) Price += n / (decimal)Math.Pow(10, PriceDecimals++);
			}
			else {
				if (ValueDecimals == 0) Value = Value * 10 + n;
				else if (ValueDecimals <= MaxValueDecimals) Value += n / (decimal)Math.Pow(10, ValueDecimals++);
			}
			Search = String.Empty;
		}
		public void AddTwoZeros() {
			if (IsWeightingScaleValue) Reset();
			if (SwitchedToPrice) {
				if (PriceDecimals == 0) Price *= 100;
				else if (PriceDecimals <= MaxPriceDecimals) PriceDecimals = Math.Min(PriceDecimals + 2, 6);
			}
			else {
				if (ValueDecimals == 0) Value *= 100;
				else if (ValueDecimals <= MaxValueDecimals) ValueDecimals = Math.Min(ValueDecimals + 2, 6);
			}
			Search = String.Empty;
		}
		public void AddDecimalPoint() {
			if (IsWeightingScaleValue) Reset();
			if (SwitchedToPrice) {
				if (PriceDecimals == 0) PriceDecimals = 1;
			}
			else {
				if (ValueDecimals == 0) ValueDecimals = 1;
			}
			Search = String.Empty;
		}
		public void RemoveNumber() {
			if (IsWeightingScaleValue) Reset();
			if (Search.Length > 0) {
				Search = Search.Substring(0, Search.Length - 1);
				return;
			}
			else if (SwitchedToPrice) {
				if (Price == 0) {
					SwitchedToPrice = false;
				}
				else if (PriceDecimals == 0) {
					// Integer entry drops the last digit through long division, for example 125
					// becomes 12.
					Price = (long)Price / 10;
				}
				else if (PriceDecimals == 2) {
					Price = (long)Price;
				}
				else if (PriceDecimals > 2) {
					decimal step = (decimal)Math.Pow(10, PriceDecimals - 2);
					// Keeps one fewer fraction digit. For 12.53 with counter 3, step is 10,
					// (long)125.3 is 125, and 125 divided by 10 is 12.5. At counter 1 only the
					// point is removed, because the decrement below sets the counter to 0.
					Price = (long)(Price * step) / step;
				}
				if (PriceDecimals > 0) PriceDecimals--;
			}
			else {
				if (ValueDecimals == 0) {
					Value = (long)Value / 10;
				}
				else if (ValueDecimals == 2) {
					Value = (long)Value;
				}
				else if (ValueDecimals > 2) {
					decimal step = (decimal)Math.Pow(10, ValueDecimals - 2);
					Value = (long)(Value * step) / step;
				}
				if (ValueDecimals > 0) ValueDecimals--;
			}
		}
		public void AddChar(char chr) {
			// Search is capped at 15 characters. The first character clears the whole number, and
			// spaces are rejected at the start or right after another space.
			if (Search.Length < 15) {
				if (Search.Length == 0) {
					Reset();
				}
				if (chr != ' ' || Search.Length > 0 && Search[Search.Length - 1] != ' ') {
					Search += chr.ToString();
				}
			}
		}
		public void SwitchToQuantity() {
			SwitchedToPrice = true;
		}
		public override string ToString() {
			if (Search.Length > 0) {
				return Search;
			}
			else if (SwitchedToPrice) {
				// While the point has been typed but no digit follows it (counter 1), a trailing
				// comma is appended by hand, because the N0 format would hide it.
				string result = value.ToString("N" + (ValueDecimals > 1 ? ValueDecimals - 1 : 0).ToString(), Program.Config.Locale) + (ValueDecimals == 1 ? "," : "") + " × ";
				if (price > 0)
					result += price.ToString("C" + Math.Min((PriceDecimals > 1 ? PriceDecimals - 1 : 0), 2).ToString(), Program.Config.Locale);
				else if (PriceDecimals == 1)
					result += "0, Kč";
				return result;
			}
			else return value.ToString("N" + (ValueDecimals > 1 ? ValueDecimals - 1 : 0).ToString(), Program.Config.Locale) + (ValueDecimals == 1 ? "," : "") + (Unit.Length > 0 ? " " + Unit : "");
		}
	}
}
