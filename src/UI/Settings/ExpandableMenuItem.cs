/*
 * Menu button that shows or hides its submenu items. A click flips Expanded. The setter shows or
 * hides each SubMenuItem among the parent's controls whose MenuItem is this button, then repaints.
 * Painting draws a chevron near the right edge that reflects the current state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
	public class ExpandableMenuItem : MenuItem
	{
		#region Fields

		private bool _expanded = false;

		#endregion Fields

		#region Constructors

		public ExpandableMenuItem(string text, Image image)
			: base(text, image)
		{
			Click += (s, e) =>
			{
				Expanded = !Expanded;
			};
			Paint += ExpandableMenuItem_Paint;
			Selectable = false;
		}

		#endregion Constructors

		#region Properties

		public bool Expanded
		{
			get
			{
				return _expanded;
			}
			set
			{
				// Sub items are updated and the button repainted only when the value changes and a
				// parent exists. Without a parent, only the stored state changes.
				if (value != _expanded)
				{
					_expanded = value;
					if (Parent != null)
					{
						foreach (var control in Parent.Controls)
						{
							var subMenuItem = control as SubMenuItem;
							if (subMenuItem != null && subMenuItem.MenuItem == this)
							{
								subMenuItem.Visible = _expanded;
							}
						}
						Invalidate();
					}
				}
			}
		}

		#endregion Properties

		#region Methods

		private void ExpandableMenuItem_Paint(object sender, PaintEventArgs e)
		{
			var g = e.Graphics;
			// The chevron fits an 8 by 4 box whose left edge is 22 pixels from the right. For a 40
			// pixel high button it spans y 18 to 22.
			var rectangle = new Rectangle(Width - 22, Height / 2 - 2, 8, 4);
			using (var brush = new SolidBrush(Color.Black))
			using (var pen = new Pen(brush))
			{
				var oldMode = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// Expanded draws a V pointing down; collapsed draws the same strokes flipped to
				// point up.
				if (_expanded)
				{
					g.DrawLine(pen, rectangle.Left, rectangle.Top, rectangle.Left + rectangle.Width / 2, rectangle.Bottom);
					g.DrawLine(pen, rectangle.Left + rectangle.Width / 2, rectangle.Bottom, rectangle.Right, rectangle.Top);
				}
				else
				{
					g.DrawLine(pen, rectangle.Left, rectangle.Bottom, rectangle.Left + rectangle.Width / 2, rectangle.Top);
					g.DrawLine(pen, rectangle.Left + rectangle.Width / 2, rectangle.Top, rectangle.Right, rectangle.Bottom);
				}
				g.SmoothingMode = oldMode;
			}
		}

		#endregion Methods
	}
}
