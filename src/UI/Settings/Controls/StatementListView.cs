/*
 * Base for the statement tables: headerless, non-scrollable and 400 pixels wide, with locked
 * column widths. Any selection is cancelled at once, and the row is repainted with its alternating
 * background. Wheel events go to an enclosing StatementPanel so the panel scrolls instead of the
 * list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	abstract class StatementListView : DoubleBufferedListView
	{
		#region Constructors

		public StatementListView()
			: base()
		{
			BorderStyle = BorderStyle.None;
			FullRowSelect = true;
			HeaderStyle = ColumnHeaderStyle.None;
			ListViewItemSorter = null;
			Margin = Padding.Empty;
			MultiSelect = false;
			ResizeRedraw = false;
			Scrollable = false;
			View = View.Details;
			Width = 400;
			ColumnWidthChanging += (s, e) =>
			{
				e.Cancel = true;
				e.NewWidth = Columns[e.ColumnIndex].Width;
			};
			DrawItem += (s, e) => { e.DrawDefault = true; };
			DrawSubItem += (s, e) => { e.DrawDefault = true; };
			ItemSelectionChanged += (s, e) =>
			{
				if (e.IsSelected)
				{
					e.Item.Selected = false;
				}
				else
				{
					// Selecting an item deselects it again, which re-enters here and restores the
					// stripe. Index 0 gets color 1, index 1 gets color 0, and so on.
					e.Item.BackColor = Colors.AdministrationPanelListBackgroundColors[(e.Item.Index + 1) % 2];
				}
			};
			MouseWheel += StatementListView_MouseWheel;
		}

		#endregion Constructors

		#region Methods

		private void StatementListView_MouseWheel(object sender, MouseEventArgs e)
		{
			(Parent as StatementPanel)?.PerformMouseWheel(e);
		}

		#endregion Methods
	}
}
