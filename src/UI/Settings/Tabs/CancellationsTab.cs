/*
 * Lists cancelled order items for a date window in a settings tab. The two radio buttons and the
 * date-range panel set _filterFrom and _filterTo and then call Reload. Reload queries
 * Database.GetCancellations with that window and the grouping checkbox state, then rebuilds the
 * list view. Toggling the grouping checkbox only reloads with the current window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
	[System.ComponentModel.DesignerCategory("Designer")]
	public partial class CancellationsTab : BaseTab
	{
		private DateTime _filterFrom = DateTime.Today;
		private DateTime _filterTo = DateTime.Today;

		public CancellationsTab(AdministrationForm form)
			: base(form)
		{
			InitializeComponent();
		}

		private void Reload()
		{
			int index = 0;
			List<Data.Cancellation> cancellations = Database.GetCancellations(_filterFrom, _filterTo, GroupItemsCheckBox.Checked);
			ListViewItem[] items = new ListViewItem[cancellations.Count];

			foreach (Data.Cancellation c in cancellations)
			{
				// Quantity shows the cancelled amount against the original total. For example,
				// Quantity 2 and RemainingQuantity 3 with an empty Unit give "2 z 5 ks". Grouped
				// rows show a time range instead of a single time.
				items[index++] = new ListViewItem(new string[] {
					c.Grouped ? c.DateTimeRange.ToString("ddd, d. MMMM HH:mm", "ddd, d. MMM HH:mm", "-") : c.DateTime.ToString("ddd, d. MMMM HH:mm"),
					c.Username != null ? c.Username : "",
					c.Name.Length > 0 ? c.Name : "-",
					c.Quantity.ToString("0.###") + " z " + (c.RemainingQuantity + c.Quantity).ToString("0.###") + " " + (c.Unit.Length > 0 ? c.Unit : "ks"),
					c.Price.ToString("C0")
				});
			}

			CancellationsListView.BeginUpdate();
			// With no sorter set, rows stay in the order the query returned them.
			CancellationsListView.ListViewItemSorter = null;
			CancellationsListView.Items.Clear();
			CancellationsListView.Items.AddRange(items);

			if (GroupItemsCheckBox.Checked)
			{
				CancellationsListView.Columns[0].Width = 220;
				// Grouped rows have no single user, so that column is hidden by zero width. The
				// else branch restores the designer widths.
				CancellationsListView.Columns[1].Width = 0;
			}
			else
			{
				CancellationsListView.Columns[0].Width = 130;
				CancellationsListView.Columns[1].Width = 90;
			}

			CancellationsListView.EndUpdate();
		}

		private void GroupItemsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Reload();
		}

		private void CustomDateRangePanel_DateRangeChanged(object sender, EventArgs e)
		{
			_filterFrom = CustomDateRangePanel.FromDate;
			_filterTo = CustomDateRangePanel.ToDate;

			Reload();
		}
		private void CustomDateRangePanel_CheckedChanged(object sender, EventArgs e)
		{
			_filterFrom = CustomDateRangePanel.FromDate;
			_filterTo = CustomDateRangePanel.ToDate;

			Reload();
		}

		private void CustomDateRangePanel_Resize(object sender, EventArgs e)
		{
			// Keeps the checkbox below the panel as the panel changes height, spaced by the
			// checkbox's top margin.
			GroupItemsCheckBox.Top = (sender as Controls.DateRangePanel).Bottom + GroupItemsCheckBox.Margin.Top;
		}

		private void Last7DaysRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for both the button losing and the button gaining the check.
			// Only the newly checked one reloads.
			if ((sender as RadioButton).Checked)
			{
				CustomDateRangePanel.Checked = false;
				// The upper bound is midnight after today, so today's entries fall inside.
				// Stepping back seven days covers today plus the six days before it.
				_filterTo = DateTime.Today.AddDays(1);
				_filterFrom = (_filterTo).AddDays(-7);
			
				Reload();
			}
		}

		private void Last30DaysRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Checked)
			{
				CustomDateRangePanel.Checked = false;
				_filterTo = DateTime.Today.AddDays(1);
				_filterFrom = (_filterTo).AddDays(-30);

				Reload();
			}
		}
	}
}
