/*
 * Builds the administration window and sets up its lists, keyboard shortcuts and first layout. The
 * constructor hooks the weighting-scale service's autodetect event and gives each list its own
 * column sorter. It also sets search placeholders, reshapes the product and stock price columns
 * when the company is a VAT payer, and hides product-editing buttons for users limited to prices.
 * It then calls LoadMenu(false). ProcessCmdKey reads the Tag of the selected sidebar button as a
 * TabType and sends Insert, Ctrl+Plus or Ctrl+F to that tab's add button or search box. On Shown
 * the window takes five sixths of its screen's working area, centres itself and selects the first
 * category.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Settings.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
	public partial class AdministrationForm : Form
	{
		private bool doubleClick;
		private bool disableChecking;
		private MainForm parent;
		private WeightingScaleService weightingScaleService;
		private System.Windows.Forms.Keys pressedKey;
		private System.ComponentModel.IContainer components;
		private SyroFen.CytaVik.UI.Controls.TablessControl pnlContent;
		private System.Windows.Forms.TabPage tabPrinters;
		private System.Windows.Forms.TabPage tabCompany;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstPrinters;
		private System.Windows.Forms.ColumnHeader clmPrinterName;
		private System.Windows.Forms.ColumnHeader clmPrinterStatus;
		private System.Windows.Forms.ColumnHeader clmPrinterPrintReceipts;
		private System.Windows.Forms.ColumnHeader clmPrinterPrintInfo;
		private System.Windows.Forms.FlowLayoutPanel pnlPrintersBottom;
		private System.Windows.Forms.Button btnAddPrinter;
		private System.Windows.Forms.Button btnTestPrinter;
		private System.Windows.Forms.Button btnEditPrinter;
		private System.Windows.Forms.Button btnDeletePrinter;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.TextBox txtCompanyName;
		private System.Windows.Forms.TextBox txtCompanyDIC;
		private System.Windows.Forms.Label lblCompanyDIC;
		private System.Windows.Forms.Label lblContactEmail;
		private System.Windows.Forms.TextBox txtContactEmail;
		private System.Windows.Forms.Label lblCompanyIC;
		private System.Windows.Forms.TextBox txtCompanyIC;
		private System.Windows.Forms.Label lblCompanyZIP;
		private System.Windows.Forms.TextBox txtContactPhone;
		private System.Windows.Forms.Label lblContactPhone;
		private System.Windows.Forms.TextBox txtCompanyZIP;
		private System.Windows.Forms.Label lblCompanyAddress;
		private System.Windows.Forms.TextBox txtCompanyAddress;
		private System.Windows.Forms.Label lblCompanyCity;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtCompanyCity;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnSaveCompany;
		private System.Windows.Forms.TabPage tabUsers;
		private System.Windows.Forms.TabPage tabCategory;
		private System.Windows.Forms.Label lblCategoryTitle;
		private System.Windows.Forms.FlowLayoutPanel pnlUsersBottom;
		private System.Windows.Forms.Button btnAddUser;
		private System.Windows.Forms.Button btnEditUser;
		private System.Windows.Forms.Button btnDeleteUser;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstUsers;
		private System.Windows.Forms.ColumnHeader clmUserUsername;
		private System.Windows.Forms.ColumnHeader clmUserRights;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblCompanyTitle;
		private System.Windows.Forms.Label lblCompanySaved;
		private System.Windows.Forms.ColumnHeader clmUserViewStatistics;
		private System.Windows.Forms.ColumnHeader clmUserViewStatements;
		private System.Windows.Forms.Label lblCategoryType;
		private System.Windows.Forms.TextBox txtProductSearch;
		private System.Windows.Forms.Button btnSearchProduct;
		private System.Windows.Forms.Button btnEditProduct;
		private System.Windows.Forms.Button btnDeleteProduct;
		private System.Windows.Forms.Button btnAddProduct;
		private System.Windows.Forms.TabPage tabStock;
		private System.Windows.Forms.FlowLayoutPanel pnlStockBottom;
		private System.Windows.Forms.Button btnAddStockItem;
		private System.Windows.Forms.Button btnEditStockItem;
		private System.Windows.Forms.Button btnDeleteStockItem;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstStock;
		private System.Windows.Forms.ColumnHeader clmStockItemName;
		private System.Windows.Forms.ColumnHeader clmStockItemCategory;
		private System.Windows.Forms.ColumnHeader clmStockItemQuantity;
		private System.Windows.Forms.ColumnHeader clmStockItemUnit;
		private System.Windows.Forms.ColumnHeader clmStockItemAlarm;
		private System.Windows.Forms.ColumnHeader clmStockItemLastUpdate;
		private System.Windows.Forms.ComboBox cmbStockCategoryFilter;
		private System.Windows.Forms.Button btnStockSearch;
		private System.Windows.Forms.TextBox txtStockSearch;
		private System.Windows.Forms.Label lblStockTitle;
		private System.Windows.Forms.PictureBox picStock;
		private System.Windows.Forms.PictureBox picUsers;
		private System.Windows.Forms.Label lblUsersTitle;
		private System.Windows.Forms.PictureBox picPrinters;
		private System.Windows.Forms.Label lblPrintersTitle;
		private System.Windows.Forms.PictureBox picCompany;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkPrintLogo;
		private System.Windows.Forms.Label lblPrinterSettingsSaved;
		private System.Windows.Forms.Button btnSavePrinterSettings;
		private System.Windows.Forms.FlowLayoutPanel pnlCategoryBottom;
		private System.Windows.Forms.CheckBox chkAllProducts;
		private System.Windows.Forms.Button btnPrintReceiptTest;
		private System.Windows.Forms.Label lblReceiptText;
		private System.Windows.Forms.TextBox txtReceiptText;
		private System.Windows.Forms.Button btnResetStock;
		private System.Windows.Forms.ColumnHeader clmUserViewStock;
		private System.Windows.Forms.Button btnUploadLogo;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.TabPage tabWeightingScale;
		private System.Windows.Forms.ComboBox cmbWeightingScaleBaudRate;
		private System.Windows.Forms.ComboBox cmbWeightingScalePortName;
		private System.Windows.Forms.ComboBox cmbWeightingScale;
		private System.Windows.Forms.Label lblWeightingScaleSaved;
		private System.Windows.Forms.Button btnSaveWeightingScale;
		private System.Windows.Forms.Button btnAutodetectWeightingScaleCommunication;
		private System.Windows.Forms.ColumnHeader clmUserViewCashRegister;
		private System.Windows.Forms.Button btnDeleteAllCategoriesAndProducts;
		private System.Windows.Forms.TabPage tabCustomers;
		private System.Windows.Forms.PictureBox picCustomerGroups;
		private System.Windows.Forms.Label lblCustomesTitle;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstCustomers;
		private System.Windows.Forms.ColumnHeader clmCustomerName;
		private System.Windows.Forms.FlowLayoutPanel pnlCustomer;
		private System.Windows.Forms.Button btnAddCustomer;
		private System.Windows.Forms.Button btnEditCustomer;
		private System.Windows.Forms.Button btnDeleteCustomer;
		private System.Windows.Forms.ColumnHeader clmCustomerAddress;
		private System.Windows.Forms.ColumnHeader clmCustomerIC;
		private System.Windows.Forms.ColumnHeader clmCustomerDIC;
		private System.Windows.Forms.ColumnHeader clmCustomerDiscount;
		private System.Windows.Forms.Label lblNameHint;
		private System.Windows.Forms.Label lblCompanyRecord;
		private System.Windows.Forms.TextBox txtCompanyRecord;
		private System.Windows.Forms.CheckBox chkIsVatPayer;
		private System.Windows.Forms.TabPage tabStockMovements;
		private System.Windows.Forms.Button btnStockMovementsSearch;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstStockMovements;
		private System.Windows.Forms.ColumnHeader clmStockMovementsItem;
		private System.Windows.Forms.ColumnHeader clmStockMovementsReceipt;
		private System.Windows.Forms.DateTimePicker dtpStockMovementsFrom;
		private System.Windows.Forms.CheckBox chkStockMovementsIncludeOrders;
		private System.Windows.Forms.ComboBox cmbStockMovementsDirection;
		private System.Windows.Forms.DateTimePicker dtpStockMovementsTo;
		private System.Windows.Forms.Button btnStockMovementsExport;
		private System.Windows.Forms.Button btnStock;
		private System.Windows.Forms.CheckBox chkPrintTaxDate;
		private System.Windows.Forms.CheckBox chkPrintTicketLogo;
		private System.Windows.Forms.TabPage tabMapEditor;
		private SyroFen.CytaVik.UI.Settings.Controls.MapEditor mapEditor;
		private System.Windows.Forms.TabPage tabTables;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstTables;
		private System.Windows.Forms.FlowLayoutPanel pnlTable;
		private System.Windows.Forms.Button btnAddTable;
		private System.Windows.Forms.Button btnEditTable;
		private System.Windows.Forms.Button btnDeleteTable;
		private System.Windows.Forms.TabPage tabStockSuppliers;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstStockSuppliers;
		private System.Windows.Forms.FlowLayoutPanel pnlStockSupplier;
		private System.Windows.Forms.Button btnAddStockSupplier;
		private System.Windows.Forms.Button btnEditStockSupplier;
		private System.Windows.Forms.Button btnDeleteStockSupplier;
		private System.Windows.Forms.CheckBox chkRequireLogin;
		private System.Windows.Forms.Label lblUserSettingsSaved;
		private System.Windows.Forms.Button btnSaveUserSettings;
		private System.Windows.Forms.TabPage tabCrsTerminal;
		private SyroFen.CytaVik.UI.Settings.Controls.ListView lstCrsTerminalPositions;
		private System.Windows.Forms.FlowLayoutPanel pnlCrsTerminal;
		private System.Windows.Forms.Button btnEditCrsTerminalPosition;
		private System.Windows.Forms.Button btnExportProducts;
		private System.Windows.Forms.TabPage tabContent;
		public SyroFen.CytaVik.UI.Settings.Controls.ExtendedListView lstProducts;
		public SyroFen.CytaVik.UI.Settings.Controls.AdministrationPanel pnlSidebar;
		private System.Windows.Forms.Button btnPrintStock;
		private System.Windows.Forms.Button btnImportProducts__Norlevan;
		private System.Windows.Forms.Label lblTooManyProducts;
		private System.Windows.Forms.Label lblTooManyStockItems;
		private System.Windows.Forms.Button btnExportProducts__Norlevan;
		private System.Windows.Forms.TextBox txtStockMovementSearch;
		private System.Windows.Forms.Button btnExportStock;
		private System.Windows.Forms.ColumnHeader clmStockItemPrice;
		private System.Windows.Forms.ColumnHeader clmStockItemSellingPrice;

		/// <summary>
		/// Set once by the constructor and private to set, so the permission check there and any
		/// later reads use the same user for the window's lifetime.
		/// </summary>
		public User User { get; private set; }
		/// <summary>
		/// Returns the optional constructor argument, so this is null when the window was created
		/// without a parent.
		/// </summary>
		public MainForm MainForm { get { return parent; } }

		/// <summary>
		/// There is one sorter instance per list, and each is attached as that list's
		/// ListViewItemSorter in the constructor. Whatever sort state a sorter keeps therefore
		/// belongs to one list only.
		/// </summary>
		private ListViewColumnSorter lstCrsTerminalPositionsColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstCustomersColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstPrintersColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstProductsColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstStockColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstStockMovementsColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstStockSuppliersColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstTablesColumnSorter = new ListViewColumnSorter();
		private ListViewColumnSorter lstUsersColumnSorter = new ListViewColumnSorter();

		/// <summary>
		/// InitializeComponent must run first because every step below touches designer-created
		/// controls. weightingScaleService is dereferenced right away, so it must not be null,
		/// while parent may be omitted.
		/// </summary>
		public AdministrationForm(User user, WeightingScaleService weightingScaleService, MainForm parent = null)
		{
			InitializeComponent();

			this.User = user;
			this.parent = parent;
			this.weightingScaleService = weightingScaleService;
			// Removing the handler before adding it leaves at most one copy of this form's handler
			// on the event, because removing a delegate that is not attached does nothing. The
			// subscription also makes the service hold a reference to this form.
			this.weightingScaleService.AutodetectCompleted -= WeightingScaleService_AutodetectCompleted;
			this.weightingScaleService.AutodetectCompleted += WeightingScaleService_AutodetectCompleted;

			// Theme Vista
			NativeMethods.SetWindowTheme(pnlSidebar.Handle, "explorer", null);

			// List view column sorters
			lstCrsTerminalPositions.ListViewItemSorter = lstCrsTerminalPositionsColumnSorter;
			lstCustomers.ListViewItemSorter = lstCustomersColumnSorter;
			lstPrinters.ListViewItemSorter = lstPrintersColumnSorter;
			lstProducts.ListViewItemSorter = lstProductsColumnSorter;
			lstStock.ListViewItemSorter = lstStockColumnSorter;
			lstStockMovements.ListViewItemSorter = lstStockMovementsColumnSorter;
			lstStockSuppliers.ListViewItemSorter = lstStockSuppliersColumnSorter;
			lstTables.ListViewItemSorter = lstTablesColumnSorter;
			lstUsers.ListViewItemSorter = lstUsersColumnSorter;

			// Placeholders
			this.txtProductSearch.SetPlaceholder("Hledat produkt ve všech kategoriích…");
			this.txtStockMovementSearch.SetPlaceholder("Hledat položku…");
			this.txtStockSearch.SetPlaceholder("Hledat položku…");
			// This picks the first entry of the direction filter so the stock-movement search
			// starts with a defined choice. The combo box needs at least one item by now, or
			// setting index 0 throws ArgumentOutOfRangeException.
			this.cmbStockMovementsDirection.SelectedIndex = 0;

			// VAT
			if (Program.Config.CompanyIsVatPayer)
			{
				// Columns are addressed by position, so this block depends on the designer's
				// column order. For products, column 4 is relabelled with or without VAT according
				// to PricesWithoutVat, and a VAT column is inserted at index 5. Every later
				// product column then moves one place right, so any code that reads product
				// columns by index after 4 has to allow for the extra column when
				// CompanyIsVatPayer is set.
				lstProducts.Columns[4].Text = Program.Config.PricesWithoutVat ? "Cena bez DPH" : "Cena s DPH";
				lstProducts.Columns.Insert(5, new VatColumnHeader());
				// For stock, columns 4 and 5 become purchase and selling prices without VAT. A new
				// right-aligned, 100-pixel selling-price-with-VAT column goes in at index 6 and
				// pushes the later stock columns right by one.
				lstStock.Columns[4].Text = "Nák. cena bez DPH";
				lstStock.Columns[5].Text = "Prod. cena bez DPH";
				lstStock.Columns.Insert(6, new ColumnHeader() { Text = "Prod. cena s DPH", TextAlign = HorizontalAlignment.Right, Width = 100 });
			}

			// For users who may edit only prices, the add, delete-all and export buttons are
			// hidden and disabled. Because btnAddProduct is disabled, its PerformClick from the
			// Insert shortcut below does nothing, so the shortcut cannot get round this
			// restriction.
			if (user.EditProducts == User.EditProductsPermission.AllowedOnlyPrices)
			{
				btnAddProduct.Enabled = btnAddProduct.Visible = false;
				btnDeleteAllCategoriesAndProducts.Visible = btnDeleteAllCategoriesAndProducts.Enabled = false;
				btnExportProducts.Visible = btnExportProducts.Enabled = false;
			}

			// Runs last, after the column layout, sorters and permission-based buttons are in
			// place.
			LoadMenu(false);
		}

		/// <summary>
		/// Runs before the focused control sees the key, and returning true consumes it. keyData
		/// must match exactly: plain Insert, or Ctrl with the numeric-keypad Add key. A modified
		/// Insert such as Shift+Insert, or any tab without a case, falls through to the base call
		/// so controls still get the key.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Ctrl + Plus nebo Insert
			if (keyData == Keys.Insert || keyData == (Keys.Add | Keys.Control))
			{
				var tabButton = this.pnlSidebar.SelectedButton;

				// The Tag is unboxed to TabType, so a button whose Tag is null is skipped. A Tag
				// holding any other type would throw InvalidCastException at the cast.
				if (tabButton.Tag != null)
				{
					switch ((TabType)tabButton.Tag)
					{
						// Category and subcategory tabs both show products, so both use the
						// product add button.
						case TabType.Category:
						case TabType.Subcategory:
							btnAddProduct.PerformClick();
							return true;

						case TabType.Customers:
							btnAddCustomer.PerformClick();
							return true;

						case TabType.Printers:
							btnAddPrinter.PerformClick();
							return true;

						case TabType.Stock:
							btnAddStockItem.PerformClick();
							return true;

						case TabType.Users:
							btnAddUser.PerformClick();
							return true;
					}
				}
			}

			// Ctrl + F
			if (keyData == (Keys.F | Keys.Control))
			{
				// Ctrl+F only moves focus to a search box on the product and stock tabs. The key
				// is consumed whether or not Focus succeeds, and on other tabs it passes to the
				// base handler.
				var tabButton = this.pnlSidebar.SelectedButton;

				if (tabButton.Tag != null)
				{
					switch ((TabType)tabButton.Tag)
					{
						case TabType.Category:
						case TabType.Subcategory:
							txtProductSearch.Focus();
							return true;

						case TabType.Stock:
							txtStockSearch.Focus();
							return true;
					}
				}
			}

			// Gives the base form its normal handling, such as menu and accelerator keys, for
			// anything not consumed above.
			return base.ProcessCmdKey(ref msg, keyData);
		}


		private void AdministrationForm_Shown(object sender, EventArgs e)
		{
			// Screen.FromControl picks the screen that holds the largest part of the form.
			// WorkingArea leaves out areas such as the taskbar.
			var wa = Screen.FromControl(this).WorkingArea;

			// Integer division truncates. For example, a 1920x1040 working area at origin 0,0
			// gives a size of 1600x866 and a location of 960-800=160 and 520-433=87. Because this
			// runs on Shown, it replaces whatever size and position the designer or StartPosition
			// set earlier.
			this.Size = new Size(wa.Width * 5 / 6, wa.Height * 5 / 6);
			this.Location = new Point(wa.X + wa.Width / 2 - this.Width / 2, wa.Y + wa.Height / 2 - this.Height / 2);

			// Called only after sizing and centring, so the first category is selected in the
			// final layout.
			SelectFirstCategory();
		}
	}
}
