/*
 * Read-only sales table since the last statement. The constructor loads product rows from the
 * statistics repository and adds a bold total row for each category and unit pair. It then
 * attaches the sorter, which column header clicks reconfigure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data.Statistics;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI
{
	public partial class StatisticsForm : Form
	{
		private readonly ListViewWithTotalItemColumnSorter ItemsListColumnSorter = new ListViewWithTotalItemColumnSorter("CELKEM");

		public StatisticsForm()
		{
			InitializeComponent();

			// Adding the scroll bar width keeps all 705 pixels of columns visible once the
			// vertical scroll bar appears; the minimum width follows the new width.
			Width += SystemInformation.VerticalScrollBarWidth;
			MinimumSize = new System.Drawing.Size(Width, 320);

			ItemsList.BeginUpdate();
			// The sorter is attached only after every row has been added.
			ItemsList.ListViewItemSorter = null;
			ItemsList.Columns.AddRange(new ColumnHeader[] {
				new ColumnHeader { Text = "Produkt", Width = 240 },
				new ColumnHeader { Text = "Kategorie", Width = 180 },
				new ColumnHeader { Text = "Množství", TextAlign = HorizontalAlignment.Right, Width = 85 },
				new ColumnHeader { Text = "Jednotka množství", Width = 60 },
				new ColumnHeader { Text = "Celková tržba", TextAlign = HorizontalAlignment.Right, Width = 140 },
			});

			// Category name maps to unit, which maps to {summed quantity, summed price}; e.g. two
			// items in unit "l" with 0.5 and 1.5 and prices 30 and 90 give a total row of 2 and
			// 120.
			var categories = new Dictionary<string, Dictionary<string, decimal[]>>();
			{
				foreach (var item in StatisticsRepository.GetSalesStatisticsByProductsFromLastStatement())
				{
					// Quantity shows up to five decimals without trailing zeros; price uses the
					// currency format of the configured locale.
					ItemsList.Items.Add(new ListViewItem(new[] { item.Name, item.Category, item.Quantity.ToString("0.#####"), item.Unit, item.Price.ToString("C", Program.Config.Locale) }));

					if (!categories.ContainsKey(item.CategoryName))
						categories.Add(item.CategoryName, new Dictionary<string, decimal[]>());
					if (!categories[item.CategoryName].ContainsKey(item.Unit))
						categories[item.CategoryName].Add(item.Unit, new decimal[2]);
					categories[item.CategoryName][item.Unit][0] += item.Quantity;
					categories[item.CategoryName][item.Unit][1] += item.Price;
				}
			}

			foreach (var categoryStats in categories)
				foreach (var categoryUnitStats in categoryStats.Value)
				{
					ItemsList.Items.Add(new ListViewItem(new[] { ItemsListColumnSorter.TotalItemText, categoryStats.Key, categoryUnitStats.Value[0].ToString("0.#####"), categoryUnitStats.Key, categoryUnitStats.Value[1].ToString("C", Program.Config.Locale) })
					{
						BackColor = Colors.ListBackgroundColors[1],
						Font = new Font("Segoe UI Semibold", Font.SizeInPoints, FontStyle.Bold),
					});
				}

			ItemsList.ListViewItemSorter = ItemsListColumnSorter;
			ItemsList.EndUpdate();
		}

		private void ItemsList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Clicking the current sort column flips the order; any other column sorts ascending.
			if (e.Column == ItemsListColumnSorter.SortColumn)
			{
				ItemsListColumnSorter.Order = ItemsListColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				ItemsListColumnSorter.SortColumn = e.Column;
				ItemsListColumnSorter.Order = SortOrder.Ascending;
			}

			ItemsList.SetSortIcon(e.Column, ItemsListColumnSorter.Order);
			ItemsList.Sort();
		}

		private void ItemsList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Every selection is undone at once, so rows never stay highlighted.
			if (e.IsSelected)
				e.Item.Selected = false;
		}
	}
}
