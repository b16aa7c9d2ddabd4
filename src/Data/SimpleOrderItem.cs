/*
 * Holds one order line with its own copies of a product's id, name, price, tax and unit. Equality
 * compares every field except Quantity and Product, so lines for the same item compare equal
 * whatever their amounts.
 */
using System;
namespace SyroFen.CytaVik.Data
{
	public class SimpleOrderItem : ICloneable
	{
		/// <summary>
		/// Starts the line at quantity 1 and leaves Product null, so only ProductId links back.
		/// </summary>
		public static SimpleOrderItem From(SimpleProduct product)
		{
			return new SimpleOrderItem() { ProductId = product.Id, Name = product.Name, Price = product.Price, Tax = product.Tax, Quantity = 1, Unit = product.Unit };
		}
		public SimpleOrderItem() { }
		public SimpleOrderItem(SimpleOrderItem item)
		{
			this.Product = item.Product;
			this.ProductId = item.ProductId;
			this.Name = item.Name;
			this.Price = item.Price;
			this.Tax = item.Tax;
			this.Quantity = item.Quantity;
			this.Unit = item.Unit;
			this.Note = item.Note;
		}
		public Product Product { get; set; }
		public int ProductId;
		public string Name;
		public decimal Price;
		public decimal Tax;
		private string note = string.Empty;
		public decimal Quantity;
		public string Unit;
		public string Note
		{
			get { return this.note; }
			// Null becomes empty, so Note is never null, which GetHashCode relies on.
			set { this.note = (value ?? ""); }
		}
		public bool IsPieceUnit
		{
			// A missing or empty unit counts as pieces, the same as "ks".
			get { return (this.Unit == null || this.Unit.Length == 0 || this.Unit == "ks"); }
		}
		public object Clone()
		{
			return new SimpleOrderItem(this);
		}
		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != this.GetType()) return false;
			return this.Equals(obj as SimpleOrderItem, true);
		}
		/// <summary>
		/// Strict mode matches nonzero ProductIds, or Names when both ids are 0. Non-strict matches
		/// Name whatever the ids.
		/// </summary>
		public bool Equals(SimpleOrderItem item, bool strict)
		{
			return (
				item != null
				&& (
					strict && item.ProductId == 0 && this.ProductId == 0 && item.Name == this.Name
					|| !strict && item.Name == this.Name
					|| strict && item.ProductId != 0 && item.ProductId == this.ProductId
				)
				&& item.Price == this.Price
				&& item.Tax == this.Tax
				&& item.Unit == this.Unit
				&& item.Note == this.Note
			);
		}
		/// <summary>
		/// Leaves out Name, since strictly equal lines always share ProductId.
		/// </summary>
		public override int GetHashCode()
		{
			return (unchecked(
				((17 * 23 + this.ProductId) * 23
				+ this.Price.GetHashCode()) * 23
				+ this.Tax.GetHashCode()) * 23
				+ (this.Unit == null ? 0 : this.Unit.GetHashCode()) ) * 23
				+ this.Note.GetHashCode()
			;
		}
		public static bool operator ==(SimpleOrderItem left, SimpleOrderItem right)
		{
			// The object casts keep this operator from calling itself; a non-null left uses strict
			// Equals.
			return ((object)left == null ? (object)right == null : left.Equals(right));
		}
		public static bool operator !=(SimpleOrderItem left, SimpleOrderItem right)
		{
			return !(left == right);
		}
	}
}
