using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data.Statistics;
using System.Collections.Generic;
using System.ComponentModel;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
    /// <summary>
    /// Sales statistics list view control
    /// </summary>
    [DesignerCategory("Code")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ListView))]
    class SalesStatisticsListView : SimpleListView
    {
        /// <summary>
        /// Item height
        /// </summary>
        private const int ItemHeight = 20;

        /// <summary>
        /// Control is resizing
        /// </summary>
        private bool resizing = false;

        /// <summary>
        /// Data source
        /// </summary>
        public List<Data.Statistics.Item> Data;

        /// <summary>
        /// Sort by
        /// </summary>
        public SalesStatistics.OrderBy Sort = SalesStatistics.OrderBy.Count;

        /// <summary>
        /// Get new sales statistics list view control
        /// </summary>
        public SalesStatisticsListView() : base()
        {
            // add columns
            Columns.AddRange(new ColumnHeader[]
            {
                new ColumnHeader()
                {
                    // The widths 42 and 87 are repeated in OnSizeChanged and must stay equal
                    // there.
                    Width = 42,
                },
                new ColumnHeader(),
                new ColumnHeader()
                {
                    TextAlign = HorizontalAlignment.Right,
                    Width = 87,
                },
            });

            // set properties
            HeaderStyle = ColumnHeaderStyle.None;
            // Row height follows the small image list's height, so this 1-pixel-wide list gives
            // every row ItemHeight (20) pixels.
            SmallImageList = new ImageList()
            {
                ImageSize = new Size(1, ItemHeight),
            };
            View = View.Details;

            // add event
            ItemSelectionChanged += OnItemSelectionChanged;
            // Selection is undone in OnItemSelectionChanged, so a row never stays selected.
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Reload items
        /// </summary>
        public void Reload()
        {
            // clear items
            Items.Clear();

            // begin update
            BeginUpdate();

            // for each data item
            var items = Data;
            // Count and any other value keep Data in its given order. Data must be set before
            // Reload.
            switch (Sort)
            {
                case SalesStatistics.OrderBy.Name:
                    items = Data.OrderBy(x => x.Name).ToList();
                    break;
                case SalesStatistics.OrderBy.Price:
                    items = Data.OrderByDescending(x => x.Price).ToList();
                    break;
            }
            // Because ShowGroups may be switched off below, later Reload calls take the flat
            // branch until it is set again.
            if (ShowGroups)
            {
                // Groups come in subcategory-name order. Where keeps the sorted order inside each
                // group.
                var groups = items.GroupBy(x => x.SubcategoryName).OrderBy(x => x.Key).ToList();
                foreach (var group in groups)
                {
                    // create new group
                    ListViewGroup g = null;
                    // With a single subcategory, or items without one, no group is created. Those
                    // rows get a null group and grouping is switched off.
                    if (group.Key != "" && groups.Count != 1)
                    {
                        g = new ListViewGroup(group.Key);
                        Groups.Add(g);
                    }
                    else { ShowGroups = false; }

                    // for each item in group
                    List<Data.Statistics.Item> current = items.Where(x => x.SubcategoryName == group.Key).ToList();
                    foreach (var d in current)
                    {
                        // create item
                        Items.Add(new ListViewItem(new string[]
                        {
                        (double)d.Quantity + "×",
                        d.Name,
                        d.Price.ToString("C", Program.Config.Locale),
                        })
                        {
                            Group = g,
                        });
                    }

                    // Each group ends with a total row. The cast to double drops decimal trailing
                    // zeros, so 2.50 shows as "2.5×". Totals of 10000 or more lose the "×", for
                    // example "12000".
                    decimal quantity = current.Sum(x => x.Quantity);
                    Items.Add(new ListViewItem(new string[]
                    {
                    (double)quantity + (quantity < 10000 ? "×" : ""),
                    "CELKEM",
                    current.Sum(x => x.Price).ToString("C", Program.Config.Locale),
                    })
                    {
                        // With g null the total row sits in the plain list after that group's
                        // items.
                        Group = g,
                    });
                }
            }
            else
            {
                // Without groups there are no total rows.
                foreach (var d in items)
                {
                    // create item
                    Items.Add(new ListViewItem(new string[]
                    {
                        (double)d.Quantity + "×",
                        d.Name,
                        d.Price.ToString("C", Program.Config.Locale),
                    }));
                }
            }

            // end update
            EndUpdate();
        }

        /// <summary>
        /// Select another item instead when try to select item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // unselect item if select
            if (e.IsSelected) { e.Item.Selected = false; }
        }

        /// <summary>
        /// Control size changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            // if not form is not minimized
            if (!resizing)
            {
                // set is resizing
                resizing = true;

                // begin update
                BeginUpdate();

                // update width
                Columns[0].Width = 42;
                // Columns 0 and 2 are reset to fixed widths, so only column 1 stretches.
                Columns[2].Width = 87;
                // For a client width of 400, column 1 gets 400 - 42 - 87 - 1 = 270. The resizing
                // flag skips any nested SizeChanged raised by these changes.
                Columns[1].Width = ClientRectangle.Width - Columns[0].Width - Columns[2].Width - 1;

                // end update
                EndUpdate();
            }

            // unset is resizing
            resizing = false;
        }
    }
}
