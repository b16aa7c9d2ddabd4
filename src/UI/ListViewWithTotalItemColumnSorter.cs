/*
 * Orders list view rows by their first column so that the row whose text equals TotalItemText
 * sorts after every other row; all other pairs fall back to the base sorter.
 */
namespace SyroFen.CytaVik.UI
{
    class ListViewWithTotalItemColumnSorter : SyroFen.CytaVik.UI.Settings.Controls.ListViewColumnSorter
    {
        public string TotalItemText { get; set; }

        public ListViewWithTotalItemColumnSorter(string totalItemText)
        {
            this.TotalItemText = totalItemText;
        }

        public override int Compare(object x, object y)
        {
            var xItem = (System.Windows.Forms.ListViewItem)x;
            var yItem = (System.Windows.Forms.ListViewItem)y;

            var xText = xItem.SubItems[0].Text;
            var yText = yItem.SubItems[0].Text;

            if (xText == yText)
            {
                // テキストが同じだったら普通にCompareした結果を返す。
                // つまり、どっちが先になるのかはここでは不定
                return base.Compare(x, y);
            }

            // The total row compares greater whatever the base sort order is, so with total text
            // "Total", comparing "Total" against "Apple" gives 1 and the reverse gives -1.
            if (xText == this.TotalItemText)
            {
                return 1;
            }

            if (yText == this.TotalItemText)
            {
                return -1;
            }

            return base.Compare(x, y);
        }
    }
}
