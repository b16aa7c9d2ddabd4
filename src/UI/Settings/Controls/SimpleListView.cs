/*
 * Owner-drawn list view with fixed settings. Border, full-row select and multi-select are hidden
 * behind read-only properties, and the constructor copies their fixed values into the base. Column
 * widths cannot be changed. Headers are filled with the parent's back color and their text is
 * drawn with the header's alignment. Items and subitems use default drawing, and any selection is
 * undone unless Selectable is true.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ListView))]
	class SimpleListView : DoubleBufferedListView
	{
		#region Constructors

		public SimpleListView()
		{
			// Each right side is the hidden read-only property, so the base receives its fixed
			// value.
			base.BorderStyle = BorderStyle;
			OwnerDraw = true;
			base.FullRowSelect = FullRowSelect;
			base.MultiSelect = MultiSelect;

			ColumnWidthChanging += (s, e) =>
			{
				e.Cancel = true;
				// Cancelling alone would still report the dragged width, so the current width is
				// restored as the new one.
				e.NewWidth = Columns[e.ColumnIndex].Width;
			};
			DrawColumnHeader += (s, e) =>
			{
				if (Parent != null)
				{
					using (var brush = new SolidBrush(Parent.BackColor))
					{
						e.Graphics.FillRectangle(brush, e.Bounds);
					}
				}
				using (var format = new StringFormat())
				{
					switch (e.Header.TextAlign)
					{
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
					var bounds = e.Bounds;
					// Text is inset 4 pixels on each side, so a 100 pixel header draws text in 92
					// pixels.
					bounds.X += 4;
					bounds.Width -= 8;
					e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					e.Graphics.DrawString(e.Header.Text, Font, Brushes.Text, bounds, format);
					// Resets to SystemDefault rather than to any earlier hint.
					e.Graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
				}
			};
			DrawItem += (s, e) => { e.DrawDefault = true; };
			DrawSubItem += (s, e) => { e.DrawDefault = true; };
			ItemSelectionChanged += (s, e) =>
			{
				if (e.IsSelected && !Selectable)
				{
					e.Item.Selected = false;
				}
			};
		}

		#endregion Constructors

		#region Properties

		[Browsable(false)]
		[ReadOnly(true)]
		public new BorderStyle BorderStyle
		{
			get
			{
				return BorderStyle.None;
			}
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public new bool FullRowSelect
		{
			get
			{
				return true;
			}
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public new bool MultiSelect
		{
			get
			{
				return false;
			}
		}

		[Category("Behavior")]
		public bool Selectable { get; set; }

		#endregion Properties
	}
}
