/*
 * A radio button for a preset date range. Setting DateRange fills DateFrom and DateTo from today's
 * date, with the end exclusive. Checking it unchecks any checked DateRangePanel beside it, since
 * that panel holds its own radio button in a separate container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(RadioButton))]
	public class DateRangeRadioButton : RadioButton
	{
		#region Fields

		private DateRange _dateRange;
		private DateTime _dateFrom;
		private DateTime _dateTo;

		#endregion Fields

		#region Constructors

		public DateRangeRadioButton()
		{
			CheckedChanged += DateRangeRadioButton_CheckedChanged;
		}

		#endregion Constructors

		#region Properties

		public DateRange DateRange
		{
			get
			{
				return _dateRange;
			}
			set
			{
				_dateRange = value;
				// Dates are computed once, when DateRange is set, so they do not follow the clock
				// past midnight, and an unlisted value keeps the previous dates. If today is 17
				// March, ThisMonth gives 1 March to 1 April and LastMonth gives 1 February to 1
				// March.
				switch (_dateRange)
				{
					case DateRange.Today:
						_dateFrom = DateTime.Today;
						_dateTo = DateTime.Today.AddDays(1);
						break;
					case DateRange.Yesterday:
						_dateFrom = DateTime.Today.AddDays(-1);
						_dateTo = DateTime.Today;
						break;
					case DateRange.ThisWeek:
						_dateFrom = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
						_dateTo = _dateFrom.AddDays(7);
						break;
					case DateRange.LastWeek:
						_dateTo = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
						_dateFrom = _dateTo.AddDays(-7);
						break;
					case DateRange.ThisMonth:
						_dateFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
						_dateTo = _dateFrom.AddMonths(1);
						break;
					case DateRange.LastMonth:
						_dateTo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
						_dateFrom = _dateTo.AddMonths(-1);
						break;
					default:
						break;
				}
			}
		}

		public DateTime DateFrom
		{
			get
			{
				return _dateFrom;
			}
		}

		public DateTime DateTo
		{
			get
			{
				return _dateTo;
			}
		}

		#endregion Properties

		#region Methods

		private void DateRangeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Only a check clears the panels; an uncheck changes nothing.
			if (Parent != null && Checked)
			{
				foreach (var panel in Parent.Controls)
				{
					var dateRangePanel = panel as DateRangePanel;
					if (dateRangePanel != null && dateRangePanel.Checked)
					{
						dateRangePanel.Checked = false;
					}
				}
			}
		}

		#endregion Methods
	}
}
