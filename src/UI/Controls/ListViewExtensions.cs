using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    public static class ListViewExtensions
    {
        const string Up = " ▲", Down = " ▼";

        /// <summary>
        /// Marks the sorted column with an arrow in its header text and clears the arrow from the
        /// other columns. SortOrder.None leaves every header without an arrow.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            foreach (ColumnHeader column in listView.Columns)
            {
                string text = column.Text;
                if (text.EndsWith(Up) || text.EndsWith(Down))
                    text = text.Substring(0, text.Length - Up.Length);
                if (column.Index == columnIndex && order != SortOrder.None)
                    text += order == SortOrder.Ascending ? Up : Down;
                if (text != column.Text)
                    column.Text = text;
            }
        }
    }
}
