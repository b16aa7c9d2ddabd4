/*
 * Shows sales statistics for a chosen date range, product search text, checked categories and
 * checked tables, grouped by product, category or table. Reload turns the filter controls into a
 * Filter, asks StatisticsRepository for rows, fills ItemsList and sums the gross total. Whenever
 * the tab becomes visible, StatisticsTab_VisibleChanged sets the date limits from the logged
 * user's restriction, rebuilds the checkbox panels from the database, measures the filter panel
 * and then calls Reload. Column headers are rebuilt only when the grouping changes, which
 * _groupByComboBoxPreviousSelectedIndex tracks. ItemsListColumnSorter keeps the sort state between
 * column clicks and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Settings.Controls;
using Filter = SyroFen.CytaVik.Data.Statistics.Filter;
using CheckBox = SyroFen.CytaVik.UI.Controls.CheckBox;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
	[DesignerCategory("Designer")]
	public class StatisticsTab : BaseTab
	{
		/// <summary>
		/// Read by StatisticsTab_VisibleChanged to choose the date limits. The constructor assigns
		/// it before setting Visible to true, so it is set by the time that handler first runs.
		/// </summary>
		public User LoggedUser;

		/// <summary>
		/// Sum of Height plus vertical margins of every FilterPanel child, as computed in
		/// StatisticsTab_VisibleChanged. StatisticsTab_Resize uses it as the upper bound for
		/// FilterPanel's height.
		/// </summary>
		private int _filterPanelHeight;

		private IContainer components;
		private Label TotalPriceLabel;
		private DateTimePicker ToDateTimePicker;
		private TextBox SearchText;
		private DateTimePicker FromDateTimePicker;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView ItemsList;
		private DoubleBufferedPanel CategoriesPanel;
		private DoubleBufferedPanel TablesPanel;
		private ComboBox GroupByComboBox;
		private Label TablesLabel;
		private DoubleBufferedFlowLayoutPanel FilterPanel;
		private Button FilterButton;
		private Label TotalPriceTitleLabel;

		/// <summary>
		/// Start of the range at midnight of the picked day, raised to MinDate when MinDate has a
		/// later time on that day. Example: MinDate is the 5th at 14:30 and the picked day is the
		/// 5th, so 00:00 &lt; 14:30 and the result is 14:30.
		/// </summary>
		private DateTime dateFrom
		{
			get
			{
				return this.FromDateTimePicker.Value.Date < this.FromDateTimePicker.MinDate ? this.FromDateTimePicker.MinDate : this.FromDateTimePicker.Value.Date;
			}
		}

		/// <summary>
		/// Reading this property has a side effect. If the To day is before the From day, the two
		/// pickers swap values and the new From is clamped to MinDate. Example: From is the 10th
		/// and To is the 3rd, so To becomes the 10th and From becomes the 3rd at 00:00.
		/// </summary>
		private Filter Filter
		{
			get
			{
				DateTime max = this.ToDateTimePicker.Value;

				if (max.Date < this.FromDateTimePicker.Value.Date)
				{
					max = this.ToDateTimePicker.Value;
					DateTime min = max.Date;

					this.ToDateTimePicker.Value = this.FromDateTimePicker.Value;
					this.FromDateTimePicker.Value = min < this.FromDateTimePicker.MinDate ? this.FromDateTimePicker.MinDate : min;
				}

				// Stays null only while the panel has no checkboxes. Otherwise it holds the Tag of
				// each checked box. The "(bez kategorie)" box has no Tag, so when it is checked it
				// adds a null entry.
				var categories = (List<Category>)null;
				if (this.CategoriesPanel.Controls.Count > 0)
				{
					categories = new List<Category>();
					foreach (var obj in this.CategoriesPanel.Controls)
					{
						var cb = obj as CheckBox;
						if (cb != null && cb.Checked)
							categories.Add(cb.Tag as Category);
					}
				}

				// Null when TablesPanel is hidden, which happens when the database has no tables.
				// The "(bez stolu)" box adds a null entry in the same way as the category box.
				var tables = (List<Table>)null;
				if (this.TablesPanel.Visible)
				{
					tables = new List<Table>();
					foreach (var obj in this.TablesPanel.Controls)
					{
						var cb = obj as CheckBox;
						if (cb != null && cb.Checked)
							tables.Add(cb.Tag as Table);
					}
				}

				// An empty search box is passed as null. The To value is passed as the picker
				// holds it.
				return new Filter(this.dateFrom, this.ToDateTimePicker.Value, categories, tables, this.SearchText.Text.Length > 0 ? this.SearchText.Text : null);
			}
		}

		/// <summary>
		/// Reads Filter first because that getter may swap the dates. The sorter is detached while
		/// items are added so the ListView does not sort on every insert, then reattached at the
		/// end.
		/// </summary>
		protected void Reload()
		{
			Filter filter = this.Filter;
			this.ItemsList.BeginUpdate();
			this.ItemsList.ListViewItemSorter = null;
			this.ItemsList.Items.Clear();

			// The previous index starts at -1, so the first call always builds the columns.
			if (this._groupByComboBoxPreviousSelectedIndex != this.GroupByComboBox.SelectedIndex)
			{
				this.ItemsList.Columns.Clear();

				switch (this.GroupByComboBox.SelectedIndex)
				{
					case 0:
						this.ItemsList.Columns.AddRange(new[]
						{
							new ColumnHeader() {Text = "Produkt", Width = 240},
							new ColumnHeader() {Text = "Kategorie", Width = 180},
							new ColumnHeader() {Text = "Množství", TextAlign = HorizontalAlignment.Right, Width = 85},
							new ColumnHeader() {Text = "Jednotka množství", Width = 60}
						});
						break;

					case 1:
						this.ItemsList.Columns.AddRange(new[]
						{
							new ColumnHeader() {Text = "Kategorie", Width = 200}
						});
						break;

					case 2:
						this.ItemsList.Columns.AddRange(new[]
						{
							new ColumnHeader() {Text = "Stůl", Width = 200}
						});
						break;
				}

				// The VAT columns make product rows 7 cells wide (4 + 3) and category or table
				// rows 4 cells wide (1 + 3). Without VAT the widths are 5 and 2, matching the
				// arrays built below.
				if (Program.Config.CompanyIsVatPayer)
				{
					this.ItemsList.Columns.AddRange(new[]
					{
						new ColumnHeader() {Text = "Celková tržba vč. DPH", TextAlign = HorizontalAlignment.Right, Width = 140},
						new ColumnHeader() {Text = "Celková tržba bez DPH", TextAlign = HorizontalAlignment.Right, Width = 140},
						new ColumnHeader() {Text = "DPH", TextAlign = HorizontalAlignment.Right, Width = 120}
					});
				}
				else
				{
					this.ItemsList.Columns.AddRange(new[]
					{
						new ColumnHeader() {Text = "Celková tržba", TextAlign = HorizontalAlignment.Right, Width = 140}
					});
				}
			}

			switch (this.GroupByComboBox.SelectedIndex)
			{
				case 0:
					var salesStatisticsByProducts = StatisticsRepository.GetSalesStatisticsByProducts(filter);
					foreach (SyroFen.CytaVik.Data.Statistics.Item statisticsItem in salesStatisticsByProducts)
					{
						// The net amount is derived as Price minus VAT. Quantity shows up to five
						// decimals, so 2.5 prints as "2.5" and 3 prints as "3".
						this.ItemsList.Items.Add(new ListViewItem(Program.Config.CompanyIsVatPayer ? new string[7]
						{
							statisticsItem.Name,
							statisticsItem.Category,
							statisticsItem.Quantity.ToString("0.#####"),
							statisticsItem.Unit,
							statisticsItem.Price.ToString("C", Program.Config.Locale),
							(statisticsItem.Price - statisticsItem.VAT).ToString("C", Program.Config.Locale),
							statisticsItem.VAT.ToString("C", Program.Config.Locale)
						} : new string[5]
						{
							statisticsItem.Name,
							statisticsItem.Category,
							statisticsItem.Quantity.ToString("0.#####"),
							statisticsItem.Unit,
							statisticsItem.Price.ToString("C", Program.Config.Locale)
						}));
					}
					// The total is the sum of the gross Price values of the returned rows,
					// formatted with the configured locale.
					this.TotalPriceLabel.Text = salesStatisticsByProducts.Sum(x => x.Price).ToString("C", Program.Config.Locale);
					break;

				case 1:
					var salesStatisticsByCategories = StatisticsRepository.GetSalesStatisticsByCategories(filter);
					foreach (SyroFen.CytaVik.Data.Statistics.Category statisticsCategory in salesStatisticsByCategories)
					{
						this.ItemsList.Items.Add(new ListViewItem(Program.Config.CompanyIsVatPayer ? new string[4]
						{
							statisticsCategory.Name,
							statisticsCategory.Price.ToString("C", Program.Config.Locale),
							(statisticsCategory.Price - statisticsCategory.VAT).ToString("C", Program.Config.Locale),
							statisticsCategory.VAT.ToString("C", Program.Config.Locale)
						} : new string[2]
						{
							statisticsCategory.Name,
							statisticsCategory.Price.ToString("C", Program.Config.Locale)
						}));
					}
					this.TotalPriceLabel.Text = salesStatisticsByCategories.Sum(x => x.Price).ToString("C", Program.Config.Locale);
					break;

				case 2:
					var salesStatisticsByTables = StatisticsRepository.GetSalesStatisticsByTables(filter);
					foreach (SyroFen.CytaVik.Data.Statistics.Table statisticsTable in salesStatisticsByTables)
					{
						this.ItemsList.Items.Add(new ListViewItem(Program.Config.CompanyIsVatPayer ? new string[4]
						{
							statisticsTable.Name,
							statisticsTable.Price.ToString("C", Program.Config.Locale),
							(statisticsTable.Price - statisticsTable.VAT).ToString("C", Program.Config.Locale),
							statisticsTable.VAT.ToString("C", Program.Config.Locale)
						} : new string[2]
						{
							statisticsTable.Name,
							statisticsTable.Price.ToString("C", Program.Config.Locale)
						}));
					}
					this.TotalPriceLabel.Text = salesStatisticsByTables.Sum(x => x.Price).ToString("C", Program.Config.Locale);
					break;
			}

			// This runs after filling so that the column rebuild above still sees the change.
			// Resetting to column 0 with no order leaves the new rows in the order the repository
			// returned them.
			if (this._groupByComboBoxPreviousSelectedIndex != this.GroupByComboBox.SelectedIndex)
			{
				this._groupByComboBoxPreviousSelectedIndex = this.GroupByComboBox.SelectedIndex;
				this.ItemsListColumnSorter.Order = SortOrder.None;
				this.ItemsListColumnSorter.SortColumn = 0;
			}

			this.ItemsList.ListViewItemSorter = this.ItemsListColumnSorter;
			this.ItemsList.EndUpdate();
		}

		/// <summary>
		/// The tab stays hidden while its handler is attached and the controls are adjusted.
		/// Setting Visible to true at the end can raise VisibleChanged, which loads the filter
		/// controls and runs Reload.
		/// </summary>
		public StatisticsTab(AdministrationForm form, User user) : base(form)
		{
			InitializeComponent();

			this.LoggedUser = user;

			this.Visible = false;
			this.VisibleChanged += this.StatisticsTab_VisibleChanged;

			// Selecting index 0 here sets the initial grouping. The previous index is still -1, so
			// the first Reload builds the columns.
			this.GroupByComboBox.SelectedIndex = 0;

			this.SearchText.SetPlaceholder("Hledat produkt…");

			// Moves the list right and narrows it by the scrollbar width less its left margin.
			// FilterPanel grows by the full scrollbar width so its vertical scrollbar does not
			// cover the checkboxes.
			this.ItemsList.Left += SystemInformation.VerticalScrollBarWidth - this.ItemsList.Margin.Left;
			this.ItemsList.Width -= SystemInformation.VerticalScrollBarWidth - this.ItemsList.Margin.Left;
			this.FilterPanel.Width += SystemInformation.VerticalScrollBarWidth;
			this.Visible = true;
		}

		/// <summary>
		/// Shows MinDate's time when the picked day is the restricted first day, otherwise 00:00,
		/// matching what dateFrom returns.
		/// </summary>
		private void dtpFrom_ValueChanged(object sender, EventArgs e)
		{
			this.FromDateTimePicker.CustomFormat = this.FromDateTimePicker.Value.Date < this.FromDateTimePicker.MinDate ? "d. MMMM yyyy " + this.FromDateTimePicker.MinDate.ToString("HH:mm") : "d. MMMM yyyy 00:00";
		}

		private void FilterButton_Click(object sender, EventArgs e)
		{
			this.Reload();
		}

		private int _groupByComboBoxPreviousSelectedIndex = -1;

		private ListViewColumnSorter ItemsListColumnSorter = new ListViewColumnSorter();
		/// <summary>
		/// Clicking the current sort column flips the order; after a reset the order is None, so
		/// the first click gives Ascending. Clicking any other column sorts it ascending.
		/// </summary>
		private void ItemsList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == this.ItemsListColumnSorter.SortColumn)
			{
				this.ItemsListColumnSorter.Order = this.ItemsListColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				this.ItemsListColumnSorter.SortColumn = e.Column;
				this.ItemsListColumnSorter.Order = SortOrder.Ascending;
			}

			this.ItemsList.SetSortIcon(e.Column, this.ItemsListColumnSorter.Order);

			this.ItemsList.Sort();
		}

		/// <summary>
		/// Every selection is undone at once, so rows never stay highlighted.
		/// </summary>
		private void ItemsList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected)
				e.Item.Selected = false;
		}

		/// <summary>
		/// The filter panel gets its content height or whatever the list height leaves after the
		/// combo box and button, whichever is smaller. Those two are then stacked below it.
		/// Example: 306 − (21 + 9) − (30 + 3) = 243, the designer height.
		/// </summary>
		private void StatisticsTab_Resize(object sender, EventArgs e)
		{
			this.SuspendLayout();
			this.FilterPanel.Height = Math.Min(this._filterPanelHeight, this.ItemsList.Height - this.GroupByComboBox.Height - this.GroupByComboBox.Margin.Vertical - this.FilterButton.Height - this.FilterButton.Margin.Vertical);
			this.GroupByComboBox.Top = this.FilterPanel.Bottom + this.GroupByComboBox.Margin.Top;
			this.FilterButton.Top = this.GroupByComboBox.Bottom + this.FilterButton.Margin.Top;
			this.ResumeLayout();
		}

		/// <summary>
		/// Only showing the tab triggers the refresh; hiding it does nothing.
		/// </summary>
		private void StatisticsTab_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
				return;

			// From gets the full date and time returned for the user's statements limit, while To
			// gets only its date. Both pickers are disabled when that date is today.
			if (this.LoggedUser.Restriction == User.RestrictionType.Statements)
			{
				var dt = Database.GetLastStatementDateTime(this.LoggedUser.StatementsLimit);

				this.FromDateTimePicker.MinDate = dt;
				this.ToDateTimePicker.MinDate = dt.Date;

				this.FromDateTimePicker.Enabled = this.ToDateTimePicker.Enabled = this.FromDateTimePicker.MinDate.Date != DateTime.Today;
			}
			else if (this.LoggedUser.Restriction == User.RestrictionType.Days)
			{
				// Example: a DaysLimit of 7 allows today and the seven days before it. A DaysLimit
				// of 0 disables both pickers.
				this.FromDateTimePicker.MinDate = this.ToDateTimePicker.MinDate = DateTime.Today.AddDays((double)-this.LoggedUser.DaysLimit);

				this.FromDateTimePicker.Enabled = this.ToDateTimePicker.Enabled = this.LoggedUser.DaysLimit != 0;
			}
			else
			{
				this.FromDateTimePicker.MinDate = this.ToDateTimePicker.MinDate = DateTimePicker.MinimumDateTime;

				this.FromDateTimePicker.Enabled = this.ToDateTimePicker.Enabled = true;
			}

			// The upper bound is the last millisecond of today.
			this.FromDateTimePicker.MaxDate = this.ToDateTimePicker.MaxDate = DateTime.Today.AddDays(1).AddMilliseconds(-1);
			this.FromDateTimePicker.CustomFormat = this.FromDateTimePicker.Value.Date < this.FromDateTimePicker.MinDate ? "d. MMMM yyyy " + this.FromDateTimePicker.MinDate.ToString("HH:mm") : "d. MMMM yyyy 00:00";


			// n counts the checkboxes added so far. Each box sits n × 19 px below the panel
			// padding and gets TabIndex 100 + n.
			int n = 0;
			this.FilterPanel.SuspendLayout();

			this.CategoriesPanel.Controls.Clear();
			this.CategoriesPanel.Controls.Add(new CheckBox()
			{
				AutoSize = true,
				Checked = true,
				Location = new Point(this.CategoriesPanel.Padding.Left, this.CategoriesPanel.Padding.Top + n * 19),
				TabIndex = 100 + n++,
				Text = "(bez kategorie)"
			});

			// The categories returned for 0 are listed, each followed by the categories returned
			// for its Id, indented 18 px.
			List<Category> categories1 = Database.GetCategories(0);
			foreach (Category category1 in categories1)
			{
				this.CategoriesPanel.Controls.Add(new CheckBox()
				{
					AutoSize = true,
					Checked = true,
					Location = new Point(this.CategoriesPanel.Padding.Left, this.CategoriesPanel.Padding.Top + n * 19),
					TabIndex = 100 + n++,
					Tag = category1,
					Text = category1.Name
				});

				List<Category> categories2 = Database.GetCategories(category1.Id);
				foreach (Category category2 in categories2)
				{
					this.CategoriesPanel.Controls.Add(new CheckBox()
					{
						AutoSize = true,
						Checked = true,
						Location = new Point(this.CategoriesPanel.Padding.Left + 18, this.CategoriesPanel.Padding.Top + n * 19),
						TabIndex = 100 + n++,
						Tag = category2,
						Text = category2.Name
					});
				}

			}
			// The panel's height ends 2 px above the bottom of its last checkbox. The "(bez
			// kategorie)" box guarantees at least one checkbox.
			this.CategoriesPanel.Height = this.CategoriesPanel.Controls.Count > 0 ? this.CategoriesPanel.Controls[this.CategoriesPanel.Controls.Count - 1].Bottom - 2 : 0;

			// With no tables, the label and panel are hidden, which makes Filter pass null for
			// tables.
			this.TablesPanel.Controls.Clear();
			var tables = TableRepository.GetAll(null, false);
			if (tables.Count > 0)
			{
				TablesLabel.Visible = true;
				TablesPanel.Visible = true;

				n = 0;
				this.TablesPanel.Controls.Add(new CheckBox()
				{
					AutoSize = true,
					Checked = true,
					Location = new Point(this.TablesPanel.Padding.Left, this.TablesPanel.Padding.Top + n * 19),
					TabIndex = 200 + n++,
					Text = "(bez stolu)"
				});

				foreach (Table table in tables)
				{
					this.TablesPanel.Controls.Add(new CheckBox()
					{
						AutoSize = true,
						Checked = true,
						Location = new Point(this.TablesPanel.Padding.Left, this.TablesPanel.Padding.Top + n * 19),
						TabIndex = 200 + n++,
						Tag = table,
						Text = table.Name
					});
				}
				this.TablesPanel.Height = this.TablesPanel.Controls.Count > 0 ? this.TablesPanel.Controls[this.TablesPanel.Controls.Count - 1].Bottom - 2 : 0;
			}
			else
			{
				TablesLabel.Visible = false;
				TablesPanel.Visible = false;
			}

			this.FilterPanel.ResumeLayout();

			// Measured after ResumeLayout so that the rebuilt panel heights are included.
			this._filterPanelHeight = 0;
			foreach (object obj in this.FilterPanel.Controls)
			{
				var control = obj as Control;
				if (control != null)
					this._filterPanelHeight += control.Height + control.Margin.Vertical;
			}

			this.TotalPriceTitleLabel.Text = Program.Config.CompanyIsVatPayer ? "Tržba celkem vč. DPH" : "Tržba celkem";

			this.Reload();
		}

		/// <summary>
		/// Disposes designer-created components before the base class cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. The 00:00 and 23:59 in the picker formats are display text
		/// only, and the order in which controls are added to FilterPanel is the flow order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.TotalPriceTitleLabel = new Label();
			this.FilterButton = new Button();
			this.FilterPanel = new DoubleBufferedFlowLayoutPanel();
			this.FromDateTimePicker = new DateTimePicker();
			this.ToDateTimePicker = new DateTimePicker();
			this.SearchText = new TextBox();
			this.CategoriesPanel = new DoubleBufferedPanel();
			this.TablesLabel = new Label();
			this.TablesPanel = new DoubleBufferedPanel();
			this.GroupByComboBox = new ComboBox();
			this.TotalPriceLabel = new Label();
			this.ItemsList = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
			Label CategoriesLabel = new Label();
			Label ToDateLabel = new Label();
			Label FromDateLabel = new Label();
			Label SearchLabel = new Label();
			this.FilterPanel.SuspendLayout();
			this.SuspendLayout();

			CategoriesLabel.AutoSize = true;
			this.FilterPanel.SetFlowBreak(CategoriesLabel, true);
			CategoriesLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			CategoriesLabel.Location = new Point(9, 153);
			CategoriesLabel.Margin = new Padding(9, 9, 3, 3);
			CategoriesLabel.Name = "CategoriesLabel";
			CategoriesLabel.Size = new Size(57, 13);
			CategoriesLabel.TabIndex = 84;
			CategoriesLabel.Text = "Kategorie";

			ToDateLabel.AutoSize = true;
			this.FilterPanel.SetFlowBreak(ToDateLabel, true);
			ToDateLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			ToDateLabel.Location = new Point(9, 51);
			ToDateLabel.Margin = new Padding(9, 9, 3, 3);
			ToDateLabel.Name = "ToDateLabel";
			ToDateLabel.Size = new Size(22, 13);
			ToDateLabel.TabIndex = 85;
			ToDateLabel.Text = "Do";

			FromDateLabel.AutoSize = true;
			FromDateLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			FromDateLabel.Location = new Point(9, 0);
			FromDateLabel.Margin = new Padding(9, 0, 3, 3);
			FromDateLabel.Name = "FromDateLabel";
			FromDateLabel.Size = new Size(22, 13);
			FromDateLabel.TabIndex = 87;
			FromDateLabel.Text = "Od";

			SearchLabel.AutoSize = true;
			SearchLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			SearchLabel.Location = new Point(9, 102);
			SearchLabel.Margin = new Padding(9, 9, 3, 3);
			SearchLabel.Name = "SearchLabel";
			SearchLabel.Size = new Size(49, 13);
			SearchLabel.TabIndex = 88;
			SearchLabel.Text = "Produkt";

			this.TotalPriceTitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.TotalPriceTitleLabel.AutoSize = true;
			this.TotalPriceTitleLabel.Location = new Point(549, 79);
			this.TotalPriceTitleLabel.Margin = new Padding(12, 0, 3, 3);
			this.TotalPriceTitleLabel.Name = "TotalPriceTitleLabel";
			this.TotalPriceTitleLabel.Size = new Size(71, 13);
			this.TotalPriceTitleLabel.TabIndex = 61;
			this.TotalPriceTitleLabel.Text = "Tržba celkem";
			this.TotalPriceTitleLabel.UseMnemonic = false;

			this.FilterButton.FlatAppearance.BorderSize = 0;
			this.FilterButton.Location = new Point(11, 355);
			this.FilterButton.Margin = new Padding(0, 3, 0, 0);
			this.FilterButton.Name = "FilterButton";
			this.FilterButton.Size = new Size(184, 30);
			this.FilterButton.TabIndex = 57;
			this.FilterButton.Text = "Zobrazit";
			this.FilterButton.UseVisualStyleBackColor = true;
			this.FilterButton.Click += new EventHandler(this.FilterButton_Click);

			this.FilterPanel.AutoScroll = true;
			this.FilterPanel.Controls.Add(FromDateLabel);
			this.FilterPanel.Controls.Add(this.FromDateTimePicker);
			this.FilterPanel.Controls.Add(ToDateLabel);
			this.FilterPanel.Controls.Add(this.ToDateTimePicker);
			this.FilterPanel.Controls.Add(SearchLabel);
			this.FilterPanel.Controls.Add(this.SearchText);
			this.FilterPanel.Controls.Add(CategoriesLabel);
			this.FilterPanel.Controls.Add(this.CategoriesPanel);
			this.FilterPanel.Controls.Add(this.TablesLabel);
			this.FilterPanel.Controls.Add(this.TablesPanel);
			this.FilterPanel.Location = new Point(0, 79);
			this.FilterPanel.Margin = new Padding(0, 25, 0, 0);
			this.FilterPanel.Name = "FilterPanel";
			this.FilterPanel.Size = new Size(194, 243);
			this.FilterPanel.TabIndex = 90;

			this.FromDateTimePicker.CustomFormat = "d. MMMM yyyy 00:00";
			this.FilterPanel.SetFlowBreak(this.FromDateTimePicker, true);
			this.FromDateTimePicker.Format = DateTimePickerFormat.Custom;
			this.FromDateTimePicker.Location = new Point(12, 19);
			this.FromDateTimePicker.Margin = new Padding(12, 3, 0, 3);
			this.FromDateTimePicker.Name = "FromDateTimePicker";
			this.FromDateTimePicker.Size = new Size(182, 20);
			this.FromDateTimePicker.TabIndex = 56;
			this.FromDateTimePicker.ValueChanged += new EventHandler(this.dtpFrom_ValueChanged);

			this.ToDateTimePicker.CustomFormat = "d. MMMM yyyy 23:59";
			this.FilterPanel.SetFlowBreak(this.ToDateTimePicker, true);
			this.ToDateTimePicker.Format = DateTimePickerFormat.Custom;
			this.ToDateTimePicker.Location = new Point(12, 70);
			this.ToDateTimePicker.Margin = new Padding(12, 3, 0, 3);
			this.ToDateTimePicker.Name = "ToDateTimePicker";
			this.ToDateTimePicker.Size = new Size(182, 20);
			this.ToDateTimePicker.TabIndex = 60;

			this.SearchText.BackColor = Color.White;
			this.FilterPanel.SetFlowBreak(this.SearchText, true);
			this.SearchText.Location = new Point(12, 121);
			this.SearchText.Margin = new Padding(12, 3, 0, 3);
			this.SearchText.Name = "SearchText";
			this.SearchText.Size = new Size(182, 20);
			this.SearchText.TabIndex = 66;

			this.FilterPanel.SetFlowBreak(this.CategoriesPanel, true);
			this.CategoriesPanel.Location = new Point(12, 172);
			this.CategoriesPanel.Margin = new Padding(12, 3, 0, 3);
			this.CategoriesPanel.Name = "CategoriesPanel";
			this.CategoriesPanel.Size = new Size(182, 20);
			this.CategoriesPanel.TabIndex = 82;

			this.TablesLabel.AutoSize = true;
			this.FilterPanel.SetFlowBreak(this.TablesLabel, true);
			this.TablesLabel.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.TablesLabel.Location = new Point(9, 204);
			this.TablesLabel.Margin = new Padding(9, 9, 3, 3);
			this.TablesLabel.Name = "TablesLabel";
			this.TablesLabel.Size = new Size(33, 13);
			this.TablesLabel.TabIndex = 85;
			this.TablesLabel.Text = "Stoly";

			this.FilterPanel.SetFlowBreak(this.TablesPanel, true);
			this.TablesPanel.Location = new Point(12, 223);
			this.TablesPanel.Margin = new Padding(12, 3, 0, 3);
			this.TablesPanel.Name = "TablesPanel";
			this.TablesPanel.Size = new Size(182, 20);
			this.TablesPanel.TabIndex = 83;

			this.GroupByComboBox.DisplayMember = "0";
			this.GroupByComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.GroupByComboBox.FormattingEnabled = true;
			this.GroupByComboBox.Items.AddRange(new object[]
			{
				"Podle položek",
				"Podle kategorií",
				"Podle stolů"
			});
			this.GroupByComboBox.Location = new Point(12, 331);
			this.GroupByComboBox.Margin = new Padding(0, 9, 0, 0);
			this.GroupByComboBox.Name = "GroupByComboBox";
			this.GroupByComboBox.Size = new Size(182, 21);
			this.GroupByComboBox.TabIndex = 89;

			this.TotalPriceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.TotalPriceLabel.AutoSize = true;
			this.TotalPriceLabel.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.TotalPriceLabel.Location = new Point(547, 95);
			this.TotalPriceLabel.Margin = new Padding(3, 0, 3, 3);
			this.TotalPriceLabel.Name = "TotalPriceLabel";
			this.TotalPriceLabel.Size = new Size(49, 25);
			this.TotalPriceLabel.TabIndex = 63;
			this.TotalPriceLabel.Text = "0 Kč";
			this.TotalPriceLabel.UseMnemonic = false;

			this.ItemsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ItemsList.FullRowSelect = true;
			this.ItemsList.HideSelection = false;
			this.ItemsList.Location = new Point(203, 79);
			this.ItemsList.Margin = new Padding(9, 0, 0, 0);
			this.ItemsList.MultiSelect = false;
			this.ItemsList.Name = "ItemsList";
			this.ItemsList.ShowGroups = false;
			this.ItemsList.Size = new Size(334, 306);
			this.ItemsList.TabIndex = 81;
			this.ItemsList.UseCompatibleStateImageBehavior = false;
			this.ItemsList.View = View.Details;
			this.ItemsList.ColumnClick += new ColumnClickEventHandler(this.ItemsList_ColumnClick);
			this.ItemsList.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.ItemsList_ItemSelectionChanged);

			this.Controls.Add(this.GroupByComboBox);
			this.Controls.Add(this.FilterButton);
			this.Controls.Add(this.FilterPanel);
			this.Controls.Add(this.ItemsList);
			this.Controls.Add(this.TotalPriceTitleLabel);
			this.Controls.Add(this.TotalPriceLabel);
			this.Description = "Přehled tržeb a prodaných produktů.";
			this.Icon = SyroFen.CytaVik.Properties.Resources.pie_chart_32x32;
			this.Name = "StatisticsTab";
			this.Title = "Statistiky";
			this.Resize += new EventHandler(this.StatisticsTab_Resize);
			this.FilterPanel.ResumeLayout(false);
			this.FilterPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
