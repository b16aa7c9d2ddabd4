/*
 * Owner-drawn order list that paints each row itself and flashes rows whose quantity changed.
 * Invalidate(index, change) stores a start color and a tick count per row index and starts a
 * timer. Each tick counts every entry down and redraws its row, and OnDrawSubItem blends the row
 * background from that color by the remaining fraction. Selection is undone as soon as it happens,
 * so the only highlight is the focused row. That row is colored by the mouse button held and, for
 * the left button, by which half of the control the cursor is in.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    class OrdersListView : DoubleBufferedListView
    {
        Timer animation = new Timer();
        /// <summary>
        /// Keyed by item index, not by item. An entry lives while its count goes from
        /// animationTicksMax down to -1.
        /// </summary>
        Dictionary<int, ColorTransition> animationTicks = new Dictionary<int, ColorTransition>();
        const int animationTicksMax = 25;

        public OrdersListView()
        {
            OwnerDraw = true;
            DrawSubItem += OnDrawSubItem;

            // Stores the cursor for the left/right half test in OnDrawSubItem, and repaints while
            // a button is held so the focused row's color follows the cursor across the midpoint.
            MouseMove += (s, e) =>
            {
                cursor = e.Location;

                if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Left)
                {
                    Invalidate();
                }
            };

            MouseDown += (s, e) =>
            {
                mouseButton = e.Button;
            };

            MouseUp += (s, e) =>
            {
                // Clearing focus on release returns the row to its normal background.
                if (FocusedItem != null) FocusedItem.Focused = false;
            };

            ItemSelectionChanged += (s, e) =>
            {
                if (e.IsSelected)
                {
                    // Rows never keep the system selection highlight, so the focus state drawn in
                    // OnDrawSubItem is the only press feedback.
                    e.Item.Selected = false;
                }
            };

            animation.Interval = 5;
            animation.Tick += (s, e) =>
            {
                // The timer switches itself off only on a tick that finds no entries, which is one
                // tick after the last removal.
                if (animationTicks.Count > 0)
                {
                    // Keys are copied because entries are removed inside the loop, and removing
                    // them while enumerating the dictionary directly would throw.
                    foreach (int i in animationTicks.Keys.ToArray())
                    {
                        // The test reads the count before decrementing it. From 25, a row is
                        // redrawn on 26 ticks (phases 24/25 down to -1/25, the last drawing the
                        // plain color) and is removed on the tick that finds -1. Indexes beyond
                        // Items still count down without being drawn.
                        if (animationTicks[i].RemainingTicks-- < 0)
                        {
                            animationTicks.Remove(i);
                        }
                        else if (Items.Count > i) RedrawItems(i, i, false);
                    }
                }
                else animation.Enabled = false;
            };
        }

        /// <summary>
        /// Starts or restarts the flash for one row. A positive change picks Success, a negative
        /// one Danger, and zero a fixed tan. An existing entry is reused, so repeated changes reset
        /// the countdown instead of stacking.
        /// </summary>
        public void Invalidate(int index, int change)
        {
            ColorTransition t;
            if (animationTicks.ContainsKey(index))
            {
                t = animationTicks[index];
            }
            else animationTicks.Add(index, t = new ColorTransition());
            t.FromColor = change > 0 ? Colors.Success : change < 0 ? Colors.Danger : Color.FromArgb(229, 200, 153);
            t.RemainingTicks = animationTicksMax;

            animation.Enabled = true;
        }

        Point cursor;
        MouseButtons mouseButton;
        /// <summary>
        /// Paints one cell: the background first, then column 0 as two lines (description on the
        /// top half, unit price and tax on the bottom) or column 1 as right-aligned text on the top
        /// half. ClearType is set for the text and reset to the system default at the end.
        /// </summary>
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            SimpleOrderItem item = e.Item.Tag as SimpleOrderItem;
            double changeAnimationPhase = 0;

            if ((e.ItemState & ListViewItemStates.Focused) == 0)
            {
                // Background of non-focused items using alternating background and color transitions for updated items
                changeAnimationPhase = animationTicks.ContainsKey(e.ItemIndex) ? (double)animationTicks[e.ItemIndex].RemainingTicks / animationTicksMax : 0;

                // Even and odd rows alternate between PanelListBackgrounds entries. The blend
                // below casts this brush to SolidBrush.
                Brush b = Brushes.PanelListBackgrounds[e.ItemIndex % 2];
                if (changeAnimationPhase > 0)
                {
                    b = new SolidBrush(((SolidBrush)b).Color.ChangeTo(animationTicks[e.ItemIndex].FromColor, changeAnimationPhase));
                }

                e.Graphics.FillRectangle(b, e.Bounds);
                // Only the brush created here for the blend is disposed; the shared brushes are
                // left alone.
                if (changeAnimationPhase > 0) b.Dispose();
            }
            else
            {
                // Background of focused (clicked) items using whole-background solid colors for reading and paying, respectively
                if (mouseButton == MouseButtons.Left || mouseButton == MouseButtons.Right)
                {
                    e.Graphics.FillRectangle(cursor.X < Width / 2 && mouseButton == MouseButtons.Left ? Brushes.Success : Brushes.Danger, e.Bounds);
                }
            }

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            switch (e.ColumnIndex)
            {
                case 0:
                {
                    string s = "";

                    // {num}× [{unit}] {product name}, {price} [/ {unit}], {pdv} % DPH

                    // Quantity and product name (and custom price, if item has no linked product)
                    if (item.Quantity != 1 || item.Name.Length == 0)
                    {
                        // The prefix appears when quantity is not 1 or the name is empty. For
                        // example, 2, "l" and "Milk" give "2× l Milk", while 1 and "Tea" give just
                        // "Tea". A unit that is empty or "ks" is left out.
                        s += (double)item.Quantity + "× " + (item.Unit.Length == 0 || item.Unit == "ks" ? "" : item.Unit) + " ";
                    }

                    // With no name, the price text takes its place.
                    if (item.Name.Length == 0) s += item.Price.ToString("C", Program.Config.Locale);
                    else s += item.Name;

                    using (StringFormat format = new StringFormat())
                    {
                        format.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(s, e.SubItem.Font, Brushes.White, new Rectangle(e.Bounds.X + 3, e.Bounds.Y + 2, e.Bounds.Width - 3, e.Bounds.Height / 2));
                    }

                    // Note (if any)
                    if (item.Note.Length > 0)
                    {
                        // The note starts right after the measured width of the first line, in a
                        // font 2 units smaller.
                        SizeF offset = e.Graphics.MeasureString(s, e.SubItem.Font);
                        using (Font font = new Font(e.SubItem.Font.FontFamily, e.SubItem.Font.Size - 2, FontStyle.Regular))
                        {
                            e.Graphics.DrawString("(" + item.Note + ")", font, Brushes.White, new Rectangle(e.Bounds.X + (int)offset.Width + 3, e.Bounds.Y + 5, e.Bounds.Width - (int)offset.Width - 3, e.Bounds.Height / 2));
                        }
                    }

                    // Price and other stuff

                    s = item.Price.ToString("C", Program.Config.Locale);
                    // Second line: unit price, then "/ unit" unless the unit is empty or "ks",
                    // then the tax rate followed by "% DPH".
                    if (item.Unit.Length != 0 && item.Unit != "ks") s += " / " + item.Unit;
                    s += ", " + (double)item.Tax + "% DPH";

                    Brush foreColor;

                    if ((e.ItemState & ListViewItemStates.Focused) == 0)
                    {
                        // During a flash this brush is created per call from the phase and is
                        // disposed below under the same condition.
                        foreColor = changeAnimationPhase > 0 ? new SolidBrush(((SolidBrush)Brushes.Text).Color.ChangeTo(Color.White, changeAnimationPhase)) : Brushes.Text;
                    }
                    else
                    {
                        // White stays readable on the Success or Danger fill. A middle press
                        // leaves no fill, so the normal text color is used.
                        foreColor = mouseButton == MouseButtons.Middle ? Brushes.Text : Brushes.White;
                    }

                    using (Font font = new Font(e.SubItem.Font.FontFamily, e.SubItem.Font.Size - 2, FontStyle.Regular))
                    {
                        e.Graphics.DrawString(s, font, foreColor, new Rectangle(e.Bounds.X + 3, e.Bounds.Y + e.Bounds.Height / 2 + 2, e.Bounds.Width - 3, e.Bounds.Height / 2));
                    }

                    if ((e.ItemState & ListViewItemStates.Focused) == 0 && changeAnimationPhase > 0)
                    {
                        foreColor.Dispose();
                    }

                    break;
                }
                case 1:
                {
                    using (StringFormat formatValue = new StringFormat())
                    {
                        formatValue.Alignment = StringAlignment.Far;
                        e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, Brushes.White, new Rectangle(e.Bounds.X, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height / 2), formatValue);
                    }

                    break;
                }
            }
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        }
    }
}
