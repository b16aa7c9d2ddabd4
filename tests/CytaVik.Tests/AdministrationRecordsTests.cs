/*
 * Exercises administration features against the shared test database: goods receipts into stock,
 * closings with their spreadsheet, CSV and daily exports, cancelling an archived receipt, product
 * and stock exports, a stock-sheet import, statistics limits, saving settings, backup and restore,
 * and mailing a closing. UI tests drive the real forms through the statically imported helpers,
 * which reach controls and private handlers by string and answer each form or message box a
 * handler opens with the callback given for it. ReadXlsx turns an export's first worksheet into
 * rows of cell texts so results compare as strings. The mail test sends from a separate AppDomain
 * that has its own configuration file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI;
using SyroFen.CytaVik.UI.Dialogs;
using SyroFen.CytaVik.UI.Settings;
using SyroFen.CytaVik.UI.Settings.Tabs;
using Xunit;
using static SyroFen.CytaVik.Tests.AdministrationTests;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// Administration part 2: stock, closings and their exports and e-mail, statistics, settings
	/// and backups, through the tabs' own code or the calls their handlers make.
	/// </summary>
	[Collection("Database")]
	public class AdministrationRecordsTests {
		/// <summary>
		/// Appended to names so records made by one test differ from those made by the others in
		/// the same run.
		/// </summary>
		static int n;

		/// <summary>
		/// Order line with 21 % tax and unit ks; productId stays 0 unless a test links the line to
		/// a product.
		/// </summary>
		static SimpleOrderItem Item(string name, decimal price, decimal quantity, int productId = 0) {
			return new SimpleOrderItem { ProductId = productId, Name = name, Price = price, Tax = 21, Quantity = quantity, Unit = "ks" };
		}

		[Fact]
		public void GoodsReceiptRaisesStockAndRecordsItsSupplier() {
			// The supplier is saved before the stock form opens so that it appears in that form's
			// supplier list.
			var supplier = Edit(new StockSupplierForm(null), form => Field<TextBox>(form, "Název").Text = "Pekárna " + ++n).StockSupplier;
			Assert.True(StockSupplierRepository.Insert(supplier));
			var flour = new StockItem { Name = "Žitná mouka " + n, Unit = "kg", Category = "" };
			flour.Id = Database.InsertStockItem(flour);
			// After the stock button is clicked, the callbacks answer the stock forms and message
			// boxes it opens. The filling callback picks the supplier and adds two lines: the
			// flour already in stock and a yeast name that exists nowhere yet.
			WithAdministration(form => Call(form, "btnStock_Click"), On<StockForm>(Save), Box(DialogResult.OK), On<StockForm>(form => {
				var suppliers = Field<ComboBox>(form, "Dodavatel");
				suppliers.SelectedItem = suppliers.Items.OfType<StockSupplier>().Single(x => x.Id == supplier.Id);
				foreach (var line in new[] { (flour.Name, 5m), ("Droždí " + n, 2m) }) {
					Field<ComboBox>(form, "Položka").Text = line.Item1;
					Field<NumericUpDown>(form, "Množství").Value = line.Item2;
					form.Controls.OfType<Button>().Single(x => x.Text == "Přidat položku").PerformClick();
				}
				Save(form);
			}), Box(DialogResult.OK));

			// The new flour item and the yeast line must end at the received 5 and 2, and both
			// movements within five minutes of now must name the supplier.
			Assert.Equal(5m, Database.GetStockItem(flour.Id).Quantity);
			Assert.Equal(2m, Database.GetStockItems("Droždí " + n).Single(x => x.Name == "Droždí " + n).Quantity);
			var movements = Database.GetStockMovements(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5)).Where(x => x.Item.Id == flour.Id || x.Item.Name == "Droždí " + n);
			Assert.Equal(new[] { supplier.Name, supplier.Name }, movements.Select(x => x.Supplier?.Name));
		}

		[Fact]
		public void ClosingSumsPerPaymentMethodAndCurrencyAreExported() {
			// Currencies is switched on here and off in finally. The closing inserted before the
			// receipts separates them from earlier sales, so the one inserted after covers just
			// these three.
			Program.Config.Currencies = true;
			Database.InsertStatement();
			// Cash 100, card 2 × 50 = 100, and cash 250 paid as 10 EUR at rate 25 (10 × 25 = 250).
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Oběd", 100, 1) }, PaymentMethod.Cash, 100, Currency.Default, null);
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Káva", 50, 2) }, PaymentMethod.Card, 0, Currency.Default, null);
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Víno", 250, 1) }, PaymentMethod.Cash, 10, new Currency(CurrencyCode.EUR, 25), null);
			int id = Database.InsertStatement(1);
			string xlsx = Path.GetTempFileName(), csv = Path.GetTempFileName();
			try {
				ExportService.ExportStatementXlsx(id, xlsx);
				var rows = ReadXlsx(xlsx);
				// Rows of three cells after the payment-methods heading and the row after it give
				// code and total: card (1) is 100 and cash (2) is 100 + 250 = 350. Cash takings
				// are 350, while the final till balance lists 100 in the default currency and 10
				// in euros.
				var methods = rows.SkipWhile(x => x[0] != "Platební metody").Skip(2).TakeWhile(x => x.Length == 3).Select(x => x[0] + " " + x[2]);
				Assert.Equal(new[] { "1 100", "2 350" }, methods.OrderBy(x => x));
				Assert.Equal("350", rows.Single(x => x[0] == "Tržba v hotovosti")[1]);
				Assert.Equal(new[] { "100", "10" }, rows.SkipWhile(x => x[0] != "KONEČNÝ ZŮSTATEK V KASE").Select(x => x[1]));

				// The CSV must hold the same cash line, as code;method name;total, and the
				// default-currency balance.
				ExportService.ExportStatement(id, csv);
				var lines = File.ReadAllLines(csv);
				Assert.Contains(lines, x => x.StartsWith("2;" + Database.PaymentMethodToString(PaymentMethod.Cash) + ";350"));
				Assert.Contains(lines, x => x.StartsWith("KONEČNÝ ZŮSTATEK V KASE;100"));
			} finally {
				Program.Config.Currencies = false;
				File.Delete(xlsx);
				File.Delete(csv);
			}
		}

		[Fact]
		public void ReceiptIsFoundAndCancelledInTheArchive() {
			var receipt = Database.GetReceipt(Database.InsertReceipt(new List<SimpleOrderItem> { Item("Zmrzlina", 35, 2) }, PaymentMethod.Card, 0, Currency.Default, null));
			string caption = null;
			WithAdministration(form => {
				var tab = new ReceiptsTab(form, Admin);
				// LoadContent is non-public, so it is called through reflection to put the tab on
				// the form.
				form.GetType().GetMethod("LoadContent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { tab });
				Get<TextBox>(tab, "ReceiptNumberText").Text = receipt.Number;
				var list = Get<System.Windows.Forms.ListView>(tab, "ReceiptsListView");
				// The receipt's row is found by the Id stored in its Tag.
				list.Items.Cast<ListViewItem>().Single(x => ((Receipt)x.Tag).Id == receipt.Id).Selected = true;
				Call(tab, "CancelReceiptButton_Click");
			}, On<ReceiptCancelationForm>(form => Find<Button>(form, "btnPayWithCard").PerformClick()), Box(DialogResult.OK, text => caption = text));
			// The caption captured from the final message box must be the success caption, and the
			// receipt must be stored as canceled.
			Assert.Equal("Úspěch", caption);
			Assert.True(Database.GetReceipt(receipt.Id).Canceled);
		}

		[Fact]
		public void ClosingsAreGroupedByDayAndMonth() {
			// One cash receipt today; each interval must yield exactly one closing, today to
			// tomorrow by day and the month's 1st to the next month's 1st by month, with equal
			// balances.
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Čaj", 40, 1) }, PaymentMethod.Cash, 40, Currency.Default, null);
			DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			var day = StatementRepository.GetAllByInterval(month, month.AddMonths(1), StatementInterval.Day).Single();
			var whole = StatementRepository.GetAllByInterval(month, month.AddMonths(1), StatementInterval.Month).Single();
			Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(1) }, new[] { day.DateRange.Start, day.DateRange.End });
			Assert.Equal(new[] { month, month.AddMonths(1) }, new[] { whole.DateRange.Start, whole.DateRange.End });
			Assert.Equal(day.Balance, whole.Balance);

			string file = Path.GetTempFileName();
			try {
				// The monthly sheet's first cell is the month and year in the configured locale,
				// and the daily export lists today's date after two empty fields.
				ExportService.ExportStatementXlsx(whole, file);
				Assert.Equal(month.ToString("MMMM yyyy", Program.Config.Locale), ReadXlsx(file)[0][0]);
				ExportService.ExportStatementDaily(whole, file);
				Assert.Contains(";;" + DateTime.Today.ToString("d. M. yyyy"), File.ReadAllText(file));
			} finally {
				File.Delete(file);
			}
		}

		[Fact]
		public void ProductsOfTheChosenCategoryAreExported() {
			// A category nested under a parent; with integer prices, 129.5 must be exported as
			// 12950, the price in hundredths.
			var category = Category("Saláty", Category("Jídlo", null, true));
			Database.InsertProduct(new Product { Name = "Caesar " + ++n, Category = category, Price = 129.5m, Tax = 12, Unit = "ks", Valid = true });
			var dialog = Edit(new ExportProducts(category), form => Field<CheckBox>(form, "Ceny jako celá čísla (v haléřích)").Checked = true);
			string file = Path.GetTempFileName();
			try {
				ExportService.ExportProducts(Database.GetProducts(dialog.Categories), file, dialog.IntegerPrices);
				// Skip(1) passes the header row; Single requires that the category holds only this
				// product.
				Assert.Equal(new[] { "Caesar " + n, "ks", "12950" }, ReadXlsx(file).Skip(1).Single().Take(3));
			} finally {
				File.Delete(file);
			}
		}

		[Fact]
		public void StockIsExportedWithOneWidthPerColumn() {
			var hops = new StockItem { Name = "Chmel " + ++n, Unit = "kg", Category = "" };
			Database.InsertStockItem(hops);
			string file = Path.GetTempFileName();
			try {
				ExportService.ExportStock(file);
				// Besides the item's row, the sheet must declare one Column element for each
				// column index, with Min values 1 through 7.
				Assert.Contains(ReadXlsx(file), x => x[0] == hops.Name);
				using (var document = SpreadsheetDocument.Open(file, false))
					Assert.Equal(new uint[] { 1, 2, 3, 4, 5, 6, 7 }, document.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<Column>().Select(x => x.Min.Value));
			} finally {
				File.Delete(file);
			}
		}

		[Fact]
		public void StockSheetSetsPriceAndStockByBarCode() {
			// As a spreadsheet program stores it: text in the shared strings, numbers with a decimal point.
			// A code listed twice updates the product made by its first row.
			string name = "Rohlík tukový " + ++n, code = "8590" + n.ToString("D9"), file = Path.GetTempFileName();
			var culture = Thread.CurrentThread.CurrentCulture;
			try {
				using (var document = SpreadsheetDocument.Create(file, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook)) {
					var workbook = document.AddWorkbookPart();
					var strings = workbook.AddNewPart<SharedStringTablePart>();
					strings.SharedStringTable = new SharedStringTable();
					// Appends the text to the shared string table and returns a cell holding its
					// index, the count minus one, so the first text is index 0.
					Cell Text(string text) {
						strings.SharedStringTable.AppendChild(new SharedStringItem(new Text(text)));
						return new Cell { DataType = CellValues.SharedString, CellValue = new CellValue((strings.SharedStringTable.Count() - 1).ToString()) };
					}
					var rows = new SheetData(new Row(Text("Katalog"), Text("Název"), Text("Skupina"), Text("Cena"), Text("Množství")));
					foreach (var quantity in new[] { "40", "30" })
						rows.AppendChild(new Row(Text(code), Text(name), Text("Pečivo"), new Cell { CellValue = new CellValue("2.5") }, new Cell { CellValue = new CellValue(quantity) }));
					var sheet = workbook.AddNewPart<WorksheetPart>();
					sheet.Worksheet = new Worksheet(rows);
					workbook.Workbook = new Workbook(new Sheets(new Sheet { Id = workbook.GetIdOfPart(sheet), SheetId = 1, Name = "Zásoby" }));
				}
				// In the culture that the program runs in.
				Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("cs-CZ");
				// Under cs-CZ the decimal separator is a comma, so reading 2.5 back checks that
				// stored numbers are parsed independently of culture; the expected 30 is the
				// second row's quantity. The culture is restored in finally.
				ImportService.ImportProducts__Norlevan(file);
				var product = Database.GetProducts(0, name, 0, 10).Single();
				Assert.Equal(2.5m, product.Price);
				Assert.Equal(30m, Database.GetProductStockItem(product.Id).Quantity);
			} finally {
				Thread.CurrentThread.CurrentCulture = culture;
				File.Delete(file);
			}
		}

		[Fact]
		public void StatisticsTotalTheSalesWithinTheUsersDayLimit() {
			int product = Database.InsertProduct(new Product { Name = "Koláč " + ++n, Price = 45, Tax = 12, Unit = "ks", Valid = true });
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Koláč " + n, 45, 3, product) }, PaymentMethod.Cash, 135, Currency.Default, null);
			// A user whose DaysLimit is 3, with StatementsLimit -1 and statistics allowed.
			var clerk = new User { Username = "Statistik " + n, DaysLimit = 3, StatementsLimit = -1, ViewStatistics = true };
			WithAdministration(form => {
				var tab = new StatisticsTab(form, clerk);
				// The from-date picker may not go back further than 3 days before today; the total
				// is 3 × 45 = 135, formatted as currency in the configured locale.
				Assert.Equal(DateTime.Today.AddDays(-3), Get<DateTimePicker>(tab, "FromDateTimePicker").MinDate);
				Get<TextBox>(tab, "SearchText").Text = "Koláč " + n;
				Call(tab, "FilterButton_Click");
				Assert.Equal(135m.ToString("C", Program.Config.Locale), Get<Label>(tab, "TotalPriceLabel").Text);
			});
		}

		[Fact]
		public void EverySettingIsSavedAndReadBack() {
			WithAdministration(form => {
				Get<TabControl>(form, "pnlContent").SelectTab("tabCompany");
				Get<TabControl>(form, "pnlContent").SelectTab("tabPrinters");
				// Runs with everything on, then off, so each value is checked both after being set
				// and after being cleared; a new SettingsTab is built on each pass.
				foreach (bool on in new[] { true, false }) {
					var tab = new SettingsTab(form);
					foreach (var check in new[] { "chkCurrencies", "chkCustomPaymentMethod", "chkPaymentForm", "chkPrintCustomNumber", "chkModuleMap" })
						Get<CheckBox>(tab, check).Checked = on;
					Get<NumericUpDown>(tab, "numEurRate").Value = 24.5m;
					Get<TextBox>(tab, "txtCustomPaymentMethodName").Text = "Stravenky";
					Call(tab, "SaveButton_Click");
					Get<TextBox>(form, "txtContactEmail").Text = on ? "info@example.cz" : "";
					Call(form, "btnSaveCompany_Click");
					Get<CheckBox>(form, "chkPrintTicketLogo").Checked = on;
					Call(form, "btnSavePrinterSettings_Click");

					var config = Database.GetConfig();
					// chkCustomPaymentMethod has no flag in this list; it is covered by the name,
					// saved as Stravenky when on and read back as null when off.
					Assert.Equal(new[] { on, on, on, on, on }, new[] { config.Currencies, config.PaymentForm, config.PrintCustomNumber, config.Map, config.PrintTicketLogo });
					Assert.Equal(24.5m, config.EurRate);
					Assert.Equal(on ? "Stravenky" : null, config.CustomPaymentMethodName);
					Assert.Equal(on ? "info@example.cz" : "", config.ContactEmail);
				}
			});
		}

		[Fact]
		public void BackupDumpedFromTheDatabaseIsRestored() {
			string file = Path.GetTempFileName();
			try {
				// mysqldump writes the test database to the file; a non-zero exit code fails the
				// test before anything is restored.
				var dump = Process.Start(new ProcessStartInfo("mysqldump", "-h127.0.0.1 -ucytavik -pcytavik --result-file=" + file + " cytavik_test") { UseShellExecute = false });
				dump.WaitForExit();
				Assert.Equal(0, dump.ExitCode);
				// This customer is added only after the dump, so restoring the dump must remove
				// it; a path that does not exist must make ImportDatabase return false.
				var customer = new Customer { Name = "Po záloze " + ++n, Address = "", IC = "", DIC = "", Category = "" };
				customer.Id = Database.InsertCustomer(customer);

				Assert.True(Database.ImportDatabase(file));
				Assert.DoesNotContain(Database.GetCustomers(), x => x.Name == customer.Name);
				Assert.False(Database.ImportDatabase(file + ".missing"));
			} finally {
				File.Delete(file);
			}
		}

		[Fact]
		public void ClosingIsMailedOnlyToTheSetAddress() {
			int id = Database.InsertStatement(1);
			// With an empty address nothing is sent and SendStatement returns false.
			Program.Config.StatementEmail = "";
			Assert.False(MailService.SendStatement(id));

			string folder = Path.Combine(Path.GetTempPath(), "cytavik-mail-" + Guid.NewGuid().ToString("N"));
			// Listening on port 0 lets the system choose a free port, which is released again for
			// the SMTP receiver to take.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var stubs = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs);
			var smtp = Process.Start(new ProcessStartInfo("python3", Path.Combine(stubs, "stubs", "smtp_receiver.py") + " --port " + port + " --dir " + folder) { UseShellExecute = false });
			// SmtpClient takes its server from the config file, so the mail goes from a domain
			// whose config file holds the App.config mailSettings pointed at the stand-in.
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "<configuration><system.net><mailSettings><smtp from=\"pokladna@localhost\"><network host=\"127.0.0.1\" port=\"" + port + "\" /></smtp></mailSettings></system.net></configuration>");
			// The new domain loads the test binaries but uses the written file as its
			// configuration.
			var domain = AppDomain.CreateDomain("mail", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
			try {
				// Polls every 50 ms until the receiver accepts connections, failing once 10
				// seconds have passed.
				for (var end = DateTime.Now.AddSeconds(10); !Connects(port); Thread.Sleep(50)) Assert.True(DateTime.Now < end);
				// MailSender derives from MarshalByRefObject, so the instance lives in the new
				// domain and Send runs there under that domain's configuration.
				var sender = (MailSender)domain.CreateInstanceAndUnwrap(typeof(MailSender).Assembly.FullName, typeof(MailSender).FullName);
				Assert.True(sender.Send(id, "majitel@example.cz"));
			} finally {
				// The domain is unloaded and the receiver stopped even when sending throws.
				AppDomain.Unload(domain);
				smtp.Kill();
				File.Delete(config);
			}
			// The receiver must have written exactly one message, addressed to the given recipient
			// and carrying uzaverka.xlsx.
			string mail = File.ReadAllText(Directory.GetFiles(folder).Single());
			Directory.Delete(folder, true);
			Assert.Contains("X-Envelope-To: majitel@example.cz", mail);
			Assert.Contains("uzaverka.xlsx", mail);
		}

		/// <summary>
		/// True when a TCP connection to the local port succeeds; a refused connection returns
		/// false instead of throwing.
		/// </summary>
		static bool Connects(int port) {
			try {
				new TcpClient("127.0.0.1", port).Close();
				return true;
			} catch (SocketException) {
				return false;
			}
		}

		/// <summary>
		/// Runs inside the mail domain, where static fields start fresh, so it sets the connection
		/// string and reloads the config before setting the recipient and sending.
		/// </summary>
		public class MailSender : MarshalByRefObject {
			public bool Send(int statementId, string address) {
				Database.connectionString = DatabaseFixture.ConnectionString;
				Program.Config = Database.GetConfig();
				Program.Config.StatementEmail = address;
				return MailService.SendStatement(statementId);
			}
		}

		/// <summary>The texts of each row's cells, numbers without trailing zeros.</summary>
		static List<string[]> ReadXlsx(string file) {
			// Cells with an inline string give its text; every other cell is parsed as an
			// invariant decimal and printed with at most two decimals, so 350.00 becomes 350 and
			// 129.5 stays 129.5.
			using (var document = SpreadsheetDocument.Open(file, false))
				return document.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<Row>().Select(row => row.Elements<Cell>().Select(cell => cell.InlineString != null ? cell.InlineString.InnerText
					: decimal.Parse(cell.CellValue.Text, System.Globalization.CultureInfo.InvariantCulture).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToList();
		}
	}
}
