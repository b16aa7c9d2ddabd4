using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Screens;
using SyroFen.CytaVik.UI.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI
{
	/// <summary>
	/// The till: category and product tiles, the bill (of a direct sale or of the selected table),
	/// payment, the screens, Administration and the devices.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// The bill on screen, read by the HTTP server's customer display. A new array after every
		/// change, so the server's thread never walks a list that is being changed.
		/// </summary>
		public static IEnumerable<SimpleOrderItem> Items { get; private set; } = new SimpleOrderItem[0];

		public User LoggedUser { get; private set; }

		private readonly CalculatorNumber calculator = new CalculatorNumber();
		private readonly TilesControl categoryTiles;
		private readonly WeightingScaleService weightingScaleService = new WeightingScaleService();
		private readonly RFIDReaderService rfidReaderService;
		private List<SimpleOrderItem> items = new List<SimpleOrderItem>();
		/// <summary>
		/// The selected table's open order as loaded, unpaid quantities only. What the bill holds
		/// beyond it (or less) is sent to the table by SendOrder.
		/// </summary>
		private List<SimpleOrderItem> orderedItems = new List<SimpleOrderItem>();
		private Table table;
		/// <summary>
		/// The wine dispenser's card whose own order the bill shows, read on the RFID reader.
		/// </summary>
		private CrsTerminalCard card;
		private int orderId;
		/// <summary>
		/// The categories opened from the top level down: their tiles stay selected before the
		/// last one's subcategories, and the last one's products show.
		/// </summary>
		private readonly List<Category> path = new List<Category>();
		private string search = "";
		private Receipt lastReceipt;
		private BaseScreen screen;
		private CashScreen cashScreen;
		private OrdersScreen ordersScreen;
		private ReceiptScreen receiptScreen;
		private PlazaroScreen plazaroScreen;

		public MainForm()
		{
			InitializeComponent();

			categoryTiles = new TilesControl(pnlCategories) { AutoHeight = true };
			categoryTiles.TileClicked += categoryTiles_TileClicked;
			categoryTiles.Resized += (s, e) => pnlCategories.Height = categoryTiles.Size.Height;
			// TilesControl divides by its column count, so it never gets less than one tile's width.
			pnlCategories.Resize += (s, e) => categoryTiles.Size = new Size(Math.Max(pnlCategories.ClientSize.Width, categoryTiles.TileSize.Width), 0);
			categoryTiles.Size = new Size(Math.Max(pnlCategories.ClientSize.Width, categoryTiles.TileSize.Width), 0);
			lstItems.Resize += (s, e) => lstItems.Columns[0].Width = Math.Max(lstItems.ClientSize.Width - lstItems.Columns[1].Width - 4, 50);

			btnOrder.Visible = Program.Config.Orders;
			CashDrawerButton.Visible = PrinterService.CashDrawer;
			btnPlazaro.Visible = Program.Modules.Plazaro.Enabled;

			// The till starts on the default category group.
			path.AddRange(Database.GetCategories().Where(x => x.Default));
			ReloadCategories();
			ReloadTables(true);

			weightingScaleService.ValueChanged += (s, e) => Post(() =>
			{
				// The scale reports grams; the weighed item takes kilograms.
				calculator.Reset();
				if (e.Value > 0)
				{
					calculator.Value = e.Value / 1000m;
					// Shown to the gram: 0,250 kg.
					calculator.ValueDecimals = 4;
					calculator.Unit = "kg";
				}
				UpdateCalculator();
			});

			if (Database.GetConfigValue("rfidReader") == "1")
			{
				int.TryParse(Database.GetConfigValue("rfidReaderPort"), out int port);
				rfidReaderService = new RFIDReaderService { Port = port };
				rfidReaderService.Connect();
			}

			Program.Modules.Plazaro.OrdersReloadRequested += Plazaro_OrdersReloadRequested;
			Program.Modules.Plazaro.TablesReloadRequested += Plazaro_TablesReloadRequested;

			printTimer.Start();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Started once the window can take the scale's first report: it reports only changes.
			RestartWeightingScaleService();
			if (rfidReaderService?.IsConnected == true) new Thread(ReadCards) { IsBackground = true }.Start();

			if (Program.Config.RequireLogin && !Login())
			{
				Close();
				return;
			}

			if (Program.Config.FirstRun)
			{
				var guide = new GuidePanel { Dock = DockStyle.Fill };
				guide.Finished += (s, _e) =>
				{
					Database.UpdateConfig("firstRun", false);
					Controls.Remove(guide);
					ReloadCategories();
					// The demo data turns the Tables module on.
					ReloadTables(true);
				};
				Controls.Add(guide);
				guide.BringToFront();
			}

			AddInstalledPrinters();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			StopAllTimers();
			Program.Modules.Plazaro.OrdersReloadRequested -= Plazaro_OrdersReloadRequested;
			Program.Modules.Plazaro.TablesReloadRequested -= Plazaro_TablesReloadRequested;
			weightingScaleService.Stop();
			rfidReaderService?.Disconnect();
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Number keys, the decimal point, '*' (quantity × price), Backspace and Esc go to the
		/// calculator, letters search products. Enter adds the product with the typed number or bar
		/// code, or an item at the typed price.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// While the first-run guide shows, keys go to its API key box.
			if (screen != null || e.Handled || Program.Config.FirstRun) return;

			char c = e.KeyChar;
			if (char.IsDigit(c)) calculator.AddNumber(c - '0');
			else if (c == ',' || c == '.') calculator.AddDecimalPoint();
			else if (c == '*') calculator.SwitchToQuantity();
			else if (c == '\b') calculator.RemoveNumber();
			else if (c == (char)Keys.Escape) calculator.Reset();
			else if (c == '\r') AddTypedItem();
			else if (char.IsLetter(c) || c == ' ') calculator.AddChar(c);
			else return;

			e.Handled = true;
			UpdateCalculator();
		}

		/// <summary>
		/// Enter after a typed or scanned code adds its item, whatever control has the focus, and
		/// does not click a focused button.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData != Keys.Enter || screen != null || Program.Config.FirstRun || calculator.LastChange == DateTime.MinValue)
				return base.ProcessDialogKey(keyData);

			AddTypedItem();
			UpdateCalculator();
			return true;
		}

		#region Public members used by Administration

		public void ReloadCategories()
		{
			var tiles = new List<Tile>();
			var children = Database.GetCategories();
			int depth = 0;
			// Each opened category that still exists keeps its tile; the rest of the path closes.
			for (int index; depth < path.Count && (index = children.IndexOf(path[depth])) >= 0; depth++)
			{
				path[depth] = children[index];
				tiles.Add(new Tile(path[depth], categoryTile_Paint) { Selected = true });
				children = Database.GetCategories(path[depth].Id);
			}
			path.RemoveRange(depth, path.Count - depth);
			tiles.AddRange(children.Select(x => new Tile(x, categoryTile_Paint)));
			categoryTiles.Tiles = tiles;
			categoryTiles.Invalidate();
			ReloadProducts();
		}

		public void ReloadProducts()
		{
			productsPanel.Products = Database.GetSimpleProducts(path.LastOrDefault()?.Id ?? 0, search);
			productsPanel.UnderlineProducts = search.Length == 0 ? Database.GetHotProducts() : null;
		}

		/// <summary>
		/// Lists the tables as accounts beside a direct sale when the Tables or Plazaro module is on.
		/// With reloadOrder the selected table's order is read again too.
		/// </summary>
		public void ReloadTables(bool reloadOrder)
		{
			tableAccountsPanel.Clear();
			bool enabled = Program.Modules.Tables.Enabled || Program.Modules.Plazaro.Enabled;
			tableAccountsPanel.Visible = enabled;
			var tables = enabled ? TableRepository.GetAll() : new List<Table>();
			if (table != null && !tables.Any(x => x.Id == table.Id))
			{
				table = null;
				reloadOrder = true;
			}

			tableAccountsPanel.Controls.Add(new TableAccountButton("Prodej"));
			foreach (var t in tables)
				tableAccountsPanel.Controls.Add(new TableAccountButton(t.Name) { Tag = t });
			foreach (TableAccountButton button in tableAccountsPanel.Controls)
			{
				button.Selected = (button.Tag as Table)?.Id == table?.Id;
				if (button.Selected) tableAccountsPanel.SelectedButton = button;
			}

			if (reloadOrder && (table != null || orderId != 0)) LoadOrder();
		}

		public void RestartWeightingScaleService()
		{
			weightingScaleService.Stop();
			weightingScaleService.WeightingScaleName = Program.Config.WeightingScale;
			weightingScaleService.PortName = Program.Config.WeightingScalePortName;
			weightingScaleService.BaudRate = Program.Config.WeightingScaleBaudRate;
			if (!string.IsNullOrEmpty(Program.Config.WeightingScale)) weightingScaleService.Start();
		}

		public void StopAllTimers()
		{
			printTimer.Stop();
		}

		#endregion

		#region Bill

		internal void AddProduct(SimpleProduct product)
		{
			var item = SimpleOrderItem.From(product);
			if (calculator.IsWeightingScaleValue)
			{
				if (!item.IsPieceUnit) item.Quantity = product.Unit == "g" ? calculator.Value * 1000 : calculator.Value;
			}
			else
			{
				if (calculator.Value > 0) item.Quantity = calculator.Value;
				if (calculator.SwitchedToPrice && calculator.Price > 0) item.Price = calculator.Price;
			}
			calculator.Reset();
			AddItem(item);
			UpdateCalculator();
		}

		private void AddTypedItem()
		{
			long number = calculator.Number;
			var product = number == 0 ? null : (number <= int.MaxValue ? Database.GetSimpleProductByNumber((int)number) : null) ?? Database.GetSimpleProductByBarCode(number.ToString());
			if (product != null)
			{
				var item = SimpleOrderItem.From(product);
				if (calculator.SwitchedToPrice) item.Quantity = calculator.Value;
				AddItem(item);
			}
			else if (calculator.SwitchedToPrice && calculator.Price > 0)
			{
				AddItem(new SimpleOrderItem { Name = "", Price = calculator.Price, Quantity = calculator.Value > 0 ? calculator.Value : 1, Tax = Database.GetDefaultCategoryTax(), Unit = "" });
			}
			calculator.Reset();
		}

		private void AddItem(SimpleOrderItem item)
		{
			int index = items.FindIndex(x => x.Equals(item, true));
			if (index < 0)
			{
				items.Add(item);
				index = items.Count - 1;
			}
			else items[index].Quantity += item.Quantity;

			RefreshItems();
			lstItems.Invalidate(index, 1);
		}

		/// <summary>
		/// Takes one piece (or a whole weighed line) off the bill and records the cancellation.
		/// </summary>
		internal void Storno(int index)
		{
			var item = items[index];
			decimal quantity = item.IsPieceUnit && item.Quantity > 1 ? 1 : item.Quantity;
			item.Quantity -= quantity;
			Database.InsertCancellation(item.ProductId, item.Name, item.Price, quantity, item.Quantity, item.Unit, LoggedUser?.ID);
			if (item.Quantity <= 0) items.RemoveAt(index);

			RefreshItems();
			if (index < items.Count) lstItems.Invalidate(index, -1);
		}

		private void RefreshItems()
		{
			Items = items.ToArray();

			lstItems.BeginUpdate();
			lstItems.Items.Clear();
			foreach (var item in items)
				lstItems.Items.Add(new ListViewItem(new[] { item.Name, (item.Quantity * item.Price).ToString("C", Program.Config.Locale) }) { Tag = item });
			lstItems.EndUpdate();

			lblTotal.Text = items.Sum(x => x.Quantity * x.Price).ToString("C", Program.Config.Locale);
		}

		private void UpdateCalculator()
		{
			lblCalculator.Text = calculator.LastChange != DateTime.MinValue || calculator.Search.Length > 0 ? calculator.ToString() : "";
			if (calculator.Search != search)
			{
				search = calculator.Search;
				ReloadProducts();
			}
		}

		private static List<SimpleOrderItem> Copy(List<SimpleOrderItem> list)
		{
			return list.Select(x => new SimpleOrderItem(x)).ToList();
		}

		#endregion

		#region Tables and orders

		/// <summary>
		/// The bill is an order's: the selected table's or the read card's.
		/// </summary>
		private bool OnAccount => table != null || card != null;

		private void SelectTable(Table newTable, CrsTerminalCard newCard = null)
		{
			// Items picked before a table is chosen go to that table.
			var carried = OnAccount ? new List<SimpleOrderItem>() : items;
			if (OnAccount && !SendOrder()) return;

			table = newTable;
			card = newCard;
			LoadOrder();
			foreach (var item in carried) AddItem(item);
		}

		private void LoadOrder()
		{
			orderId = table != null ? Database.GetTableLastOrderId(table.Id) : card?.Order.Id ?? 0;
			var order = orderId == 0 ? null : Database.GetOrder(orderId);
			// A card's order paid in full leaves the card, so that the dispenser's next dose starts a new one.
			if (card != null && order?.Closed != false)
			{
				CrsTerminalCardRepository.ClearOrder(card.Id);
				card = null;
				orderId = 0;
				order = null;
			}
			orderedItems = order == null ? new List<SimpleOrderItem>() :
				order.Items.Where(x => x.UnpaidQuantity > 0).Select(x => new SimpleOrderItem(x) { Quantity = x.UnpaidQuantity }).ToList();
			items = Copy(orderedItems);
			RefreshItems();
		}

		private List<SimpleOrderItem> GetChanges()
		{
			var changes = Copy(items);
			changes.Diff(orderedItems);
			return changes;
		}

		/// <summary>
		/// Writes the bill's changes to the table's order: added lines, and removed ones as negative
		/// quantities. With Config.Orders they are queued for the order and kitchen printers.
		/// </summary>
		private bool SendOrder()
		{
			var changes = GetChanges();
			if (changes.Count == 0) return true;

			if (orderId != 0 ? !Database.AppendOrder(orderId, changes, Program.Config.Orders) : Database.InsertOrder(changes, table, Program.Config.Orders) == 0)
			{
				MessageBox.Show("Objednávku se nepodařilo uložit.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			LoadOrder();
			PrinterService.PrintQueued();
			return true;
		}

		private void Plazaro_OrdersReloadRequested(Modules.Module sender, int[] ids)
		{
			// A table with no order yet may have got one.
			Post(() => { if (table != null && (orderId == 0 || ids.Contains(orderId)) && GetChanges().Count == 0) LoadOrder(); });
		}

		private void Plazaro_TablesReloadRequested(Modules.Module sender)
		{
			Post(() => ReloadTables(GetChanges().Count == 0));
		}

		#endregion

		#region Payment

		/// <summary>
		/// Pays the bill, or the selected table's order once the bill is sent to it, as
		/// PaymentForm.PerformPayment asks (PaymentMethodForm: method, customer, handed-out flag;
		/// currency and change for cash), and prints the stored receipt.
		/// </summary>
		private void Pay()
		{
			Order order = null;
			if (OnAccount)
			{
				if (!SendOrder() || orderId == 0) return;
				order = Database.GetOrder(orderId);
			}
			else if (items.Count == 0) return;

			decimal price = order != null ? order.Items.Sum(x => x.UnpaidQuantity * x.Price) : items.Sum(x => x.Quantity * x.Price);
			if (!PaymentForm.PerformPayment(price, out PaymentMethod paymentMethod, out decimal received, out Currency currency, out Customer customer, out bool read, out string paymentData))
				return;

			// With orders on, a direct sale is stored as an order first, so that the kitchen gets it.
			if (order == null && Program.Config.Orders)
				order = Database.GetOrder(Database.InsertOrder(Copy(items), (Table)null, true));

			int id = order != null ?
				Database.InsertReceipt(order, paymentMethod, received, currency, customer, read, null, paymentData) :
				Database.InsertReceipt(Copy(items), paymentMethod, received, currency, customer, null, read, null, paymentData);
			if (id == 0)
			{
				MessageBox.Show("Účtenku se nepodařilo uložit.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			lastReceipt = Database.GetReceipt(id);
			PrinterService.PrintReceipt(lastReceipt);
			Database.SetReceiptPrinted(id);

			if (OnAccount) LoadOrder();
			else
			{
				items.Clear();
				RefreshItems();
			}
			PrinterService.PrintQueued();
		}

		private void Split()
		{
			if (OnAccount)
			{
				if (!SendOrder() || orderId == 0) return;
				using (var form = new SplitPaymentForm(Database.GetOrder(orderId)))
					form.ShowDialog(this);
				// The parts are paid apart from the order; once every item is paid it is closed, as the HTTP server does.
				var order = Database.GetOrder(orderId);
				if (order != null && order.Items.Count(x => x.Quantity != x.PaidQuantity) == 0) Database.CloseOrder(orderId);
				LoadOrder();
			}
			else if (items.Count > 0)
			{
				using (var form = new SplitPaymentForm(Copy(items)))
				{
					form.ShowDialog(this);
					items = form.Items;
				}
				RefreshItems();
			}
			PrinterService.PrintQueued();
		}

		#endregion

		#region Login, screens, printers

		private bool Login()
		{
			using (var form = new PasswordForm("Pro práci s pokladnou se prosím přihlaste svým heslem."))
				LoggedUser = form.ShowDialog(this) == DialogResult.OK ? form.User : null;

			btnLogout.Visible = LoggedUser != null;
			return LoggedUser != null;
		}

		private void ShowScreen(BaseScreen newScreen)
		{
			if (screen != null) screen.Visible = false;
			if (newScreen.Parent == null)
			{
				newScreen.Dock = DockStyle.Fill;
				Controls.Add(newScreen);
			}
			newScreen.BringToFront();
			newScreen.Visible = true;
			// CashScreen reloads its data on Invalidated.
			newScreen.Invalidate();
			screen = newScreen;
			pnlSale.Visible = false;
			btnBack.Visible = true;
		}

		private void Screen_Close(object sender, EventArgs e)
		{
			((Control)sender).Visible = false;
			screen = null;
			pnlSale.Visible = true;
			btnBack.Visible = false;
		}

		/// <summary>
		/// Offers PrinterSettingsForm for each installed printer that the printer table does not hold
		/// yet, and stores the printers set up there.
		/// </summary>
		private void AddInstalledPrinters()
		{
			var known = Database.GetAllPrinters().Select(x => x.Name).ToList();
			foreach (var name in PrinterService.GetInstalledPrinters().Except(known))
			{
				using (var form = new PrinterSettingsForm(name))
				{
					if (form.ShowDialog(this) != DialogResult.OK) continue;

					var printer = new Printer(name)
					{
						PrintReceipts = form.PrintReceipts,
						PrintOrders = form.PrintTickets,
						PrintInfo = form.PrintInfo,
						CharacterCodeTable = (byte)form.Chartable,
						LineSpacing = (byte)form.LineSpacing
					};
					// Zero and no choice keep the printer's defaults, as in PrinterForm.
					if (form.CharsPerLine != 0) printer.CharsPerLine = form.CharsPerLine;
					if (form.EncodingName.Length > 0) printer.Encoding = Encoding.GetEncoding(form.EncodingName);
					Database.InsertPrinter(printer);
				}
			}

			PrinterService.Printers = Database.GetEnabledPrinters();
			CashDrawerButton.Visible = PrinterService.CashDrawer;
		}

		/// <summary>
		/// Polls the RFID reader while it is connected; a card laid on it opens its account.
		/// </summary>
		private void ReadCards()
		{
			for (string last = null; !IsDisposed && rfidReaderService.IsConnected; Thread.Sleep(200))
			{
				string uid = rfidReaderService.ReadCardNumber();
				if (uid != null && uid != last) Post(() => OpenCard(uid));
				last = uid;
			}
			// A read that fails as the window closes may open the reader's port again.
			rfidReaderService.Disconnect();
		}

		/// <summary>
		/// Opens the account of a wine dispenser's card as the dispenser charges it: the card's
		/// open order, or else the order of the table named like the card's customer.
		/// </summary>
		private void OpenCard(string uid)
		{
			// A card laid while a dialog of the till is open doesn't change the bill under it.
			if (Application.OpenForms.Cast<Form>().Any(x => x.Modal)) return;
			var newCard = CrsTerminalCardRepository.GetByUid(uid);
			var cardTable = newCard?.Customer == null ? null : TableRepository.GetFirstByName(newCard.Customer.Name);
			if (newCard?.Order == null && cardTable == null)
			{
				MessageBox.Show(newCard == null ? "Karta " + uid + " není v evidenci." : "Karta " + uid + " nemá otevřený účet.", "Karta", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			SelectTable(newCard.Order == null ? cardTable : null, newCard.Order == null ? null : newCard);
			ReloadTables(false);
		}

		private void Post(Action action)
		{
			if (IsHandleCreated && !IsDisposed) BeginInvoke(action);
		}

		#endregion

		#region Event handlers

		private void categoryTile_Paint(TilesControl sender, TilePaintEventArgs e)
		{
			TextRenderer.DrawText(e.Graphics, ((Category)e.Tile.Item).Name, Font, e.Rectangle, Color.Black,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}

		/// <summary>
		/// Opens the clicked category: its products show and its subcategories get tiles.
		/// Clicking an opened category closes it and those below it.
		/// </summary>
		private void categoryTiles_TileClicked(TilesControl sender, TileClickedEventArgs e)
		{
			int index = path.IndexOf((Category)e.Tile.Item);
			if (index < 0) path.Add((Category)e.Tile.Item);
			else path.RemoveRange(index, path.Count - index);
			ReloadCategories();
		}

		private void productsPanel_ProductClicked(ProductClickedEventArgs e)
		{
			AddProduct(e.Product);
		}

		/// <summary>
		/// A left click on the left half of a line adds a piece; any other click takes one off.
		/// </summary>
		private void lstItems_MouseUp(object sender, MouseEventArgs e)
		{
			var listItem = lstItems.HitTest(e.Location).Item;
			if (listItem == null || (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)) return;

			var item = (SimpleOrderItem)listItem.Tag;
			if (e.Button == MouseButtons.Left && e.X < lstItems.Width / 2)
			{
				if (item.IsPieceUnit) AddItem(new SimpleOrderItem(item) { Quantity = 1 });
			}
			else Storno(listItem.Index);
		}

		private void tableAccountsPanel_ButtonClicked(object sender, EventArgs e)
		{
			var selected = tableAccountsPanel.SelectedButton?.Tag as Table;
			if (selected?.Id != table?.Id || card != null) SelectTable(selected);
		}

		private void btnOrder_Click(object sender, EventArgs e)
		{
			if (OnAccount) SendOrder();
			else if (items.Count > 0 && Database.InsertOrder(Copy(items), (Table)null, true) != 0)
			{
				items.Clear();
				RefreshItems();
				PrinterService.PrintQueued();
			}
		}

		private void btnPay_Click(object sender, EventArgs e)
		{
			Pay();
		}

		private void btnSplit_Click(object sender, EventArgs e)
		{
			Split();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			screen?.OnClose();
		}

		private void btnCash_Click(object sender, EventArgs e)
		{
			if (LoggedUser != null && !LoggedUser.Admin && !LoggedUser.ViewCashRegister)
			{
				MessageBox.Show("Nemáte oprávnění k zobrazení kasy.", "Nedostatečné oprávnění", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ShowScreen(cashScreen ?? (cashScreen = new CashScreen(Screen_Close)));
		}

		private void btnOrders_Click(object sender, EventArgs e)
		{
			ShowScreen(ordersScreen ?? (ordersScreen = new OrdersScreen(Screen_Close)));
		}

		private void btnReceipts_Click(object sender, EventArgs e)
		{
			if (receiptScreen == null) receiptScreen = new ReceiptScreen(Screen_Close);
			// The last receipt as stored, with a storno made since; after a restart, the last stored one.
			lastReceipt = Database.GetReceipt(lastReceipt?.Id ?? Database.GetLastReceipt()?.Id ?? 0);
			receiptScreen.Receipt = lastReceipt;
			ShowScreen(receiptScreen);
		}

		private void btnPlazaro_Click(object sender, EventArgs e)
		{
			if (plazaroScreen == null)
			{
				string subdomain = Program.Modules.Plazaro.GetSubdomain();
				if (subdomain == null)
				{
					MessageBox.Show("Nepodařilo se spojit se systémem Plazaro.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				plazaroScreen = new PlazaroScreen(Screen_Close, "https://" + subdomain + ".plazaro.com");
			}
			ShowScreen(plazaroScreen);
		}

		private void btnAdministration_Click(object sender, EventArgs e)
		{
			var user = LoggedUser ?? User.Login(User.ViewPermission.Statements);
			if (user == null) return;

			using (var form = new AdministrationForm(user, weightingScaleService, this))
				form.ShowDialog(this);
		}

		private void CashDrawerButton_Click(object sender, EventArgs e)
		{
			PrinterService.OpenCashDrawers();
		}

		private void btnLogout_Click(object sender, EventArgs e)
		{
			LoggedUser = null;
			if (!Login()) Close();
		}

		private void printTimer_Tick(object sender, EventArgs e)
		{
			PrinterService.PrintQueued();
		}

		#endregion
	}
}
