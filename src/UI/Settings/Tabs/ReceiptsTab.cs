/*
 * Shows issued receipts filtered by a number search and a date range, shows the selected receipt's
 * details and items, and lets the user cancel, print or export them. The search box, the preset
 * radio buttons and the custom date panel all set the filter state and call Reload. Reload queries
 * the database and rebuilds the receipt list. Selecting a row reloads that receipt from the
 * database through SelectedReceipt and fills the labels and the item list. Cancelling runs through
 * password, payment-method and optional currency dialogs before Database.CancelReceipt is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Properties;
using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
	[DesignerCategory("Designer")]
	public class ReceiptsTab: BaseTab
	{
		#region Properties

		/// <summary>
		/// Returns null when no row is selected or the row's Tag is not a Receipt. Otherwise it
		/// reads the receipt again by Id rather than using the object stored in the Tag when the
		/// list was last rebuilt, so flags such as Canceled reflect the database after a
		/// cancellation.
		/// </summary>
		protected Receipt SelectedReceipt
		{
			get
			{
				if(this.ReceiptsListView.SelectedItems.Count == 0)
				{
					return null;
				}

				var receipt = this.ReceiptsListView.SelectedItems[0].Tag as Receipt;

				if(receipt == null)
				{
					return null;
				}

				return Database.GetReceipt(receipt.Id);
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Columns depend on CompanyIsVatPayer: three fixed columns plus either three VAT columns
		/// or one total column. Reload runs last because rows need the columns to exist.
		/// </summary>
		public ReceiptsTab(AdministrationForm form, User user) : base(form)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this._user = user;

			//
			// Prepare columns
			//
			this.ReceiptsListView.Columns.AddRange(new[] {
				new ColumnHeader
				{
					Text = "Číslo účtenky",
					Width = 120
				},
				new ColumnHeader
				{
					Text = "Datum a čas vystavení",
					Width = 145
				},
				new ColumnHeader
				{
					Text = "Způsob platby",
					Width = 110
				}
			});

			// These headers must stay in step with the sub-items added in
			// CreateReceiptsListViewItem.
			if(Program.Config.CompanyIsVatPayer)
			{
				this.ReceiptsListView.Columns.AddRange(new[] {
					new ColumnHeader
					{
						Text = "Částka bez DPH",
						TextAlign = HorizontalAlignment.Right,
						Width = 100
					},
					new ColumnHeader
					{
						Text = "DPH",
						TextAlign = HorizontalAlignment.Right,
						Width = 85
					},
					new ColumnHeader
					{
						Text = "Celková částka",
						TextAlign = HorizontalAlignment.Right,
						Width = 100
					}
				});
			}
			else
			{
				this.ReceiptsListView.Columns.AddRange(new[] {
					new ColumnHeader
					{
						Text = "Celková částka",
						TextAlign = HorizontalAlignment.Right,
						Width = 100
					}
				});
			}

			this.ReceiptNumberText.SetPlaceholder("Hledat účtenku číslo…");

			//
			// Initialize current sales items
			//
			this.Reload();
		}

		#endregion
		#region Private fields

		private User _user;
		/// <summary>
		/// Starts true and is cleared the first time a cancellation gets past the password step.
		/// After that, later cancellations in this tab instance skip the password dialog, even if
		/// the user backed out of a later dialog.
		/// </summary>
		private Boolean _cancelReceiptRequirePassword = true;

		/// <summary>
		/// Start of selected range
		/// </summary>
		/// <remarks>
		/// In first loading it's set today
		/// </remarks>
		private DateTime _filterFrom = DateTime.Today;

		/// <summary>
		/// End of selected range but excluded
		/// </summary>
		/// <remarks>
		/// In first loading it's set tomorrow
		/// </remarks>
		private DateTime _filterTo = DateTime.Today.AddDays(1);

		/// <summary>
		/// Set by Reload and read by CreateReceiptsListViewItem, including when a storno receipt is
		/// appended after cancelling.
		/// </summary>
		private String _dateFormat;

		#endregion
		#region Private methods

		private void Reload()
		{
			// The range is half-open: a receipt matches when its time is at or after _filterFrom
			// and before _filterTo. Only the first and last receipts are compared for the year. If
			// both fall in the current year, the format omits the year. An empty list or any other
			// year picks a year-bearing format: numeric month with four-digit year when
			// PricesWithoutVat, otherwise month name with two-digit year.
			var receipts = Database.GetReceipts(this.ReceiptNumberText.Text, this._filterFrom, this._filterTo);

			//
			// Change the date format based on visible range
			//
			// - Show year only when the range contains items from other years than this one
			//
			this._dateFormat = (receipts.Count > 0 &&
			                    DateTime.Now.Year == receipts[0].DateTime.Year &&
			                    receipts[0].DateTime.Year == receipts[receipts.Count - 1].DateTime.Year
				? "ddd, d. MMMM HH:mm"
				: (Program.Config.PricesWithoutVat ? "ddd, d. M. yyyy HH:mm" : "ddd, d. MMMM yy HH:mm"));

			//
			// Fill receipts
			//
			int i = 0;
			// The array has exactly one slot per receipt and is filled by index, then added in one
			// AddRange call.
			var receiptsLVIs = new ListViewItem[receipts.Count];

			foreach(var receipt in receipts)
			{
				receiptsLVIs[i++] = this.CreateReceiptsListViewItem(receipt);
			}

			this.ExportButton.Visible = receipts.Count > 0;
			this.ReceiptsListView.BeginUpdate();
			// Clearing the sorter means no custom comparer reorders rows while they are added.
			this.ReceiptsListView.ListViewItemSorter = null;
			this.ReceiptsListView.Items.Clear();
			this.ReceiptsListView.Items.AddRange(receiptsLVIs);
			this.ReceiptsListView.EndUpdate();
			this.ReceiptItemsListView.Refresh();
		}

		/// <summary>
		/// Tag keeps the receipt so SelectedReceipt can find its Id. The net amount is Price minus
		/// TotalVat minus Rounding; for example, 121 − 20.82 − 0.34 gives 99.84.
		/// </summary>
		private ListViewItem CreateReceiptsListViewItem(Receipt receipt)
		{
			var item = new ListViewItem(new[]
			{
				receipt.Number,
				receipt.DateTime.ToString(this._dateFormat),
				Database.PaymentMethodToString(receipt.PaymentMethod)
			})
			{
				Tag = receipt
			};

			if(Program.Config.CompanyIsVatPayer)
			{
				item.SubItems.AddRange(new[] {
					(receipt.Price - receipt.TotalVat - receipt.Rounding).ToString("C", Program.Config.Locale),
					receipt.TotalVat.ToString("C", Program.Config.Locale),
					receipt.Price.ToString("C", Program.Config.Locale)
				});
			}
			else
			{
				item.SubItems.Add(receipt.Price.ToString("C", Program.Config.Locale));
			}

			return item;
		}

		/// <summary>
		/// Does nothing for no selection or an already cancelled receipt. Leaving any dialog with a
		/// result other than OK aborts the cancellation without changes.
		/// </summary>
		private void CancelReceiptButton_Click(Object sender, EventArgs e)
		{
			var receipt = this.SelectedReceipt;

			if(receipt == null || receipt.Canceled)
			{
				return;
			}

			//
			// Ask for administrator password
			//
			if(!this._user.Admin && this._cancelReceiptRequirePassword)
			{
				// Only the dialog's OK result is checked here.
				using(var f = new PasswordForm("Stornování účtenek je chráněné heslem. Prosím zadejte administrátorské heslo pro přístup."))
				{
					if(f.ShowDialog() != DialogResult.OK)
					{
						return;
					}
				}
			}

			//
			// Based on this logic: When the admin confirms the first password request, there won't be validation for the rest of this session
			//
			this._cancelReceiptRequirePassword = false;

			//
			// Ask for payment method
			//
			var cancelReceiptPaymentMethod = PaymentMethod.Cash;

			// The Cash default is always replaced by the dialog's choice when it returns OK.
			using(var f = new ReceiptCancelationForm())
			{
				if(f.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				cancelReceiptPaymentMethod = f.PaymentMethod;
			}

			//
			// Ask for currency
			//
			Currency cancelReceiptCurrency = null;

			// When currencies are off, a null currency is passed to CancelReceipt.
			if(Program.Config.Currencies)
			{
				using(var f = new CurrencyForm())
				{
					if(f.ShowDialog() != DialogResult.OK)
					{
						return;
					}

					cancelReceiptCurrency = f.Currency;
				}
			}

			//
			// Cancel receipt
			//
			var stornoReceiptId = Database.CancelReceipt(receipt.Id, cancelReceiptPaymentMethod, cancelReceiptCurrency);

			// An Id of 0 signals that the cancellation failed.
			if(stornoReceiptId != 0)
			{
				//
				// Update list
				//
				var stornoReceipt = Database.GetReceipt(stornoReceiptId);

				// The storno receipt is appended at the end only if its time lies inside the
				// half-open filter range; the list is not rebuilt.
				if(stornoReceipt != null && stornoReceipt.DateTime >= this._filterFrom && stornoReceipt.DateTime < this._filterTo)
				{
					this.ReceiptsListView.Items.Add(this.CreateReceiptsListViewItem(stornoReceipt));
				}

				MessageBox.Show(
					"Účtenka byla úspěšně stornována.",
					"Úspěch",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);

				// The null-conditional handles a storno receipt that could not be read back.
				Logger.Log($"Storno účtenky {receipt.Id}/{receipt.Number} -> {stornoReceiptId}/{stornoReceipt?.Number}");

				// The selected receipt is now cancelled, so the button is hidden without waiting
				// for a selection change.
				this.CancelReceiptButton.Visible = false;
			}
			else
			{
				MessageBox.Show(
					"Chyba při stornování účtenky.",
					"Chyba",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning
				);
			}
		}

		/// <summary>
		/// Receipts are queried again with the current filters rather than taken from the list
		/// rows.
		/// </summary>
		private void ExportButton_Click(Object sender, EventArgs e)
		{
			//
			// Ask for filename
			//
			Int32 filterIndex;
			String filename;

			using(var f = new SaveFileDialog())
			{
				f.Filter = "Pohoda XML soubor|*.xml|CSV soubor|*.csv";
				f.Title = "Exportovat doklady";

				if(f.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				filename    = f.FileName;
				filterIndex = f.FilterIndex;
			}

			//
			// Queries and saves the file
			//
			try
			{
				// FilterIndex is 1-based: 1 is the XML entry and 2 is the CSV entry of the filter
				// string above. Any exception from either export is logged and shown.
				if(filterIndex == 1)
				{
					ExportService.ExportToPohoda(Database.GetReceipts(this.ReceiptNumberText.Text, this._filterFrom, this._filterTo), filename);
				}
				else if(filterIndex == 2)
				{
					ExportService.ExportToCSV(Database.GetReceipts(this.ReceiptNumberText.Text, this._filterFrom, this._filterTo), filename);
				}

				MessageBox.Show(
					"Export úspěšně proveden.",
					"Úspěch",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information
				);
			}
			catch(Exception ex)
			{
				Logger.Log(ex);

				MessageBox.Show(
					"Při exportu došlo k následující chybě:\n\n" + ex.Message,
					"Chyba",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
				);
			}
		}

		private void PrintReceiptButton_Click(Object sender, EventArgs e)
		{
			// The button is visible only while a receipt is selected.
			PrinterService.PrintReceipt(this.SelectedReceipt, true);
		}

		/// <summary>
		/// Keeps the item list read-only in feel by undoing every selection as soon as it happens.
		/// </summary>
		private void ReceiptItemsListView_ItemSelectionChanged(Object sender, ListViewItemSelectionChangedEventArgs e)
		{
			//
			// Disallow item selection
			//
			if(e.IsSelected)
			{
				e.Item.Focused = false;
				e.Item.Selected = false;
			}
		}

		/// <summary>
		/// Builds the customer line from non-empty parts joined by ", "; for example, Name "A", an
		/// empty address and IC "123" give "A, IČ: 123". When Customer is null the label keeps its
		/// old text but is hidden below.
		/// </summary>
		private void ReceiptsListView_SelectedIndexChanged(Object sender, EventArgs e)
		{
			var selected = this.SelectedReceipt;

			//
			// Update items
			//
			if(selected != null)
			{
				this.ReceiptNumberLabel.Text = "Účtenka " + selected.Number;
				this.ReceiptInfoLabel.Text = Database.PaymentMethodToString(selected.PaymentMethod) +
				                             " v " +
				                             selected.DateTime.ToString("dddd, d. M. yyyy HH:mm");

				//
				// Show customer
				//
				if(selected.Customer != null)
				{
					var customer = "";

					if(selected.Customer.Name != null && selected.Customer.Name.Length > 0)
					{
						customer += selected.Customer.Name;
					}

					if(selected.Customer.Address != null && selected.Customer.Address.Length > 0)
					{
						if(customer.Length > 0)
						{
							customer += ", ";
						}

						customer += selected.Customer.Address;
					}

					if(selected.Customer.IC != null && selected.Customer.IC.Length > 0)
					{
						if(customer.Length > 0)
						{
							customer += ", ";
						}

						customer += "IČ: " + selected.Customer.IC;
					}

					if(selected.Customer.DIC != null && selected.Customer.DIC.Length > 0)
					{
						if(customer.Length > 0)
						{
							customer += ", ";
						}

						customer += "DIČ: " + selected.Customer.DIC;
					}

					this.ReceiptCustomerLabel.Text = customer;
				}

				//
				// Update items
				//
				this.ReceiptItemsListView.BeginUpdate();
				// Clearing the sorter keeps item rows in receipt order.
				this.ReceiptItemsListView.ListViewItemSorter = null;
				this.ReceiptItemsListView.Items.Clear();

				int i               = 0;
				// The count is fixed before filling so the array holds one extra slot for the
				// rounding row when that row is added.
				int itemsCount      = selected.Items.Count;

				//
				// Add extra row for rounding
				//
				if(!Program.Config.PricesWithoutVat && selected.Rounding != 0)
				{
					itemsCount++;
				}

				var itemLVIs = new ListViewItem[itemsCount];

				foreach(var receiptItem in selected.Items)
				{
					// With PricesWithoutVat the VAT-inclusive line total is divided by 1 +
					// Tax/100. For example, 2 × 60.50 at 21 % gives 121 / 1.21 = 100.
					var price = receiptItem.Quantity * receiptItem.Price;

					if(Program.Config.PricesWithoutVat)
					{
						price /= 1 + (receiptItem.Tax / 100);
					}

					itemLVIs[i++] = new ListViewItem(new[] {
						receiptItem.Quantity.ToString("0.###") + (receiptItem.IsPieceUnit ? "×" : receiptItem.Unit),
						receiptItem.Name,
						receiptItem.Tax.ToString("0.##") + " %",
						price.ToString("C", Program.Config.Locale)
					});
				}

				//
				// Add extra row for rounding
				//
				if(!Program.Config.PricesWithoutVat && selected.Rounding != 0)
				{
					itemLVIs[i++] = new ListViewItem(new[] {
						"",
						"Zaokrouhlení",
						"",
						selected.Rounding.ToString("C", Program.Config.Locale)
					});
				}

				this.ReceiptItemsListView.Items.AddRange(itemLVIs);
				// A width of −2 makes the last column size itself to its header and fill the
				// remaining width.
				this.ReceiptItemsListView.Columns[this.ReceiptItemsListView.Columns.Count - 1].Width = -2;
				this.ReceiptItemsListView.Visible = this.ReceiptItemsListView.Items.Count > 0;
				this.ReceiptItemsListView.EndUpdate();
			}

			//
			// Update visibility
			//
			this.CancelReceiptButton.Visible      = selected != null && !selected.Canceled;
			// These flags cover both selection and deselection; with no receipt selected, every
			// detail control is hidden.
			this.PrintReceiptButton.Visible       = selected != null;
			this.ReceiptItemsListView.Visible     = selected != null;
			this.ReceiptCustomerLabel.Visible     = selected != null && selected.Customer != null;
			this.ReceiptNumberLabel.Visible       = selected != null;
			this.ReceiptInfoLabel.Visible         = selected != null;
		}

		private void CustomDateRangePanel_DateRangeChanged(Object sender, EventArgs e)
		{
			// Only a DateRangePanel raises this event, so the cast is expected to succeed.
			var panel = sender as DateRangePanel;

			this._filterFrom = panel.FromDate;
			this._filterTo = panel.ToDate;

			this.Reload();
		}

		/// <summary>
		/// Resize custom date range panel and export button
		/// </summary>
		private void CustomDateRangePanel_Resize(Object sender, EventArgs e)
		{
			var panel = sender as DateRangePanel;

			// Keeps the export button under the panel as it grows. At start, bottom 272 + margin 3
			// + margin 26 gives 301, the designer position.
			this.ExportButton.Top = panel.Bottom + panel.Margin.Bottom + this.ExportButton.Margin.Top;
		}

		/// <summary>
		/// Takes the range from whichever control raised the event. Any other sender reloads with
		/// the current range.
		/// </summary>
		private void DateRange_CheckedChanged(Object sender, EventArgs e)
		{
			if(sender is DateRangeRadioButton button)
			{
				this._filterFrom = button.DateFrom;
				this._filterTo = button.DateTo;
			}
			else if(sender is DateRangePanel panel)
			{
				this._filterFrom = panel.FromDate;
				this._filterTo = panel.ToDate;
			}

			this.Reload();
		}

		private void ReceiptNumberText_TextChanged(Object sender, EventArgs e)
		{
			// Each keystroke queries the database again.
			this.Reload();
		}

		/// <summary>
		/// While nothing is selected, the item list is hidden, so a hint is drawn in its place. The
		/// rendering hint is restored afterwards.
		/// </summary>
		private void ReceiptsTab_Paint(Object sender, PaintEventArgs e)
		{
			//
			// Show instruction label
			//
			if(this.ReceiptsListView.SelectedItems.Count == 0)
			{
				var g = e.Graphics;

				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

				using(var f = new StringFormat
				{
					Alignment = StringAlignment.Center,
					LineAlignment = StringAlignment.Center
				})
				{
					g.DrawString("Vyberte prosím účtenku", this.Font, SystemBrushes.GrayText, this.ReceiptItemsListView.Bounds, f);
				}

				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			}
		}
		#endregion
		#region Designer

		protected override void Dispose(Boolean disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The range radio buttons and custom panel are locals, reached later only through the
		/// event sender. Today is checked before its handler is attached, so no event fires and the
		/// constructor's Reload loads the initial range.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.ExportButton = new Button();
			this.ReceiptsListView = new Settings.Controls.ListView();
			this.CancelReceiptButton = new Button();
			this.ReceiptItemsListView = new Settings.Controls.ListView();
			this.PrintReceiptButton = new Button();
			this.ReceiptNumberText = new TextBox();
			this.ReceiptNumberLabel = new Label();
			this.ReceiptInfoLabel = new Label();
			this.ReceiptCustomerLabel = new Label();
			var quantityColumnHeader = new ColumnHeader();
			var itemNameColumnHeader = new ColumnHeader();
			var taxColumnHeader = new ColumnHeader();
			var priceColumnHeader = new ColumnHeader();
			this.SuspendLayout();
			// 
			// quantityColumnHeader
			// 
			quantityColumnHeader.Text = "";
			quantityColumnHeader.Width = 50;
			// 
			// itemNameColumnHeader
			// 
			itemNameColumnHeader.Text = "Položka";
			itemNameColumnHeader.Width = 180;
			// 
			// taxColumnHeader
			// 
			taxColumnHeader.Text = "DPH";
			taxColumnHeader.TextAlign = HorizontalAlignment.Right;
			taxColumnHeader.Width = 50;
			// 
			// priceColumnHeader
			// 
			priceColumnHeader.Text = "Cena";
			priceColumnHeader.TextAlign = HorizontalAlignment.Right;
			priceColumnHeader.Width = 120;

			// 
			// ReceiptsListView
			// 
			this.ReceiptsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.ReceiptsListView.FullRowSelect = true;
			this.ReceiptsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.ReceiptsListView.HideSelection = false;
			this.ReceiptsListView.Location = new Point(200, 82);
			this.ReceiptsListView.Margin = new Padding(0, 0, 9, 0);
			this.ReceiptsListView.MultiSelect = false;
			this.ReceiptsListView.Name = "ReceiptsListView";
			this.ReceiptsListView.ShowGroups = false;
			this.ReceiptsListView.Size = new Size(92, 306);
			this.ReceiptsListView.TabIndex = 63;
			this.ReceiptsListView.UseCompatibleStateImageBehavior = false;
			this.ReceiptsListView.View = View.Details;
			this.ReceiptsListView.SelectedIndexChanged += this.ReceiptsListView_SelectedIndexChanged;
			// 
			// CancelReceiptButton
			// 
			this.CancelReceiptButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.CancelReceiptButton.FlatAppearance.BorderSize = 0;
			this.CancelReceiptButton.Location = new Point(301, 82);
			this.CancelReceiptButton.Margin = new Padding(3, 3, 3, 6);
			this.CancelReceiptButton.Name = "CancelReceiptButton";
			this.CancelReceiptButton.Size = new Size(120, 27);
			this.CancelReceiptButton.TabIndex = 65;
			this.CancelReceiptButton.Text = "Stornovat účtenku";
			this.CancelReceiptButton.UseVisualStyleBackColor = true;
			this.CancelReceiptButton.Visible = false;
			this.CancelReceiptButton.Click += this.CancelReceiptButton_Click;
			// 
			// ReceiptItemsListView
			// 
			this.ReceiptItemsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.ReceiptItemsListView.Columns.AddRange(new ColumnHeader[] { quantityColumnHeader, itemNameColumnHeader, taxColumnHeader, priceColumnHeader });
			this.ReceiptItemsListView.FullRowSelect = true;
			this.ReceiptItemsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.ReceiptItemsListView.HideSelection = false;
			this.ReceiptItemsListView.Location = new Point(301, 115);
			this.ReceiptItemsListView.Margin = new Padding(0);
			this.ReceiptItemsListView.MultiSelect = false;
			this.ReceiptItemsListView.Name = "ReceiptItemsListView";
			this.ReceiptItemsListView.ShowGroups = false;
			this.ReceiptItemsListView.Size = new Size(407, 273);
			this.ReceiptItemsListView.TabIndex = 67;
			this.ReceiptItemsListView.UseCompatibleStateImageBehavior = false;
			this.ReceiptItemsListView.View = View.Details;
			this.ReceiptItemsListView.Visible = false;
			this.ReceiptItemsListView.ItemSelectionChanged += this.ReceiptItemsListView_ItemSelectionChanged;
			// 
			// PrintReceiptButton
			// 
			this.PrintReceiptButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.PrintReceiptButton.FlatAppearance.BorderSize = 0;
			this.PrintReceiptButton.Location = new Point(424, 82);
			this.PrintReceiptButton.Margin = new Padding(3, 3, 3, 6);
			this.PrintReceiptButton.Name = "PrintReceiptButton";
			this.PrintReceiptButton.Size = new Size(120, 27);
			this.PrintReceiptButton.TabIndex = 68;
			this.PrintReceiptButton.Text = "Vytisknout účtenku";
			this.PrintReceiptButton.UseVisualStyleBackColor = true;
			this.PrintReceiptButton.Visible = false;
			this.PrintReceiptButton.Click += this.PrintReceiptButton_Click;
			// 
			// ReceiptNumberText
			// 
			this.ReceiptNumberText.Location = new Point(15, 82);
			this.ReceiptNumberText.Margin = new Padding(3, 3, 12, 3);
			this.ReceiptNumberText.Name = "ReceiptNumberText";
			this.ReceiptNumberText.Size = new Size(173, 20);
			this.ReceiptNumberText.TabIndex = 70;
			this.ReceiptNumberText.TextChanged += this.ReceiptNumberText_TextChanged;
			// 
			// ReceiptNumberLabel
			// 
			this.ReceiptNumberLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ReceiptNumberLabel.AutoSize = true;
			this.ReceiptNumberLabel.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.ReceiptNumberLabel.Location = new Point(296, 11);
			this.ReceiptNumberLabel.Name = "ReceiptNumberLabel";
			this.ReceiptNumberLabel.Size = new Size(82, 25);
			this.ReceiptNumberLabel.TabIndex = 83;
			this.ReceiptNumberLabel.Text = "Účtenka";
			this.ReceiptNumberLabel.Visible = false;
			// 
			// ReceiptInfoLabel
			// 
			this.ReceiptInfoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ReceiptInfoLabel.AutoSize = true;
			this.ReceiptInfoLabel.Location = new Point(298, 36);
			this.ReceiptInfoLabel.Name = "ReceiptInfoLabel";
			this.ReceiptInfoLabel.Size = new Size(206, 13);
			this.ReceiptInfoLabel.TabIndex = 84;
			this.ReceiptInfoLabel.Text = "Hotově v pondělí, 1. ledna 2021 12:00:00";
			this.ReceiptInfoLabel.Visible = false;
			// 
			// ReceiptCustomerLabel
			// 
			this.ReceiptCustomerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ReceiptCustomerLabel.Location = new Point(298, 51);
			this.ReceiptCustomerLabel.Name = "ReceiptCustomerLabel";
			this.ReceiptCustomerLabel.Size = new Size(410, 28);
			this.ReceiptCustomerLabel.TabIndex = 85;
			this.ReceiptCustomerLabel.Text = "Jan Novák";
			this.ReceiptCustomerLabel.Visible = false;

			// 
			// ExportButton
			// 
			this.ExportButton.FlatAppearance.BorderSize = 0;
			this.ExportButton.Location = new Point(15, 301);
			this.ExportButton.Margin = new Padding(3, 26, 3, 3);
			this.ExportButton.Name = "ExportButton";
			this.ExportButton.Size = new Size(173, 27);
			this.ExportButton.TabIndex = 75;
			this.ExportButton.Text = "Stáhnout";
			this.ExportButton.UseVisualStyleBackColor = true;
			this.ExportButton.Click += this.ExportButton_Click;
			// 
			// TodayRadioButton
			// 
			var TodayRadioButton = new DateRangeRadioButton();
			TodayRadioButton.AutoSize = true;
			TodayRadioButton.Checked = true;
			TodayRadioButton.DateRange = DateRange.Today;
			TodayRadioButton.Location = new Point(15, 117);
			TodayRadioButton.Margin = new Padding(3, 12, 3, 3);
			TodayRadioButton.Name = "TodayRadioButton";
			TodayRadioButton.Size = new Size(50, 17);
			TodayRadioButton.TabIndex = 76;
			TodayRadioButton.TabStop = true;
			TodayRadioButton.Text = "Dnes";
			TodayRadioButton.UseVisualStyleBackColor = true;
			TodayRadioButton.CheckedChanged += this.DateRange_CheckedChanged;
			// 
			// YesterdayRadioButton
			// 
			var YesterdayRadioButton = new DateRangeRadioButton();
			YesterdayRadioButton.AutoSize = true;
			YesterdayRadioButton.DateRange = DateRange.Yesterday;
			YesterdayRadioButton.Location = new Point(15, 140);
			YesterdayRadioButton.Name = "YesterdayRadioButton";
			YesterdayRadioButton.Size = new Size(53, 17);
			YesterdayRadioButton.TabIndex = 77;
			YesterdayRadioButton.TabStop = true;
			YesterdayRadioButton.Text = "Včera";
			YesterdayRadioButton.UseVisualStyleBackColor = true;
			YesterdayRadioButton.CheckedChanged += this.DateRange_CheckedChanged;
			// 
			// ThisWeekRadioButton
			// 
			var ThisWeekRadioButton = new DateRangeRadioButton();
			ThisWeekRadioButton.AutoSize = true;
			ThisWeekRadioButton.DateRange = DateRange.ThisWeek;
			ThisWeekRadioButton.Location = new Point(15, 163);
			ThisWeekRadioButton.Name = "ThisWeekRadioButton";
			ThisWeekRadioButton.Size = new Size(82, 17);
			ThisWeekRadioButton.TabIndex = 78;
			ThisWeekRadioButton.TabStop = true;
			ThisWeekRadioButton.Text = "Tento týden";
			ThisWeekRadioButton.UseVisualStyleBackColor = true;
			ThisWeekRadioButton.CheckedChanged += this.DateRange_CheckedChanged;
			// 
			// LastWeekRadioButton
			// 
			var LastWeekRadioButton = new DateRangeRadioButton();
			LastWeekRadioButton.AutoSize = true;
			LastWeekRadioButton.DateRange = DateRange.LastWeek;
			LastWeekRadioButton.Location = new Point(15, 186);
			LastWeekRadioButton.Name = "LastWeekRadioButton";
			LastWeekRadioButton.Size = new Size(104, 17);
			LastWeekRadioButton.TabIndex = 79;
			LastWeekRadioButton.TabStop = true;
			LastWeekRadioButton.Text = "Předchozí týden";
			LastWeekRadioButton.UseVisualStyleBackColor = true;
			LastWeekRadioButton.CheckedChanged += this.DateRange_CheckedChanged;
			// 
			// ThisMonthRadioButton
			// 
			var ThisMonthRadioButton = new DateRangeRadioButton();
			ThisMonthRadioButton.AutoSize = true;
			ThisMonthRadioButton.DateRange = DateRange.ThisMonth;
			ThisMonthRadioButton.Location = new Point(15, 209);
			ThisMonthRadioButton.Name = "ThisMonthRadioButton";
			ThisMonthRadioButton.Size = new Size(85, 17);
			ThisMonthRadioButton.TabIndex = 80;
			ThisMonthRadioButton.TabStop = true;
			ThisMonthRadioButton.Text = "Tento měsíc";
			ThisMonthRadioButton.UseVisualStyleBackColor = true;
			ThisMonthRadioButton.CheckedChanged += this.DateRange_CheckedChanged;
			// 
			// LastMonthRadioButton
			// 
			var LastMonthRadioButton = new DateRangeRadioButton();
			LastMonthRadioButton.AutoSize = true;
			LastMonthRadioButton.DateRange = DateRange.LastMonth;
			LastMonthRadioButton.Location = new Point(15, 232);
			LastMonthRadioButton.Name = "LastMonthRadioButton";
			LastMonthRadioButton.Size = new Size(87, 17);
			LastMonthRadioButton.TabIndex = 81;
			LastMonthRadioButton.TabStop = true;
			LastMonthRadioButton.Text = "Minulý měsíc";
			LastMonthRadioButton.UseVisualStyleBackColor = true;
			LastMonthRadioButton.CheckedChanged += this.DateRange_CheckedChanged;
			// 
			// CustomDateRangePanel
			// 
			var CustomDateRangePanel = new DateRangePanel();
			CustomDateRangePanel.Checked = false;
			CustomDateRangePanel.DateTimeFormat = "d. MMMM yyyy";
			CustomDateRangePanel.DaysLimit = 0;
			CustomDateRangePanel.Location = new Point(15, 255);
			CustomDateRangePanel.Margin = new Padding(3, 3, 12, 3);
			CustomDateRangePanel.Name = "CustomDateRangePanel";
			CustomDateRangePanel.Size = new Size(173, 17);
			CustomDateRangePanel.TabIndex = 82;
			CustomDateRangePanel.DateRangeChanged += this.CustomDateRangePanel_DateRangeChanged;
			CustomDateRangePanel.CheckedChanged += this.DateRange_CheckedChanged;
			CustomDateRangePanel.Resize += this.CustomDateRangePanel_Resize;

			// 
			// ReceiptsTab
			// 
			this.Controls.Add(this.ReceiptCustomerLabel);
			this.Controls.Add(this.ReceiptInfoLabel);
			this.Controls.Add(this.ReceiptNumberLabel);
			this.Controls.Add(CustomDateRangePanel);
			this.Controls.Add(LastMonthRadioButton);
			this.Controls.Add(ThisMonthRadioButton);
			this.Controls.Add(LastWeekRadioButton);
			this.Controls.Add(ThisWeekRadioButton);
			this.Controls.Add(YesterdayRadioButton);
			this.Controls.Add(TodayRadioButton);
			this.Controls.Add(this.ExportButton);
			this.Controls.Add(this.ReceiptNumberText);
			this.Controls.Add(this.PrintReceiptButton);
			this.Controls.Add(this.ReceiptItemsListView);
			this.Controls.Add(this.CancelReceiptButton);
			this.Controls.Add(this.ReceiptsListView);
			this.Description = "Přehled vydaných účtenek.";
			this.Icon = Resources.receipt_32x32;
			this.Name = "ReceiptsTab";
			this.Title = "Účtenky";
			this.Paint += this.ReceiptsTab_Paint;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Owns designer-created components disposed in Dispose.
		/// </summary>
		private IContainer components;
		private Settings.Controls.ListView ReceiptsListView;
		private Button CancelReceiptButton;
		private Settings.Controls.ListView ReceiptItemsListView;
		private Button PrintReceiptButton;
		private TextBox ReceiptNumberText;
		private Button ExportButton;
		private Label ReceiptNumberLabel;
		private Label ReceiptInfoLabel;
		private Label ReceiptCustomerLabel;

		#endregion
	}
}
