namespace SyroFen.CytaVik.UI
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FlowLayoutPanel pnlMenu;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnBack;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnCash;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnOrders;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnReceipts;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnPlazaro;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnAdministration;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnLogout;
		public SyroFen.CytaVik.UI.Controls.FlatButton CashDrawerButton;
		private System.Windows.Forms.Panel pnlSale;
		private SyroFen.CytaVik.UI.Controls.DoubleBufferedPanel pnlCategories;
		private SyroFen.CytaVik.UI.Controls.ProductsPanel productsPanel;
		private System.Windows.Forms.Panel pnlBill;
		private SyroFen.CytaVik.UI.Controls.TableAccountsPanel tableAccountsPanel;
		private SyroFen.CytaVik.UI.Controls.OrdersListView lstItems;
		private System.Windows.Forms.Label lblCalculator;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.TableLayoutPanel pnlBillButtons;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnOrder;
		private SyroFen.CytaVik.UI.Controls.FlatButton btnSplit;
		private SyroFen.CytaVik.UI.Controls.SuccessButton btnPay;
		private System.Windows.Forms.Timer printTimer;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private SyroFen.CytaVik.UI.Controls.FlatButton MenuButton(string name, string text)
		{
			return new SyroFen.CytaVik.UI.Controls.FlatButton
			{
				AutoSize = true,
				BackColor = Colors.ButtonDefaultBackColor,
				ForeColor = System.Drawing.Color.White,
				Margin = new System.Windows.Forms.Padding(0, 0, 6, 0),
				MinimumSize = new System.Drawing.Size(100, 40),
				Name = name,
				Text = text
			};
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMenu = new System.Windows.Forms.FlowLayoutPanel();
			this.btnBack = MenuButton("btnBack", "Zpět");
			this.btnCash = MenuButton("btnCash", "Kasa");
			this.btnOrders = MenuButton("btnOrders", "Objednávky");
			this.btnReceipts = MenuButton("btnReceipts", "Účtenky");
			this.btnPlazaro = MenuButton("btnPlazaro", "Plazaro");
			this.btnAdministration = MenuButton("btnAdministration", "Administrace");
			this.CashDrawerButton = MenuButton("CashDrawerButton", "Otevřít zásuvku");
			this.btnLogout = MenuButton("btnLogout", "Odhlásit");
			this.pnlSale = new System.Windows.Forms.Panel();
			this.pnlCategories = new SyroFen.CytaVik.UI.Controls.DoubleBufferedPanel();
			this.productsPanel = new SyroFen.CytaVik.UI.Controls.ProductsPanel();
			this.pnlBill = new System.Windows.Forms.Panel();
			this.tableAccountsPanel = new SyroFen.CytaVik.UI.Controls.TableAccountsPanel();
			this.lstItems = new SyroFen.CytaVik.UI.Controls.OrdersListView();
			this.lblCalculator = new System.Windows.Forms.Label();
			this.lblTotal = new System.Windows.Forms.Label();
			this.pnlBillButtons = new System.Windows.Forms.TableLayoutPanel();
			this.btnOrder = MenuButton("btnOrder", "Objednat");
			this.btnSplit = MenuButton("btnSplit", "Rozdělit");
			this.btnPay = new SyroFen.CytaVik.UI.Controls.SuccessButton();
			this.printTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// pnlMenu
			// 
			this.pnlMenu.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnBack, this.btnCash, this.btnOrders, this.btnReceipts, this.btnPlazaro, this.btnAdministration, this.CashDrawerButton, this.btnLogout });
			this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMenu.Height = 52;
			this.pnlMenu.Padding = new System.Windows.Forms.Padding(6);
			this.btnBack.Visible = false;
			this.btnLogout.Visible = false;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnCash.Click += new System.EventHandler(this.btnCash_Click);
			this.btnOrders.Click += new System.EventHandler(this.btnOrders_Click);
			this.btnReceipts.Click += new System.EventHandler(this.btnReceipts_Click);
			this.btnPlazaro.Click += new System.EventHandler(this.btnPlazaro_Click);
			this.btnAdministration.Click += new System.EventHandler(this.btnAdministration_Click);
			this.CashDrawerButton.Click += new System.EventHandler(this.CashDrawerButton_Click);
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			// 
			// pnlSale
			// 
			this.pnlSale.Controls.Add(this.productsPanel);
			this.pnlSale.Controls.Add(this.pnlCategories);
			this.pnlSale.Controls.Add(this.pnlBill);
			this.pnlSale.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// pnlCategories
			// 
			this.pnlCategories.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCategories.Height = 81;
			// 
			// productsPanel
			// 
			this.productsPanel.AutoScroll = true;
			this.productsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.productsPanel.ProductClicked += new SyroFen.CytaVik.UI.Controls.ProductsPanel.ProductClickedEventHandler(this.productsPanel_ProductClicked);
			// 
			// pnlBill
			// 
			this.pnlBill.BackColor = Colors.PanelBackColor;
			this.pnlBill.Controls.Add(this.lstItems);
			this.pnlBill.Controls.Add(this.tableAccountsPanel);
			this.pnlBill.Controls.Add(this.lblCalculator);
			this.pnlBill.Controls.Add(this.lblTotal);
			this.pnlBill.Controls.Add(this.pnlBillButtons);
			this.pnlBill.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBill.Width = 380;
			// 
			// tableAccountsPanel
			// 
			this.tableAccountsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableAccountsPanel.AutoSize = true;
			this.tableAccountsPanel.MinimumSize = new System.Drawing.Size(0, 43);
			this.tableAccountsPanel.Name = "tableAccountsPanel";
			this.tableAccountsPanel.Visible = false;
			this.tableAccountsPanel.ButtonClicked += new System.EventHandler(this.tableAccountsPanel_ButtonClicked);
			// 
			// lstItems
			// 
			this.lstItems.BackColor = Colors.PanelBackColor;
			this.lstItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { new System.Windows.Forms.ColumnHeader { Width = 270 }, new System.Windows.Forms.ColumnHeader { Width = 105 } });
			this.lstItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstItems.Font = new System.Drawing.Font("Segoe UI", 11F);
			this.lstItems.FullRowSelect = true;
			this.lstItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstItems.SmallImageList = new System.Windows.Forms.ImageList { ImageSize = new System.Drawing.Size(1, 44) };
			this.lstItems.View = System.Windows.Forms.View.Details;
			this.lstItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstItems_MouseUp);
			// 
			// lblCalculator
			// 
			this.lblCalculator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblCalculator.Font = new System.Drawing.Font("Segoe UI", 14F);
			this.lblCalculator.ForeColor = Colors.TitleColor;
			this.lblCalculator.Height = 34;
			this.lblCalculator.Name = "lblCalculator";
			this.lblCalculator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTotal
			// 
			this.lblTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 20F);
			this.lblTotal.ForeColor = System.Drawing.Color.White;
			this.lblTotal.Height = 44;
			this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnlBillButtons
			// 
			this.pnlBillButtons.ColumnCount = 3;
			this.pnlBillButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.pnlBillButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.pnlBillButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlBillButtons.Controls.Add(this.btnOrder, 0, 0);
			this.pnlBillButtons.Controls.Add(this.btnSplit, 1, 0);
			this.pnlBillButtons.Controls.Add(this.btnPay, 2, 0);
			this.pnlBillButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBillButtons.Height = 64;
			this.btnOrder.Dock = this.btnSplit.Dock = this.btnPay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
			this.btnPay.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
			this.btnPay.Name = "btnPay";
			this.btnPay.Text = "Zaplatit";
			this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
			// 
			// printTimer
			// 
			this.printTimer.Interval = 2000;
			this.printTimer.Tick += new System.EventHandler(this.printTimer_Tick);
			// 
			// MainForm
			// 
			this.BackColor = Colors.AppBackColor;
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.Controls.Add(this.pnlSale);
			this.Controls.Add(this.pnlMenu);
			this.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CytaVik";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
	}
}
