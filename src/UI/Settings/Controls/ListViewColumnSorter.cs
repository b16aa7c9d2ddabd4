using System;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new CaseInsensitiveComparer();
        }
        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects
        /// passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared
        /// <param name="y">Second object to be compared
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y'
        /// and positive if 'x' is greater than 'y'

        public virtual int Compare(object x, object y)
        {
            // compare
            int compareResult;
            // Both arguments must be ListViewItems that have a subitem at SortColumn, otherwise
            // the cast or the indexer throws.
            string x1 = ((ListViewItem)x).SubItems[ColumnToSort].Text;
            string y1 = ((ListViewItem)y).SubItems[ColumnToSort].Text;
            double dx, dy;
            DateTime dt1, dt2;
            // A number is tried before a date, so text that parses as both compares numerically.
            // NumberStyles.Any accepts the current culture's currency symbol and group separators,
            // so formatted prices compare by value. Only when both sides parse is a typed
            // comparison used; otherwise it falls back to case-insensitive text.
            if (double.TryParse(x1, NumberStyles.Any, NumberFormatInfo.CurrentInfo, out dx) && double.TryParse(y1, NumberStyles.Any, NumberFormatInfo.CurrentInfo, out dy))
            {
                // if is number
                compareResult = dx.CompareTo(dy);
            }
            else if (DateTime.TryParse(x1, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out dt1) && DateTime.TryParse(y1, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out dt2))
            {
                // if is date
                compareResult = dt1.CompareTo(dt2);
            }
            else
            {
                // if standart string
                compareResult = ObjectCompare.Compare(x1, y1);
            }
            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }
        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            // The value is not range-checked here. It defaults to 0, the first column.
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }
        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            // The default is SortOrder.None, for which Compare returns 0 for every pair and leaves
            // the order unchanged.
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }

    }
}
