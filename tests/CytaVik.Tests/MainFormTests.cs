/*
 * Runs the main sale window through whole sales, with real database rows and real dialogs. Each
 * test seeds rows (products, tables, categories, orders, cards) and sets Program.Config.
 * WithWindow then opens a Modal with the test's steps, shows a MainForm and runs the test's
 * actions on it. Results are read back through Database and CrsTerminalCardRepository. Some tests
 * start Python scripts through Run, for the scale and the payment terminal, and wait for them with
 * PumpUntil. The RFID reader is fed through a file that Reader names in an environment variable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Screens;
using Xunit;
using static SyroFen.CytaVik.Tests.AdministrationTests;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// The main window under Xvfb, through its own code. Its dialogs are answered in turn by the
	/// steps given to WithWindow (AdministrationTests.Modal), clicking controls found by name.
	/// </summary>
	[Collection("Database")]
	public class MainFormTests {
		/// <summary>
		/// Shared counter that every generated product, table and category name takes as a suffix,
		/// so names differ within a run; e.g. if it stands at 2, Product("Pivo", 45) creates "Pivo
		/// 3".
		/// </summary>
		static int products;

		/// <summary>
		/// xUnit builds a new instance for each test, so this resets the settings that tests switch
		/// on before every test. It also reloads the printers that the invoice test replaces.
		/// </summary>
		public MainFormTests(DatabaseFixture fixture) {
			var config = Program.Config;
			config.FirstRun = config.RequireLogin = config.Orders = config.PaymentForm = config.Currencies = config.TerminalEnabled = false;
			config.ForcePaymentMethod = PaymentMethod.None;
			config.WeightingScale = "";
			PrinterService.Printers = Database.GetEnabledPrinters();
		}

		[Fact]
		public void SaleOfTwoProductsPaidInCashStoresTheReceipt() {
			// The beer is added twice on purpose, so the bill has two lines and one of them holds
			// two pieces.
			SimpleProduct beer = Product("Pivo", 45), lemonade = Product("Limonáda", 35);
			WithWindow(window => {
				window.AddProduct(beer);
				window.AddProduct(lemonade);
				window.AddProduct(beer);
				Click(window, "btnPay");

				var receipt = Database.GetReceipt(Database.GetLastReceipt().Id);
				// 125 = 45 + 35 + 45.
				Assert.Equal(125m, receipt.Price);
				Assert.Equal(PaymentMethod.Cash, receipt.PaymentMethod);
				// The item order on the receipt is not fixed, so both sides are sorted. "Pivo … 2"
				// shows that the two beers were stored as one line of two pieces.
				Assert.Equal(new[] { lemonade.Name + " 1", beer.Name + " 2" }, receipt.Items.Select(x => x.Name + " " + x.Quantity.ToString("0")).OrderBy(x => x));
				Assert.Empty(MainForm.Items);
				Click(window, "btnReceipts");
				// The receipts screen opens on the receipt just stored.
				Assert.Equal(receipt.Id, window.Controls.OfType<ReceiptScreen>().Single().Receipt.Id);
			}, Click<PaymentMethodForm>("btnPayInCash"));
		}

		[Fact]
		public void ScreensOpenAndCloseBackToSelling() {
			WithWindow(window => {
				foreach (var button in new[] { "btnCash", "btnOrders", "btnReceipts" }) {
					Click(window, button);
					// Single fails if the button opened no screen or left two screens visible.
					var screen = window.Controls.OfType<BaseScreen>().Single(x => x.Visible);
					Click(window, "btnBack");
					Assert.False(screen.Visible);
				}
			});
		}

		[Fact]
		public void OrderPaidOnTheOrdersScreenKeepsItsHandedOutMark() {
			Program.Config.ScreenOrders = true;
			// The order is created without a table before the window opens, so the orders screen
			// lists it when it loads.
			int orderId = Database.InsertOrder(new List<SimpleOrderItem> { SimpleOrderItem.From(Product("Limonáda", 39)) }, (Table)null, false);
			try {
				WithWindow(window => {
					Click(window, "btnOrders");
					var screen = Member<OrdersScreen>(window, "ordersScreen");
					Find<ListView>(screen, "OrdersListView").Items.Cast<ListViewItem>().Single(x => ((Order)x.Tag).Id == orderId).Selected = true;
					Click(screen, "PayOrderButton");
				}, On<PaymentMethodForm>(form => { Call(form, "lblRead_Click"); Click(form, "btnPayInCash"); }));
				// The step above invokes lblRead_Click before paying in cash. The receipt stored
				// for the order must carry that mark as Read.
				Assert.True(Database.GetReceipt(Database.GetLastReceipt().Id).Read);
			} finally {
				// The constructor does not reset ScreenOrders, so it is restored here even when
				// the test fails.
				Program.Config.ScreenOrders = false;
			}
		}

		[Fact]
		public void BillSentToATableIsItsOrder() {
			// The tables module is a database setting. It is switched off again only after the
			// window has closed.
			Database.UpdateConfig("moduleTables", true);
			var table = new Table { Name = "Stůl " + ++products };
			table.Id = Database.InsertTable(table);
			var soup = Product("Polévka", 59);
			Program.Config.Orders = true;
			WithWindow(window => {
				window.AddProduct(soup);
				window.AddProduct(soup);
				// Selecting the table's tab before btnOrder sends the bill to that table as an
				// order.
				TableButton(window, table.Name).PerformClick();
				Click(window, "btnOrder");
				// Two soups sent together become one order line with quantity 2.
				int orderId = Database.GetTableLastOrderId(table.Id);
				Assert.Equal(2m, Database.GetOrder(orderId).Items.Single().Quantity);

				// A piece taken off an ordered line is taken off the order when it is sent.
				window.Storno(0);
				Click(window, "btnOrder");
				Assert.Equal(1m, Database.GetOrder(orderId).Items.Single().Quantity);

				// Switching to the "Prodej" tab empties the bill. Returning to the table reloads
				// its order, which shows that the order was stored and not just kept on screen.
				TableButton(window, "Prodej").PerformClick();
				Assert.Empty(MainForm.Items);
				TableButton(window, table.Name).PerformClick();
				Assert.Equal(soup.Name, MainForm.Items.Single().Name);
			});
			Database.UpdateConfig("moduleTables", false);
		}

		[Fact]
		public void StornoTakesAPieceOffAndRecordsIt() {
			var coffee = Product("Káva", 49);
			WithWindow(window => {
				// Three coffees form one line of 3, so Storno(0) takes one piece from that line.
				for (int i = 0; i < 3; i++) window.AddProduct(coffee);
				window.Storno(0);
				Assert.Equal(2m, MainForm.Items.Single().Quantity);
				// The time window runs a minute past now, so the cancellation just recorded falls
				// inside it.
				var cancellation = Database.GetCancellations(DateTime.Today, DateTime.Now.AddMinutes(1)).Single(x => x.Name == coffee.Name);
				// Quantity is the piece taken off; RemainingQuantity is what stays on the line: 1
				// and 3 − 1 = 2.
				Assert.Equal(new[] { 1m, 2m }, new[] { cancellation.Quantity, cancellation.RemainingQuantity });
			});
		}

		[Fact]
		public void SplitPaysTheChosenLinesAndLeavesTheRest() {
			SimpleProduct beer = Product("Pivo", 45), soup = Product("Polévka", 59);
			WithWindow(window => {
				window.AddProduct(beer);
				window.AddProduct(beer);
				window.AddProduct(soup);
				// The steps right-click the first line to select it, pay the selection in cash,
				// then close the split form. The expected 90 is 2 × 45, so the first line is the
				// beer line, taken whole.
				Click(window, "btnSplit");
				// The soup is left unpaid and returns to the main bill.
				Assert.Equal(90m, Database.GetLastReceipt().Price);
				Assert.Equal(soup.Name, MainForm.Items.Single().Name);
			}, On<SplitPaymentForm>(form => { RightClick(form, "lstItems", 0); Click(form, "btnPaySelectedItems"); }),
				Click<PaymentMethodForm>("btnPayInCash"), Click<SplitPaymentForm>("btnClose"));
		}

		[Fact]
		public void SplitMovesEveryLineAllAtOnceAndBackOnClosing() {
			var lines = new[] { Product("Pivo", 45), Product("Polévka", 59), Product("Káva", 49) };
			WithWindow(window => {
				foreach (var line in lines) window.AddProduct(line);
				Click(window, "btnSplit");
				Assert.Equal(lines.Select(x => x.Name).OrderBy(x => x), MainForm.Items.Select(x => x.Name).OrderBy(x => x));
			}, On<SplitPaymentForm>(form => {
				// btnAddAll moves every line at once, which leaves the source list empty.
				Click(form, "btnAddAll");
				Assert.Equal(0, Find<ListView>(form, "lstItems").Items.Count);
				Click(form, "btnRemoveAll");
				Assert.Equal(0, Find<ListView>(form, "lstSelectedItems").Items.Count);
				// Everything is moved again before closing, so the final assertion checks that
				// closing unpaid puts all three lines back.
				Click(form, "btnAddAll");
				Click(form, "btnClose");
			}));
		}

		[Fact]
		public void CardPaymentIsChargedOnTheTerminal() {
			var soup = Product("Polévka", 59);
			// Terminal starts the terminal script and switches the terminal on before the window
			// reads the config.
			using (new Terminal())
				WithWindow(window => {
					window.AddProduct(soup);
					Click(window, "btnPay");
					var receipt = Database.GetLastReceipt();
					Assert.Equal(PaymentMethod.Card, receipt.PaymentMethod);
					Assert.Equal(59m, receipt.Price);
					using (var connection = new MySqlConnection(DatabaseFixture.ConnectionString)) {
						connection.Open();
						// payment_data is not exposed by Database, so it is read with plain SQL.
						// It must hold the terminal's response code field.
						Assert.Contains("\"ResponseCode\":\"00\"", (string)new MySqlCommand("SELECT payment_data FROM receipt WHERE id = " + receipt.Id, connection).ExecuteScalar());
					}
				}, Click<PaymentMethodForm>("btnPayWithCard"));
		}

		[Fact]
		public void DeclinedCardPaymentStoresNoReceipt() {
			// The steps below expect this sale to be declined: the TerminalForm step fits only
			// once lblStatus shows the refusal text. Both that form and the payment form are then
			// cancelled.
			var car = Product("Auto", 20000);
			using (new Terminal())
				WithWindow(window => {
					window.AddProduct(car);
					// Captured before paying. It is null-safe because the receipt table may hold
					// no receipt yet.
					var last = Database.GetLastReceipt()?.Id;
					Click(window, "btnPay");
					// No new receipt was stored, and the product is still on the bill.
					Assert.Equal(last, Database.GetLastReceipt()?.Id);
					Assert.Equal(car.Name, MainForm.Items.Single().Name);
				}, Click<PaymentMethodForm>("btnPayWithCard"),
					new Step { Fits = form => form is TerminalForm && Find<Label>(form, "lblStatus").Text.Contains("zamítnuta"), Act = form => form.CancelButton.PerformClick() },
					Click<PaymentMethodForm>("btnCancel"));
		}

		[Fact]
		public void WeightFromTheScaleIsTheQuantityOfAWeighedItem() {
			Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libptyserial.so"), "Mono opens the stand-in scale only with stubs/ptyserial.c preloaded");
			// The program runs in Czech, where the scale's "0.250" kg is read as "0,250".
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("cs-CZ");
			var cheese = Product("Sýr", 200, "kg");
			// A unique path in the temp folder. The scale script creates it, so waiting for the
			// file means waiting for the scale.
			var port = Path.Combine(Path.GetTempPath(), "cytavik-scale-" + Guid.NewGuid().ToString("N"));
			// 250 grams is expected to show as "0,250 kg" and to become quantity 0.25.
			var scale = Run("scale.py", "--port " + port + " --grams 250");
			try {
				PumpUntil(() => File.Exists(port));
				Program.Config.WeightingScale = "TScale QHW";
				Program.Config.WeightingScalePortName = port;
				Program.Config.WeightingScaleBaudRate = 9600;
				// The window is built here rather than by WithWindow, because the scale settings
				// must be set before it is constructed and there must be a pause before it is
				// shown.
				using (new Modal())
				using (var window = new MainForm()) {
					// The scale reports the weight already on it once, while the window is not shown yet.
					Thread.Sleep(1000);
					window.Show();
					var display = Find<Label>(window, "lblCalculator");
					// The weight arrives asynchronously; the label stays empty until it has been
					// read.
					PumpUntil(() => display.Text.Length > 0);
					Assert.Equal("0,250 kg", display.Text);
					window.AddProduct(cheese);
					Assert.Equal(0.25m, MainForm.Items.Single().Quantity);
					window.Close();
				}
			} finally {
				// Closing the script's standard input and waiting for it ends the scale before the
				// next test. The culture is reset so that later tests parse numbers invariantly
				// again.
				scale.StandardInput.Close();
				scale.WaitForExit();
				CultureInfo.DefaultThreadCurrentCulture = null;
			}
		}

		[Fact]
		public void ProductOfASubcategoryInTheDefaultGroupIsSoldFromTheTiles() {
			// Three levels: a default group, a subcategory under it, and a further subcategory
			// holding the product.
			var group = Database.InsertCategory(new Category { Name = "Nápoje " + ++products, Group = true, Default = true });
			var beers = Database.InsertCategory(new Category { Name = "Pivo " + products, Parent = new Category(group) });
			var bottled = Database.InsertCategory(new Category { Name = "Lahvové " + products, Parent = new Category(beers) });
			var lager = Database.GetSimpleProduct(Database.InsertProduct(new Product { Name = "Ležák " + products, Category = new Category(bottled), Price = 39, Tax = 21, Unit = "ks", Valid = true }));
			WithWindow(window => {
				var tiles = Member<TilesControl>(window, "categoryTiles");
				// Only the group and its direct child are tiles at first; the deeper category
				// appears after a click.
				Assert.Equal(new[] { group, beers }, tiles.Tiles.Select(x => ((Category)x.Item).Id));
				// Clicking the beer tile, then the bottled tile, fills the products panel with
				// just the lager.
				ClickTile(tiles, beers);
				ClickTile(tiles, bottled);
				window.AddProduct(Member<ProductsPanel>(window, "productsPanel").Products.Single());
				Click(window, "btnPay");
				Assert.Equal(lager.Name, Database.GetReceipt(Database.GetLastReceipt().Id).Items.Single().Name);
			}, Click<PaymentMethodForm>("btnPayInCash"));
			// The default group would otherwise stay set for later windows.
			Database.UpdateConfig("defaultCategoryGroup", "0");
		}

		[Fact]
		public void ScannedCodeAndEnterSellItsProductWhileATableTabHasTheFocus() {
			Database.UpdateConfig("moduleTables", true);
			var table = new Table { Name = "Stůl " + ++products };
			table.Id = Database.InsertTable(table);
			// Each run gives a distinct barcode; e.g. counter 7 gives "8594001234007".
			var code = (8594001234000L + products).ToString();
			var sauce = Database.GetSimpleProduct(Database.InsertProduct(new Product { Name = "Svíčková " + products, Price = 189, Tax = 12, Unit = "ks", Valid = true, BarCodes = new List<string> { code } }));
			WithWindow(window => {
				var tab = TableButton(window, table.Name);
				tab.PerformClick();
				tab.Focus();
				// The code is typed as key messages into the table tab, which holds the focus,
				// ending with Enter.
				Type(tab, code + "\r");
				Assert.Equal(sauce.Name + " 1", string.Join(",", MainForm.Items.Select(x => x.Name + " " + x.Quantity.ToString("0"))));
			});
			Database.UpdateConfig("moduleTables", false);
		}

		[Fact]
		public void ReceiptsAfterAStornoOfferNoSecondStorno() {
			var beer = Product("Pivo", 45);
			WithWindow(window => {
				window.AddProduct(beer);
				Click(window, "btnPay");
				Click(window, "btnReceipts");
				var cancel = Find<Button>(window, "CancelReceiptButton");
				Assert.True(cancel.Visible);
				// The receipt is cancelled in the database while the screen is hidden. Reopening
				// the screen must reload it and hide the storno button.
				Database.CancelReceipt(Database.GetLastReceipt().Id, PaymentMethod.Cash, null);
				Click(window, "btnBack");
				Click(window, "btnReceipts");
				Assert.False(cancel.Visible);
			}, Click<PaymentMethodForm>("btnPayInCash"));
		}

		[Fact]
		public void OrderThatPlazaroMakesForTheOpenTableShows() {
			Database.UpdateConfig("moduleTables", true);
			var table = new Table { Name = "Pokoj " + ++products };
			table.Id = Database.InsertTable(table);
			WithWindow(window => {
				TableButton(window, table.Name).PerformClick();
				var id = Database.InsertOrder(new List<SimpleOrderItem> { new SimpleOrderItem { Name = "Snídaně", Price = 150, Tax = 12, Quantity = 1, Unit = "ks" } }, table, false);
				// Calls the module's private RequestReloadOrders with the new order id, as the
				// module does when an order arrives for the open table.
				typeof(Modules.Module).GetMethod("RequestReloadOrders", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.Modules.Plazaro, new object[] { new[] { id } });
				PumpUntil(() => MainForm.Items.Any());
				Assert.Equal("Snídaně", MainForm.Items.Single().Name);
			});
			Database.UpdateConfig("moduleTables", false);
		}

		[Fact]
		public void InvoicePaymentPrintsTheInformativeSlip() {
			var soup = Product("Polévka", 59);
			var spool = Path.Combine(Path.GetTempPath(), "cytavik-spool-" + Guid.NewGuid().ToString("N"));
			// Printing goes to files in this folder; CYTAVIK_SPOOL_LP is set to "0".
			Environment.SetEnvironmentVariable("CYTAVIK_SPOOL_DIR", spool);
			Environment.SetEnvironmentVariable("CYTAVIK_SPOOL_LP", "0");
			WithWindow(window => {
				// Replaced after the window opens, so a single receipt printer is used for this
				// payment.
				PrinterService.Printers = new List<Printer> { new Printer("Pokladna") { PrintReceipts = true } };
				window.AddProduct(soup);
				Click(window, "btnPay");
				Assert.Equal(PaymentMethod.Invoice, Database.GetLastReceipt().PaymentMethod);
				// The spool must hold exactly one file. It is decoded with code page 852 before
				// its text is checked.
				var slip = Encoding.GetEncoding("IBM852").GetString(File.ReadAllBytes(Assert.Single(Directory.GetFiles(spool))));
				Assert.Contains("INFORMATIVNÍ LÍSTEK", slip);
				Assert.Contains(soup.Name, slip);
				Assert.DoesNotContain("Účtenka č.", slip);
			}, Click<PaymentMethodForm>("btnInvoice"), Box(DialogResult.Yes));
		}

		[Fact]
		public void CardOnTheReaderOpensItsOrderWhichLeavesTheCardWhenPaid() {
			var wine = Product("Frankovka", 60);
			// The card is linked to an order before the window opens. Laying the card then loads
			// that order.
			var order = CardOrder("AABBCC01", wine);
			using (var reader = new Reader())
				WithWindow(window => {
					reader.Lay("AABBCC01");
					PumpUntil(() => MainForm.Items.Any(x => x.Name == wine.Name));
					Assert.Single(MainForm.Items);
					Click(window, "btnPay");
					// After payment the order is closed and the card no longer points to it.
					Assert.True(Database.GetOrder(order).Closed);
					Assert.Null(CrsTerminalCardRepository.GetByUid("AABBCC01").Order);
				}, Click<PaymentMethodForm>("btnPayInCash"));
		}

		[Fact]
		public void CardBillPaidWhollyThroughSplitClosesItsOrder() {
			var almonds = Product("Mandle", 30);
			// Paying every line through split must close the card's order just as a full payment
			// does.
			var order = CardOrder("AABBCC11", almonds);
			using (var reader = new Reader())
				WithWindow(window => {
					reader.Lay("AABBCC11");
					PumpUntil(() => MainForm.Items.Any(x => x.Name == almonds.Name));
					Click(window, "btnSplit");
					Assert.True(Database.GetOrder(order).Closed);
					Assert.Null(CrsTerminalCardRepository.GetByUid("AABBCC11").Order);
				}, On<SplitPaymentForm>(form => { RightClick(form, "lstItems", 0); Click(form, "btnPaySelectedItems"); }),
					Click<PaymentMethodForm>("btnPayInCash"), Click<SplitPaymentForm>("btnClose"));
		}

		[Fact]
		public void CardLaidDuringThePaymentLeavesTheBillBeingPaid() {
			var wine = Product("Ryzlink", 20);
			// A second card with its own order, laid while the first bill is being paid.
			int order = CardOrder("AABBCC21", wine), other = CardOrder("AABBCC22", Product("Merlot", 25));
			using (var reader = new Reader())
				WithWindow(window => {
					reader.Lay("AABBCC21");
					PumpUntil(() => MainForm.Items.Any(x => x.Name == wine.Name));
					Click(window, "btnPay");
					Assert.True(Database.GetOrder(order).Closed);
					Assert.Null(CrsTerminalCardRepository.GetByUid("AABBCC21").Order);
					Assert.Equal(other, CrsTerminalCardRepository.GetByUid("AABBCC22").Order.Id);
				}, On<PaymentMethodForm>(form => {
					reader.Lay("AABBCC22");
					// The second card gets a second of message pumping to take effect before the
					// cash payment.
					var end = DateTime.Now.AddSeconds(1);
					PumpUntil(() => DateTime.Now >= end);
					Click(form, "btnPayInCash");
				}));
		}

		[Fact]
		public void ReceiptsAfterARestartOfferNoStornoOfAStornoReceipt() {
			// The receipt is stored and cancelled before any window exists, so the receipts screen
			// sees it only as loaded data.
			var id = Database.InsertReceipt(new List<SimpleOrderItem> { SimpleOrderItem.From(Product("Řízek", 139)) }, PaymentMethod.Cash, 139, Currency.Default, null);
			Database.CancelReceipt(id, PaymentMethod.Cash, null);
			WithWindow(window => {
				Click(window, "btnReceipts");
				Assert.False(Find<Button>(window, "CancelReceiptButton").Visible);
			});
		}

		[Fact]
		public void WrongPasswordIsRefused() {
			// RequireLogin makes the new window ask for a password before it can be used.
			Database.InsertUser(new User { Username = "Pokladní", Password = "1234" });
			Program.Config.RequireLogin = true;
			bool refused = false;
			// The first step types a wrong password and accepts. The second fits only the password
			// form showing the visible error label; it records the refusal and cancels.
			using (var modal = new Modal(On<PasswordForm>(form => { form.Controls.OfType<TextBox>().Single().Text = "4321"; form.AcceptButton.PerformClick(); }),
				new Step { Fits = form => form is PasswordForm && form.Controls.OfType<Label>().Any(x => x.Visible && x.Text == "Nesprávné heslo."), Act = form => { refused = true; form.CancelButton.PerformClick(); } })) {
				var window = new MainForm();
				window.Show();
				// Cancelling the login disposes the window, so the test waits for that instead of
				// closing the window itself.
				PumpUntil(() => window.IsDisposed);
				modal.Done();
				Assert.True(refused);
				Assert.Null(window.LoggedUser);
			}
		}

		/// <summary>
		/// Every product gets tax 21 and is valid; its name carries the counter suffix. It is read
		/// back by its new id.
		/// </summary>
		static SimpleProduct Product(string name, decimal price, string unit = "ks") {
			return Database.GetSimpleProduct(Database.InsertProduct(new Product { Name = name + " " + ++products, Price = price, Tax = 21, Unit = unit, Valid = true }));
		}

		/// <summary>
		/// The Modal is opened before the window and finished before the window closes, so dialogs
		/// raised while the window is shown or closing can still be answered.
		/// </summary>
		static void WithWindow(Action<MainForm> act, params Step[] steps) {
			using (var modal = new Modal(steps))
			using (var window = new MainForm()) {
				window.Show();
				// Lets the window handle its pending show and load messages before the test acts.
				Application.DoEvents();
				act(window);
				modal.Done();
				window.Close();
			}
		}

		static void Click(Control parent, string name) {
			Find<Button>(parent, name).PerformClick();
		}

		static void RightClick(Control parent, string name, int index) {
			var list = Find<ListView>(parent, name);
			var bounds = list.Items[index].Bounds;
			// The protected OnMouseClick is invoked on a point 5 px into the item, halfway down;
			// e.g. bounds (0, 20, 100, 16) give (5, 28).
			typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Right, 1, bounds.X + 5, bounds.Y + bounds.Height / 2, 0) });
		}

		/// <summary>
		/// Types into the focused control as the message loop hands keys on: each WM_KEYDOWN to
		/// PreProcessMessage, and what that leaves as WM_CHAR to the control.
		/// </summary>
		static void Type(Control focused, string text) {
			foreach (char c in text) {
				// 0x0100 is WM_KEYDOWN; a carriage return is sent as the Enter key.
				var down = Message.Create(focused.Handle, 0x0100, (IntPtr)(c == '\r' ? (int)Keys.Enter : c), IntPtr.Zero);
				// A key consumed by preprocessing, such as Enter handled as a command key, gets no
				// WM_CHAR.
				if (focused.PreProcessMessage(ref down)) continue;
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { Message.Create(focused.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
			}
		}

		/// <summary>
		/// Reads a private field of MainForm by name. A wrong name makes GetField return null and
		/// the call throw.
		/// </summary>
		static T Member<T>(MainForm window, string name) {
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
		}

		static void ClickTile(TilesControl tiles, int categoryId) {
			var bounds = (Rectangle)typeof(TilesControl).GetMethod("GetTileRectangle", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(tiles, new object[] { tiles.Tiles.FindIndex(x => ((Category)x.Item).Id == categoryId) });
			// The events go to the tiles' parent, so the tile rectangle is offset by the control's
			// location into the parent's coordinates.
			var mouse = new MouseEventArgs(MouseButtons.Left, 1, tiles.Location.X + bounds.X + 5, tiles.Location.Y + bounds.Y + 5, 0);
			foreach (var handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tiles.Parent, new object[] { mouse });
		}

		static TableAccountButton TableButton(MainForm window, string name) {
			return Find<TableAccountsPanel>(window, "tableAccountsPanel").Controls.OfType<TableAccountButton>().Single(x => x.Text == name);
		}

		static void PumpUntil(Func<bool> done) {
			// done is checked before each pump. Messages are handled every 20 ms, for at most 15
			// seconds, after which the assertion fails.
			for (var end = DateTime.Now.AddSeconds(15); !done(); Thread.Sleep(20)) {
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
			}
		}

		static Process Run(string script, string arguments) {
			var stubs = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs);
			// Walks up from the test binaries to the first folder containing "stubs". Standard
			// input is redirected so that a caller can end the script by closing it.
			return Process.Start(new ProcessStartInfo("python3", Path.Combine(stubs, "stubs", script) + " " + arguments) { UseShellExecute = false, RedirectStandardInput = true });
		}

		/// <summary>A dispenser card with an order of one product.</summary>
		static int CardOrder(string uid, SimpleProduct product) {
			// Creates the card, an order without a table holding one piece of the product, and
			// links the card to the order. Returns the order id.
			CrsTerminalCardRepository.Insert(uid);
			var order = Database.InsertOrder(new List<SimpleOrderItem> { SimpleOrderItem.From(product) }, (Table)null, false);
			CrsTerminalCardRepository.SetOrder(CrsTerminalCardRepository.GetByUid(uid).Id, order);
			return order;
		}

		/// <summary>The RFID reader, switched on, with the card that Lay puts on it.</summary>
		sealed class Reader : IDisposable {
			/// <summary>
			/// The card file path is handed to the program through CYTAVIK_RFID_CARD. Lay
			/// overwrites the file with the card's uid.
			/// </summary>
			readonly string file = Path.GetTempFileName();

			public Reader() {
				Environment.SetEnvironmentVariable("CYTAVIK_RFID_CARD", file);
				Database.UpdateConfig("rfidReader", true);
				Database.UpdateConfig("rfidReaderPort", "1");
			}

			public void Lay(string uid) {
				File.WriteAllText(file, uid);
			}

			/// <summary>
			/// Switches the reader off again for later tests.
			/// </summary>
			public void Dispose() {
				Database.UpdateConfig("rfidReader", false);
				File.Delete(file);
			}
		}

		sealed class Terminal : IDisposable {
			readonly Process process;

			public Terminal() {
				// Binding to port 0 gets a free port from the system. The listener is stopped so
				// that the terminal script can bind that port.
				var listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				int port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				process = Run("terminal.py", "--port " + port + " --password tajne");
				Program.Config.TerminalEnabled = true;
				Program.Config.TerminalAddress = "127.0.0.1:" + port;
				Program.Config.TerminalPassword = "tajne";
				// Waits until the script accepts TCP connections before any payment is made.
				PumpUntil(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
			}

			public void Dispose() {
				// The constructor of the next test resets TerminalEnabled.
				process.Kill();
			}
		}

		/// <summary>
		/// A step that fits any open form of type T and clicks its button with the given name.
		/// </summary>
		static Step Click<T>(string button) where T : Form {
			return On<T>(form => Click(form, button));
		}
	}
}
