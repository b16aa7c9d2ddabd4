/*
 * A single-select, full-row list view with fixed colors and no border. It draws its own column
 * headers and leaves rows to the default drawing. Column widths cannot be changed by dragging.
 * Rows get alternating stripe colors, and the Selectable flag decides whether the user can select
 * a row at all.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ListView))]
    class SimpleListView : DoubleBufferedListView
    {
        [Browsable(false)]
        [ReadOnly(true)]
        public override Color BackColor => Colors.AppBackColor;

        [Browsable(false)]
        [ReadOnly(true)]
        public new BorderStyle BorderStyle => BorderStyle.None;

        [Browsable(false)]
        [ReadOnly(true)]
        public override Color ForeColor => Color.White;

        [Browsable(false)]
        [ReadOnly(true)]
        public new bool FullRowSelect => true;

        [Browsable(false)]
        [ReadOnly(true)]
        public new bool MultiSelect => false;

        [Category("Behavior")]
        public bool Selectable { get; set; }

        public SimpleListView()
            : base()
        {
            // The hidden properties only return constants, so their values are pushed into the
            // base control here to take effect.
            base.BorderStyle = BorderStyle;
            // Owner drawing has to be on for the DrawColumnHeader, DrawItem and DrawSubItem
            // handlers below to run.
            OwnerDraw = true;
            base.FullRowSelect = FullRowSelect;
            base.MultiSelect = MultiSelect;

            // Cancels every column resize and reports the current width as the new one, so
            // dragging a header divider leaves widths as set in code.
            ColumnWidthChanging += (s, e) =>
            {
                e.Cancel = true;
                e.NewWidth = Columns[e.ColumnIndex].Width;
            };

            DrawColumnHeader += (s, e) =>
            {
                // The header background takes the parent's color; without a parent, nothing fills
                // it and only the text is drawn.
                if (Parent != null) {
                    using (SolidBrush brush = new SolidBrush(Parent.BackColor))
                        e.Graphics.FillRectangle(brush, e.Bounds);
                }
                using (StringFormat format = new StringFormat()) {
                    switch (e.Header.TextAlign) {
                        case HorizontalAlignment.Center:
                            format.Alignment = StringAlignment.Center;
                            break;
                        case HorizontalAlignment.Left:
                            format.Alignment = StringAlignment.Near;
                            break;
                        case HorizontalAlignment.Right:
                            format.Alignment = StringAlignment.Far;
                            break;
                    }
                    // Shrinks the text area by 4 px on each side, so a 100 px header lays its text
                    // out in 92 px starting 4 px in.
                    Rectangle rc = e.Bounds;
                    rc.X += 4;
                    rc.Width -= 8;
                    // ClearType is switched on only for this string and then reset, so later
                    // drawing on the same Graphics is unaffected.
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    e.Graphics.DrawString(e.Header.Text, Font, Brushes.Text, rc, format);
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                }
            };

            // Rows and subitems use the default drawing; only the headers are custom.
            DrawItem += (s, e) =>
            {
                e.DrawDefault = true;
            };

            DrawSubItem += (s, e) =>
            {
                e.DrawDefault = true;
            };

            ItemSelectionChanged += (s, e) =>
            {
                // When Selectable is false, a new selection is undone at once, and because of the
                // return no highlight color is applied.
                if (e.IsSelected && !Selectable) {
                    e.Item.Selected = false;
                    return;
                }
                // Selected rows get the system highlight; deselected rows return to their stripe
                // color, where (Index + 1) % 2 gives index 0 entry 1 and index 1 entry 0,
                // alternating from there.
                e.Item.BackColor = e.IsSelected ? SystemColors.Highlight : Colors.PanelListBackgroundColors[(e.Item.Index + 1) % 2];
            };
        }
    }
}
