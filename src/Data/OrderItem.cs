/*
 * Extends SimpleOrderItem with payment progress derived from PaidPrice, and makes equality also
 * require the same Order id, or both items without an order.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class OrderItem : SimpleOrderItem
    {
        public int Id;

        public Order Order { get; set; }
        public decimal PaidPrice { get; set; }
        /// <summary>
        /// Paid quantity is PaidPrice divided by the unit Price, e.g. 150 paid at 50 gives 3; a
        /// zero Price avoids the division and counts all or nothing by HasBeenInvoiced.
        /// </summary>
        public decimal PaidQuantity { get { return (Price == 0) ? (HasBeenInvoiced ? Quantity : 0) : PaidPrice / Price; } }
        public decimal UnpaidQuantity { get { return Quantity - PaidQuantity; } }
        public bool IsPaid => HasBeenInvoiced && PaidPrice >= Price * Quantity;
        public bool HasBeenInvoiced { get; set; }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            var otherItem = obj as OrderItem;
            return (otherItem.Order == null && Order == null) || (otherItem.Order != null && Order != null && otherItem.Order.Id == Order.Id);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode()*23 + (Order == null ? 0 : Order.Id);
        }
    }
}
