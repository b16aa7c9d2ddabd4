/*
 * Dialog for editing a cash screen filter. The constructor fills half-hour time lists and the
 * table list, then preselects the values from the given FilterValues. The properties join each
 * picked date with its picked time and return the chosen table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Cash;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Repositories;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.UI
{
	public partial class CashScreenFilterForm : Form
	{
		public DateTime From
		{
			get { return FromDateTimePicker.Value.SetTime(FromTimeComboBox.SelectedItem as Time); }
		}

		public DateTime To
		{
			get { return ToDateTimePicker.Value.SetTime(ToTimeComboBox.SelectedItem as Time); }
		}

		public Table Table
		{
			get { return TablesComboBox.SelectedItem as Table; }
		}

		public DateTime MinDate
		{
			get { return FromDateTimePicker.MinDate; }
			set { FromDateTimePicker.MinDate = ToDateTimePicker.MinDate = value; }
		}

		public CashScreenFilterForm(FilterValues filter)
		{
			InitializeComponent();

			// Builds 48 entries, 00:00, 00:30 … 23:30; each time list gets its own array of them
			// and starts at 00:00.
			var times = new List<Time>();
			for (int hour = 0; hour < 24; hour++)
				for (int minute = 0; minute < 60; minute += 30)
					times.Add(new Time(hour, minute, 0));
			FromTimeComboBox.Items.AddRange(times.ToArray());
			FromTimeComboBox.SelectedIndex = 0;
			ToTimeComboBox.Items.AddRange(times.ToArray());
			ToTimeComboBox.SelectedIndex = 0;

			// The leading empty string stands for no table; Table returns null for it because it
			// is not a Table.
			TablesComboBox.Items.Add(string.Empty);
			TablesComboBox.Items.AddRange(TableRepository.GetAll().ToArray());

			FromDateTimePicker.Value = filter.From;
			ToDateTimePicker.Value = filter.To;

			// A throwing conversion is swallowed, so any time list not yet set keeps 00:00.
			try
			{
				FromTimeComboBox.SelectedItem = Time.FromDateTime(filter.From);
				ToTimeComboBox.SelectedItem = Time.FromDateTime(filter.To);
			}
			catch (Exception) { }

			// Empty entries are skipped and the first table with a matching name wins; with no
			// match nothing is selected.
			if (filter.TableName != null)
			{
				foreach (var item in TablesComboBox.Items)
				{
					var table = item as Table;
					if (table == null) continue;
					if (table.Name == filter.TableName)
					{
						TablesComboBox.SelectedItem = item;
						break;
					}
				}
			}
		}
	}
}
