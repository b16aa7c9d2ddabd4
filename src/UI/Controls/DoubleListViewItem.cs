/*
 * Two-column list rows for order items: the first column shows quantity and name, the second shows
 * the line total as currency in the configured locale. The source item is kept in Tag.
 */
using SyroFen.CytaVik.Data;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    class DoubleListViewItem : ListViewItem
    {
        public DoubleListViewItem LinkedItem;

        public DoubleListViewItem(string[] items) : base(items)
        {

        }

        public DoubleListViewItem(SimpleOrderItem item) : base(new string[] { string.Format("{0}× {1}", (double)item.Quantity, item.Name), (item.Quantity * item.Price).ToString("C", Program.Config.Locale) })
        {
            Tag = item;
        }

        /// <summary>
        /// For an OrderItem, both quantity and total use only the unpaid part, Quantity minus
        /// PaidQuantity.
        /// </summary>
        public DoubleListViewItem(OrderItem item) : base(new string[] { string.Format("{0}× {1}", (double)(item.Quantity - item.PaidQuantity), item.Name), ((item.Quantity - item.PaidQuantity) * item.Price).ToString("C", Program.Config.Locale) })
        {
            Tag = item;
        }
    }
}
