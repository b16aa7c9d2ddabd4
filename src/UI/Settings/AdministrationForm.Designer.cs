using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI.Settings
{
    public partial class AdministrationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministrationForm));
            System.Windows.Forms.ColumnHeader columnHeaderDescription;
            System.Windows.Forms.ColumnHeader columnHeaderHotKey;
            System.Windows.Forms.ColumnHeader columnHeaderBarcode;
            System.Windows.Forms.ColumnHeader columnHeaderCategory;
            System.Windows.Forms.ColumnHeader columnHeaderPrice;
            System.Windows.Forms.ColumnHeader columnHeaderVisible;
            System.Windows.Forms.Label lblWeightingScaleBaudRateUnit;
            System.Windows.Forms.Label lblWeightingScaleBaudRate;
            System.Windows.Forms.Label lblWeightingScalePortName;
            System.Windows.Forms.Label lblWeightingScaleCommunication;
            System.Windows.Forms.Label lblWeightingScale;
            System.Windows.Forms.Label lblWeightScaleTitle;
            System.Windows.Forms.ColumnHeader columnHeaderGroup;
            System.Windows.Forms.ColumnHeader columnHeaderDateTime;
            System.Windows.Forms.ColumnHeader columnHeaderElement;
            System.Windows.Forms.ColumnHeader columnHeaderQuantity;
            System.Windows.Forms.ColumnHeader columnHeaderDirection;
            System.Windows.Forms.Label lblStockMovementsDirection;
            System.Windows.Forms.Label lblStockMovementsDateTimeTo;
            System.Windows.Forms.Label lblStockMovementsDateTimeFrom;
            System.Windows.Forms.Label lblStockMovementsTitle;
            System.Windows.Forms.Label lblMapEditorTitle;
            System.Windows.Forms.ColumnHeader columnHeaderTableName;
            System.Windows.Forms.ColumnHeader columnHeaderMapsGroup;
            System.Windows.Forms.Label lblTableTitle;
            System.Windows.Forms.ColumnHeader columnHeaderStockSuppliersName;
            System.Windows.Forms.ColumnHeader columnHeaderStockSuppliersAddress;
            System.Windows.Forms.ColumnHeader columnHeaderStockSuppliersContact;
            System.Windows.Forms.ColumnHeader columnHeaderStockSuppliersNote;
            System.Windows.Forms.Label lblStockSuppliersTitle;
            System.Windows.Forms.ColumnHeader clmPosition;
            System.Windows.Forms.ColumnHeader clmPositionProduct;
            System.Windows.Forms.Label lblCrsTerminalTitle;
            System.Windows.Forms.Label lblRequireLoginHint;
            System.Windows.Forms.Label lblUsers;
            System.Windows.Forms.PictureBox picWeightingScale;
            System.Windows.Forms.PictureBox picStockMovements;
            System.Windows.Forms.PictureBox picMapEditor;
            System.Windows.Forms.PictureBox picTables;
            System.Windows.Forms.PictureBox picStockSuppliers;
            this.pnlSidebar = new SyroFen.CytaVik.UI.Settings.Controls.AdministrationPanel();
            this.pnlContent = new SyroFen.CytaVik.UI.Controls.TablessControl();
            this.tabCategory = new System.Windows.Forms.TabPage();
            this.lblTooManyProducts = new System.Windows.Forms.Label();
            this.btnExportProducts = new System.Windows.Forms.Button();
            this.chkAllProducts = new System.Windows.Forms.CheckBox();
            this.pnlCategoryBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddProduct = new System.Windows.Forms.Button();
            this.btnEditProduct = new System.Windows.Forms.Button();
            this.btnDeleteProduct = new System.Windows.Forms.Button();
            this.btnDeleteAllCategoriesAndProducts = new System.Windows.Forms.Button();
            this.btnSearchProduct = new System.Windows.Forms.Button();
            this.txtProductSearch = new System.Windows.Forms.TextBox();
            this.lblCategoryType = new System.Windows.Forms.Label();
            this.lstProducts = new SyroFen.CytaVik.UI.Settings.Controls.ExtendedListView();
            this.lblCategoryTitle = new System.Windows.Forms.Label();
            this.tabCompany = new System.Windows.Forms.TabPage();
            this.chkIsVatPayer = new System.Windows.Forms.CheckBox();
            this.txtCompanyRecord = new System.Windows.Forms.TextBox();
            this.lblCompanyRecord = new System.Windows.Forms.Label();
            this.lblCompanySaved = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCompanyTitle = new System.Windows.Forms.Label();
            this.btnSaveCompany = new System.Windows.Forms.Button();
            this.lblNameHint = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.txtCompanyDIC = new System.Windows.Forms.TextBox();
            this.lblCompanyDIC = new System.Windows.Forms.Label();
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.txtContactEmail = new System.Windows.Forms.TextBox();
            this.lblCompanyIC = new System.Windows.Forms.Label();
            this.txtCompanyIC = new System.Windows.Forms.TextBox();
            this.lblCompanyZIP = new System.Windows.Forms.Label();
            this.txtContactPhone = new System.Windows.Forms.TextBox();
            this.lblContactPhone = new System.Windows.Forms.Label();
            this.txtCompanyZIP = new System.Windows.Forms.TextBox();
            this.lblCompanyAddress = new System.Windows.Forms.Label();
            this.txtCompanyAddress = new System.Windows.Forms.TextBox();
            this.lblCompanyCity = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtCompanyCity = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.picCompany = new System.Windows.Forms.PictureBox();
            this.tabPrinters = new System.Windows.Forms.TabPage();
            this.chkPrintTicketLogo = new System.Windows.Forms.CheckBox();
            this.chkPrintTaxDate = new System.Windows.Forms.CheckBox();
            this.btnUploadLogo = new System.Windows.Forms.Button();
            this.btnPrintReceiptTest = new System.Windows.Forms.Button();
            this.lblReceiptText = new System.Windows.Forms.Label();
            this.txtReceiptText = new System.Windows.Forms.TextBox();
            this.lblPrinterSettingsSaved = new System.Windows.Forms.Label();
            this.btnSavePrinterSettings = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.chkPrintLogo = new System.Windows.Forms.CheckBox();
            this.lblPrintersTitle = new System.Windows.Forms.Label();
            this.pnlPrintersBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddPrinter = new System.Windows.Forms.Button();
            this.btnTestPrinter = new System.Windows.Forms.Button();
            this.btnEditPrinter = new System.Windows.Forms.Button();
            this.btnDeletePrinter = new System.Windows.Forms.Button();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.picPrinters = new System.Windows.Forms.PictureBox();
            this.lstPrinters = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.clmPrinterName = new System.Windows.Forms.ColumnHeader();
            this.clmPrinterStatus = new System.Windows.Forms.ColumnHeader();
            this.clmPrinterPrintReceipts = new System.Windows.Forms.ColumnHeader();
            this.clmPrinterPrintInfo = new System.Windows.Forms.ColumnHeader();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this.lblUserSettingsSaved = new System.Windows.Forms.Label();
            this.btnSaveUserSettings = new System.Windows.Forms.Button();
            this.chkRequireLogin = new System.Windows.Forms.CheckBox();
            this.lblUsersTitle = new System.Windows.Forms.Label();
            this.picUsers = new System.Windows.Forms.PictureBox();
            this.lstUsers = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.clmUserUsername = new System.Windows.Forms.ColumnHeader();
            this.clmUserRights = new System.Windows.Forms.ColumnHeader();
            this.clmUserViewCashRegister = new System.Windows.Forms.ColumnHeader();
            this.clmUserViewStock = new System.Windows.Forms.ColumnHeader();
            this.clmUserViewStatistics = new System.Windows.Forms.ColumnHeader();
            this.clmUserViewStatements = new System.Windows.Forms.ColumnHeader();
            this.pnlUsersBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.tabStock = new System.Windows.Forms.TabPage();
            this.btnExportStock = new System.Windows.Forms.Button();
            this.btnExportProducts__Norlevan = new System.Windows.Forms.Button();
            this.btnImportProducts__Norlevan = new System.Windows.Forms.Button();
            this.lblStockTitle = new System.Windows.Forms.Label();
            this.cmbStockCategoryFilter = new System.Windows.Forms.ComboBox();
            this.btnStockSearch = new System.Windows.Forms.Button();
            this.txtStockSearch = new System.Windows.Forms.TextBox();
            this.pnlStockBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddStockItem = new System.Windows.Forms.Button();
            this.btnEditStockItem = new System.Windows.Forms.Button();
            this.btnDeleteStockItem = new System.Windows.Forms.Button();
            this.btnResetStock = new System.Windows.Forms.Button();
            this.btnStock = new System.Windows.Forms.Button();
            this.btnPrintStock = new System.Windows.Forms.Button();
            this.picStock = new System.Windows.Forms.PictureBox();
            this.lstStock = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.clmStockItemName = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemCategory = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemQuantity = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemUnit = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemPrice = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemSellingPrice = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemAlarm = new System.Windows.Forms.ColumnHeader();
            this.clmStockItemLastUpdate = new System.Windows.Forms.ColumnHeader();
            this.lblTooManyStockItems = new System.Windows.Forms.Label();
            this.tabWeightingScale = new System.Windows.Forms.TabPage();
            this.btnAutodetectWeightingScaleCommunication = new System.Windows.Forms.Button();
            this.lblWeightingScaleSaved = new System.Windows.Forms.Label();
            this.btnSaveWeightingScale = new System.Windows.Forms.Button();
            this.cmbWeightingScaleBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbWeightingScalePortName = new System.Windows.Forms.ComboBox();
            this.cmbWeightingScale = new System.Windows.Forms.ComboBox();
            this.tabCustomers = new System.Windows.Forms.TabPage();
            this.picCustomerGroups = new System.Windows.Forms.PictureBox();
            this.lblCustomesTitle = new System.Windows.Forms.Label();
            this.lstCustomers = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.clmCustomerName = new System.Windows.Forms.ColumnHeader();
            this.clmCustomerAddress = new System.Windows.Forms.ColumnHeader();
            this.clmCustomerIC = new System.Windows.Forms.ColumnHeader();
            this.clmCustomerDIC = new System.Windows.Forms.ColumnHeader();
            this.clmCustomerDiscount = new System.Windows.Forms.ColumnHeader();
            this.pnlCustomer = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddCustomer = new System.Windows.Forms.Button();
            this.btnEditCustomer = new System.Windows.Forms.Button();
            this.btnDeleteCustomer = new System.Windows.Forms.Button();
            this.tabStockMovements = new System.Windows.Forms.TabPage();
            this.txtStockMovementSearch = new System.Windows.Forms.TextBox();
            this.btnStockMovementsExport = new System.Windows.Forms.Button();
            this.chkStockMovementsIncludeOrders = new System.Windows.Forms.CheckBox();
            this.cmbStockMovementsDirection = new System.Windows.Forms.ComboBox();
            this.dtpStockMovementsTo = new System.Windows.Forms.DateTimePicker();
            this.dtpStockMovementsFrom = new System.Windows.Forms.DateTimePicker();
            this.lstStockMovements = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.clmStockMovementsItem = new System.Windows.Forms.ColumnHeader();
            this.clmStockMovementsReceipt = new System.Windows.Forms.ColumnHeader();
            this.btnStockMovementsSearch = new System.Windows.Forms.Button();
            this.tabMapEditor = new System.Windows.Forms.TabPage();
            this.mapEditor = new SyroFen.CytaVik.UI.Settings.Controls.MapEditor();
            this.tabTables = new System.Windows.Forms.TabPage();
            this.lstTables = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.pnlTable = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddTable = new System.Windows.Forms.Button();
            this.btnEditTable = new System.Windows.Forms.Button();
            this.btnDeleteTable = new System.Windows.Forms.Button();
            this.tabStockSuppliers = new System.Windows.Forms.TabPage();
            this.lstStockSuppliers = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.pnlStockSupplier = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddStockSupplier = new System.Windows.Forms.Button();
            this.btnEditStockSupplier = new System.Windows.Forms.Button();
            this.btnDeleteStockSupplier = new System.Windows.Forms.Button();
            this.tabCrsTerminal = new System.Windows.Forms.TabPage();
            this.lstCrsTerminalPositions = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.pnlCrsTerminal = new System.Windows.Forms.FlowLayoutPanel();
            this.btnEditCrsTerminalPosition = new System.Windows.Forms.Button();
            this.tabContent = new System.Windows.Forms.TabPage();
            columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            columnHeaderHotKey = new System.Windows.Forms.ColumnHeader();
            columnHeaderBarcode = new System.Windows.Forms.ColumnHeader();
            columnHeaderCategory = new System.Windows.Forms.ColumnHeader();
            columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
            columnHeaderVisible = new System.Windows.Forms.ColumnHeader();
            lblWeightingScaleBaudRateUnit = new System.Windows.Forms.Label();
            lblWeightingScaleBaudRate = new System.Windows.Forms.Label();
            lblWeightingScalePortName = new System.Windows.Forms.Label();
            lblWeightingScaleCommunication = new System.Windows.Forms.Label();
            lblWeightingScale = new System.Windows.Forms.Label();
            lblWeightScaleTitle = new System.Windows.Forms.Label();
            columnHeaderElement = new System.Windows.Forms.ColumnHeader();
            columnHeaderGroup = new System.Windows.Forms.ColumnHeader();
            columnHeaderDateTime = new System.Windows.Forms.ColumnHeader();
            columnHeaderQuantity = new System.Windows.Forms.ColumnHeader();
            columnHeaderDirection = new System.Windows.Forms.ColumnHeader();
            lblStockMovementsDirection = new System.Windows.Forms.Label();
            lblStockMovementsDateTimeTo = new System.Windows.Forms.Label();
            lblStockMovementsDateTimeFrom = new System.Windows.Forms.Label();
            lblStockMovementsTitle = new System.Windows.Forms.Label();
            lblMapEditorTitle = new System.Windows.Forms.Label();
            columnHeaderTableName = new System.Windows.Forms.ColumnHeader();
            columnHeaderMapsGroup = new System.Windows.Forms.ColumnHeader();
            lblTableTitle = new System.Windows.Forms.Label();
            columnHeaderStockSuppliersName = new System.Windows.Forms.ColumnHeader();
            columnHeaderStockSuppliersAddress = new System.Windows.Forms.ColumnHeader();
            columnHeaderStockSuppliersContact = new System.Windows.Forms.ColumnHeader();
            columnHeaderStockSuppliersNote = new System.Windows.Forms.ColumnHeader();
            lblStockSuppliersTitle = new System.Windows.Forms.Label();
            clmPosition = new System.Windows.Forms.ColumnHeader();
            clmPositionProduct = new System.Windows.Forms.ColumnHeader();
            lblCrsTerminalTitle = new System.Windows.Forms.Label();
            lblRequireLoginHint = new System.Windows.Forms.Label();
            lblUsers = new System.Windows.Forms.Label();
            picWeightingScale = new System.Windows.Forms.PictureBox();
            picStockMovements = new System.Windows.Forms.PictureBox();
            picMapEditor = new System.Windows.Forms.PictureBox();
            picTables = new System.Windows.Forms.PictureBox();
            picStockSuppliers = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(picWeightingScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picStockMovements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picMapEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picTables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picStockSuppliers)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.tabCategory.SuspendLayout();
            this.pnlCategoryBottom.SuspendLayout();
            this.tabCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompany)).BeginInit();
            this.tabPrinters.SuspendLayout();
            this.pnlPrintersBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrinters)).BeginInit();
            this.tabUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUsers)).BeginInit();
            this.pnlUsersBottom.SuspendLayout();
            this.tabStock.SuspendLayout();
            this.pnlStockBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStock)).BeginInit();
            this.tabWeightingScale.SuspendLayout();
            this.tabCustomers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomerGroups)).BeginInit();
            this.pnlCustomer.SuspendLayout();
            this.tabStockMovements.SuspendLayout();
            this.tabMapEditor.SuspendLayout();
            this.tabTables.SuspendLayout();
            this.pnlTable.SuspendLayout();
            this.tabStockSuppliers.SuspendLayout();
            this.pnlStockSupplier.SuspendLayout();
            this.tabCrsTerminal.SuspendLayout();
            this.pnlCrsTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeaderDescription
            // 
            columnHeaderDescription.Tag = "";
            columnHeaderDescription.Text = "Název produktu";
            columnHeaderDescription.Width = 240;
            // 
            // columnHeaderHotKey
            // 
            columnHeaderHotKey.Text = "Rychlá volba";
            columnHeaderHotKey.Width = 78;
            // 
            // columnHeaderBarcode
            // 
            columnHeaderBarcode.Text = "Čárový kód";
            columnHeaderBarcode.Width = 110;
            // 
            // columnHeaderCategory
            // 
            columnHeaderCategory.Text = "Kategorie";
            columnHeaderCategory.Width = 140;
            // 
            // columnHeaderPrice
            // 
            columnHeaderPrice.Tag = "";
            columnHeaderPrice.Text = "Cena";
            columnHeaderPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeaderPrice.Width = 100;
            // 
            // columnHeaderVisible
            // 
            columnHeaderVisible.Tag = "";
            columnHeaderVisible.Text = "Zobrazovat v nabídce";
            columnHeaderVisible.Width = 240;
            // 
            // lblWeightingScaleBaudRateUnit
            // 
            lblWeightingScaleBaudRateUnit.AutoSize = true;
            lblWeightingScaleBaudRateUnit.Location = new System.Drawing.Point(263, 222);
            lblWeightingScaleBaudRateUnit.Name = "lblWeightingScaleBaudRateUnit";
            lblWeightingScaleBaudRateUnit.Size = new System.Drawing.Size(32, 13);
            lblWeightingScaleBaudRateUnit.TabIndex = 65;
            lblWeightingScaleBaudRateUnit.Text = "Baud";
            // 
            // lblWeightingScaleBaudRate
            // 
            lblWeightingScaleBaudRate.AutoSize = true;
            lblWeightingScaleBaudRate.Location = new System.Drawing.Point(17, 222);
            lblWeightingScaleBaudRate.Name = "lblWeightingScaleBaudRate";
            lblWeightingScaleBaudRate.Size = new System.Drawing.Size(51, 13);
            lblWeightingScaleBaudRate.TabIndex = 63;
            lblWeightingScaleBaudRate.Text = "Rychlost:";
            // 
            // lblWeightingScalePortName
            // 
            lblWeightingScalePortName.AutoSize = true;
            lblWeightingScalePortName.Location = new System.Drawing.Point(17, 195);
            lblWeightingScalePortName.Name = "lblWeightingScalePortName";
            lblWeightingScalePortName.Size = new System.Drawing.Size(29, 13);
            lblWeightingScalePortName.TabIndex = 61;
            lblWeightingScalePortName.Text = "Port:";
            // 
            // lblWeightingScaleCommunication
            // 
            lblWeightingScaleCommunication.AutoSize = true;
            lblWeightingScaleCommunication.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblWeightingScaleCommunication.Location = new System.Drawing.Point(11, 117);
            lblWeightingScaleCommunication.Margin = new System.Windows.Forms.Padding(3, 24, 3, 24);
            lblWeightingScaleCommunication.Name = "lblWeightingScaleCommunication";
            lblWeightingScaleCommunication.Size = new System.Drawing.Size(167, 21);
            lblWeightingScaleCommunication.TabIndex = 57;
            lblWeightingScaleCommunication.Text = "Nastavení komunikace";
            // 
            // lblWeightingScale
            // 
            lblWeightingScale.AutoSize = true;
            lblWeightingScale.Location = new System.Drawing.Point(12, 72);
            lblWeightingScale.Name = "lblWeightingScale";
            lblWeightingScale.Size = new System.Drawing.Size(65, 13);
            lblWeightingScale.TabIndex = 53;
            lblWeightingScale.Text = "Model váhy:";
            // 
            // lblWeightScaleTitle
            // 
            lblWeightScaleTitle.AutoSize = true;
            lblWeightScaleTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblWeightScaleTitle.Location = new System.Drawing.Point(45, 15);
            lblWeightScaleTitle.Name = "lblWeightScaleTitle";
            lblWeightScaleTitle.Size = new System.Drawing.Size(54, 25);
            lblWeightScaleTitle.TabIndex = 50;
            lblWeightScaleTitle.Text = "Váha";
            // 
            // columnHeaderElement
            // 
            columnHeaderElement.Text = "#";
            columnHeaderElement.Width = 45;
            // 
            // columnHeaderGroup
            // 
            columnHeaderGroup.Text = "Skupina";
            columnHeaderGroup.Width = 120;
            // 
            // columnHeaderDateTime
            // 
            columnHeaderDateTime.Text = "Datum a čas";
            columnHeaderDateTime.Width = 120;
            // 
            // columnHeaderQuantity
            // 
            columnHeaderQuantity.Text = "Množství";
            columnHeaderQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeaderQuantity.Width = 100;
            // 
            // columnHeaderDirection
            // 
            columnHeaderDirection.Text = "Dodavatel";
            columnHeaderDirection.Width = 180;
            // 
            // lblStockMovementsDirection
            // 
            lblStockMovementsDirection.AutoSize = true;
            lblStockMovementsDirection.Location = new System.Drawing.Point(630, 72);
            lblStockMovementsDirection.Name = "lblStockMovementsDirection";
            lblStockMovementsDirection.Size = new System.Drawing.Size(40, 13);
            lblStockMovementsDirection.TabIndex = 33;
            lblStockMovementsDirection.Text = "Pohyb:";
            // 
            // lblStockMovementsDateTimeTo
            // 
            lblStockMovementsDateTimeTo.AutoSize = true;
            lblStockMovementsDateTimeTo.Location = new System.Drawing.Point(424, 72);
            lblStockMovementsDateTimeTo.Name = "lblStockMovementsDateTimeTo";
            lblStockMovementsDateTimeTo.Size = new System.Drawing.Size(24, 13);
            lblStockMovementsDateTimeTo.TabIndex = 32;
            lblStockMovementsDateTimeTo.Text = "Do:";
            // 
            // lblStockMovementsDateTimeFrom
            // 
            lblStockMovementsDateTimeFrom.AutoSize = true;
            lblStockMovementsDateTimeFrom.Location = new System.Drawing.Point(218, 72);
            lblStockMovementsDateTimeFrom.Name = "lblStockMovementsDateTimeFrom";
            lblStockMovementsDateTimeFrom.Size = new System.Drawing.Size(24, 13);
            lblStockMovementsDateTimeFrom.TabIndex = 31;
            lblStockMovementsDateTimeFrom.Text = "Od:";
            // 
            // lblStockMovementsTitle
            // 
            lblStockMovementsTitle.AutoSize = true;
            lblStockMovementsTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblStockMovementsTitle.Location = new System.Drawing.Point(45, 15);
            lblStockMovementsTitle.Name = "lblStockMovementsTitle";
            lblStockMovementsTitle.Size = new System.Drawing.Size(125, 25);
            lblStockMovementsTitle.TabIndex = 24;
            lblStockMovementsTitle.Text = "Pohyb skladu";
            // 
            // lblMapEditorTitle
            // 
            lblMapEditorTitle.AutoSize = true;
            lblMapEditorTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblMapEditorTitle.Location = new System.Drawing.Point(45, 15);
            lblMapEditorTitle.Name = "lblMapEditorTitle";
            lblMapEditorTitle.Size = new System.Drawing.Size(71, 25);
            lblMapEditorTitle.TabIndex = 26;
            lblMapEditorTitle.Text = "Mapka";
            // 
            // columnHeaderTableName
            // 
            columnHeaderTableName.Text = "Název";
            columnHeaderTableName.Width = 200;
            // 
            // columnHeaderMapsGroup
            // 
            columnHeaderMapsGroup.Text = "Skupina";
            columnHeaderMapsGroup.Width = 200;
            // 
            // lblTableTitle
            // 
            lblTableTitle.AutoSize = true;
            lblTableTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblTableTitle.Location = new System.Drawing.Point(45, 15);
            lblTableTitle.Name = "lblTableTitle";
            lblTableTitle.Size = new System.Drawing.Size(54, 25);
            lblTableTitle.TabIndex = 26;
            lblTableTitle.Text = "Stoly";
            // 
            // columnHeaderStockSuppliersName
            // 
            columnHeaderStockSuppliersName.Text = "Název";
            columnHeaderStockSuppliersName.Width = 200;
            // 
            // columnHeaderStockSuppliersAddress
            // 
            columnHeaderStockSuppliersAddress.Text = "Adresa";
            columnHeaderStockSuppliersAddress.Width = 260;
            // 
            // columnHeaderStockSuppliersContact
            // 
            columnHeaderStockSuppliersContact.Text = "Kontakt";
            columnHeaderStockSuppliersContact.Width = 280;
            // 
            // columnHeaderStockSuppliersNote
            // 
            columnHeaderStockSuppliersNote.Text = "Poznámka";
            columnHeaderStockSuppliersNote.Width = 300;
            // 
            // lblStockSuppliersTitle
            // 
            lblStockSuppliersTitle.AutoSize = true;
            lblStockSuppliersTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblStockSuppliersTitle.Location = new System.Drawing.Point(45, 12);
            lblStockSuppliersTitle.Name = "lblStockSuppliersTitle";
            lblStockSuppliersTitle.Size = new System.Drawing.Size(110, 25);
            lblStockSuppliersTitle.TabIndex = 30;
            lblStockSuppliersTitle.Text = "Dodavatelé";
            // 
            // clmPosition
            // 
            clmPosition.Text = "Pozice";
            // 
            // clmPositionProduct
            // 
            clmPositionProduct.Text = "Produkt";
            clmPositionProduct.Width = 400;
            // 
            // lblCrsTerminalTitle
            // 
            lblCrsTerminalTitle.AutoSize = true;
            lblCrsTerminalTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblCrsTerminalTitle.Location = new System.Drawing.Point(10, 15);
            lblCrsTerminalTitle.Name = "lblCrsTerminalTitle";
            lblCrsTerminalTitle.Size = new System.Drawing.Size(124, 25);
            lblCrsTerminalTitle.TabIndex = 34;
            lblCrsTerminalTitle.Text = "CRS Terminal";
            // 
            // lblRequireLoginHint
            // 
            lblRequireLoginHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            lblRequireLoginHint.ForeColor = System.Drawing.SystemColors.GrayText;
            lblRequireLoginHint.Location = new System.Drawing.Point(12, 89);
            lblRequireLoginHint.Margin = new System.Windows.Forms.Padding(135, 0, 3, 12);
            lblRequireLoginHint.Name = "lblRequireLoginHint";
            lblRequireLoginHint.Size = new System.Drawing.Size(732, 40);
            lblRequireLoginHint.TabIndex = 62;
            lblRequireLoginHint.Text = resources.GetString("lblRequireLoginHint.Text");
            // 
            // lblUsers
            // 
            lblUsers.AutoSize = true;
            lblUsers.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblUsers.Location = new System.Drawing.Point(11, 204);
            lblUsers.Margin = new System.Windows.Forms.Padding(3, 0, 3, 25);
            lblUsers.Name = "lblUsers";
            lblUsers.Size = new System.Drawing.Size(73, 21);
            lblUsers.TabIndex = 65;
            lblUsers.Text = "Uživatelé";
            // 
            // picWeightingScale
            // 
            picWeightingScale.Image = global::SyroFen.CytaVik.Properties.Resources.IconScale;
            picWeightingScale.Location = new System.Drawing.Point(15, 15);
            picWeightingScale.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            picWeightingScale.Name = "picWeightingScale";
            picWeightingScale.Size = new System.Drawing.Size(24, 24);
            picWeightingScale.TabIndex = 51;
            picWeightingScale.TabStop = false;
            // 
            // picStockMovements
            // 
            picStockMovements.Image = global::SyroFen.CytaVik.Properties.Resources.IconStock;
            picStockMovements.Location = new System.Drawing.Point(15, 15);
            picStockMovements.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            picStockMovements.Name = "picStockMovements";
            picStockMovements.Size = new System.Drawing.Size(24, 24);
            picStockMovements.TabIndex = 25;
            picStockMovements.TabStop = false;
            // 
            // picMapEditor
            // 
            picMapEditor.Image = global::SyroFen.CytaVik.Properties.Resources.IconStock;
            picMapEditor.Location = new System.Drawing.Point(15, 15);
            picMapEditor.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            picMapEditor.Name = "picMapEditor";
            picMapEditor.Size = new System.Drawing.Size(24, 24);
            picMapEditor.TabIndex = 27;
            picMapEditor.TabStop = false;
            // 
            // picTables
            // 
            picTables.Image = global::SyroFen.CytaVik.Properties.Resources.IconTable;
            picTables.Location = new System.Drawing.Point(15, 15);
            picTables.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            picTables.Name = "picTables";
            picTables.Size = new System.Drawing.Size(24, 24);
            picTables.TabIndex = 27;
            picTables.TabStop = false;
            // 
            // picStockSuppliers
            // 
            picStockSuppliers.Image = global::SyroFen.CytaVik.Properties.Resources.IconStock;
            picStockSuppliers.Location = new System.Drawing.Point(15, 15);
            picStockSuppliers.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            picStockSuppliers.Name = "picStockSuppliers";
            picStockSuppliers.Size = new System.Drawing.Size(24, 24);
            picStockSuppliers.TabIndex = 31;
            picStockSuppliers.TabStop = false;
            // 
            // pnlSidebar
            // 
            this.pnlSidebar.AutoScroll = true;
            this.pnlSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSidebar.Location = new System.Drawing.Point(0, 0);
            this.pnlSidebar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSidebar.Name = "pnlSidebar";
            this.pnlSidebar.Padding = new System.Windows.Forms.Padding(0, 12, 17, 12);
            this.pnlSidebar.Size = new System.Drawing.Size(200, 549);
            this.pnlSidebar.TabIndex = 2;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.pnlContent.Controls.Add(this.tabCategory);
            this.pnlContent.Controls.Add(this.tabCompany);
            this.pnlContent.Controls.Add(this.tabPrinters);
            this.pnlContent.Controls.Add(this.tabUsers);
            this.pnlContent.Controls.Add(this.tabStock);
            this.pnlContent.Controls.Add(this.tabWeightingScale);
            this.pnlContent.Controls.Add(this.tabCustomers);
            this.pnlContent.Controls.Add(this.tabStockMovements);
            this.pnlContent.Controls.Add(this.tabMapEditor);
            this.pnlContent.Controls.Add(this.tabTables);
            this.pnlContent.Controls.Add(this.tabStockSuppliers);
            this.pnlContent.Controls.Add(this.tabCrsTerminal);
            this.pnlContent.Controls.Add(this.tabContent);
            this.pnlContent.Location = new System.Drawing.Point(200, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.SelectedIndex = 0;
            this.pnlContent.Size = new System.Drawing.Size(764, 549);
            this.pnlContent.TabIndex = 1;
            this.pnlContent.TabStop = false;
            this.pnlContent.Selected += new System.Windows.Forms.TabControlEventHandler(this.pnlContent_Selected);
            // 
            // tabCategory
            // 
            this.tabCategory.BackColor = System.Drawing.Color.White;
            this.tabCategory.Controls.Add(this.lblTooManyProducts);
            this.tabCategory.Controls.Add(this.btnExportProducts);
            this.tabCategory.Controls.Add(this.chkAllProducts);
            this.tabCategory.Controls.Add(this.pnlCategoryBottom);
            this.tabCategory.Controls.Add(this.btnDeleteAllCategoriesAndProducts);
            this.tabCategory.Controls.Add(this.btnSearchProduct);
            this.tabCategory.Controls.Add(this.txtProductSearch);
            this.tabCategory.Controls.Add(this.lblCategoryType);
            this.tabCategory.Controls.Add(this.lstProducts);
            this.tabCategory.Controls.Add(this.lblCategoryTitle);
            this.tabCategory.Location = new System.Drawing.Point(4, 25);
            this.tabCategory.Margin = new System.Windows.Forms.Padding(0);
            this.tabCategory.Name = "tabCategory";
            this.tabCategory.Padding = new System.Windows.Forms.Padding(12);
            this.tabCategory.Size = new System.Drawing.Size(756, 520);
            this.tabCategory.TabIndex = 4;
            this.tabCategory.Text = "Kategorie";
            // 
            // lblTooManyProducts
            // 
            this.lblTooManyProducts.AutoSize = true;
            this.lblTooManyProducts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTooManyProducts.Location = new System.Drawing.Point(371, 73);
            this.lblTooManyProducts.Name = "lblTooManyProducts";
            this.lblTooManyProducts.Size = new System.Drawing.Size(357, 13);
            this.lblTooManyProducts.TabIndex = 26;
            this.lblTooManyProducts.Text = "V této kategorii je příliš mnoho produktů, zobrazeno je pouze prvních 250!";
            this.lblTooManyProducts.Visible = false;
            // 
            // btnExportProducts
            // 
            this.btnExportProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportProducts.Location = new System.Drawing.Point(420, 97);
            this.btnExportProducts.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnExportProducts.Name = "btnExportProducts";
            this.btnExportProducts.Size = new System.Drawing.Size(111, 23);
            this.btnExportProducts.TabIndex = 24;
            this.btnExportProducts.Text = "Exportovat produkty";
            this.btnExportProducts.UseVisualStyleBackColor = true;
            this.btnExportProducts.Click += new System.EventHandler(this.btnExportProducts_Click);
            // 
            // chkAllProducts
            // 
            this.chkAllProducts.AutoSize = true;
            this.chkAllProducts.Location = new System.Drawing.Point(12, 127);
            this.chkAllProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.chkAllProducts.Name = "chkAllProducts";
            this.chkAllProducts.Size = new System.Drawing.Size(97, 17);
            this.chkAllProducts.TabIndex = 23;
            this.chkAllProducts.Text = "Zaškrtnout &vše";
            this.chkAllProducts.UseVisualStyleBackColor = true;
            this.chkAllProducts.CheckedChanged += new System.EventHandler(this.chkAllProducts_CheckedChanged);
            // 
            // pnlCategoryBottom
            // 
            this.pnlCategoryBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategoryBottom.Controls.Add(this.btnAddProduct);
            this.pnlCategoryBottom.Controls.Add(this.btnEditProduct);
            this.pnlCategoryBottom.Controls.Add(this.btnDeleteProduct);
            this.pnlCategoryBottom.Location = new System.Drawing.Point(11, 97);
            this.pnlCategoryBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCategoryBottom.Name = "pnlCategoryBottom";
            this.pnlCategoryBottom.Size = new System.Drawing.Size(406, 23);
            this.pnlCategoryBottom.TabIndex = 21;
            // 
            // btnAddProduct
            // 
            this.btnAddProduct.Location = new System.Drawing.Point(0, 0);
            this.btnAddProduct.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddProduct.Name = "btnAddProduct";
            this.btnAddProduct.Size = new System.Drawing.Size(111, 23);
            this.btnAddProduct.TabIndex = 19;
            this.btnAddProduct.Text = "Přidat produkt";
            this.btnAddProduct.UseVisualStyleBackColor = true;
            this.btnAddProduct.Click += new System.EventHandler(this.btnAddProduct_Click);
            // 
            // btnEditProduct
            // 
            this.btnEditProduct.Location = new System.Drawing.Point(114, 0);
            this.btnEditProduct.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditProduct.Name = "btnEditProduct";
            this.btnEditProduct.Size = new System.Drawing.Size(111, 23);
            this.btnEditProduct.TabIndex = 16;
            this.btnEditProduct.Text = "Upravit produkt";
            this.btnEditProduct.UseVisualStyleBackColor = true;
            this.btnEditProduct.Click += new System.EventHandler(this.btnEditProduct_Click);
            // 
            // btnDeleteProduct
            // 
            this.btnDeleteProduct.Location = new System.Drawing.Point(228, 0);
            this.btnDeleteProduct.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteProduct.Name = "btnDeleteProduct";
            this.btnDeleteProduct.Size = new System.Drawing.Size(111, 23);
            this.btnDeleteProduct.TabIndex = 17;
            this.btnDeleteProduct.Text = "Odstranit produkt";
            this.btnDeleteProduct.UseVisualStyleBackColor = true;
            this.btnDeleteProduct.Click += new System.EventHandler(this.btnDeleteProduct_Click);
            // 
            // btnDeleteAllCategoriesAndProducts
            // 
            this.btnDeleteAllCategoriesAndProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteAllCategoriesAndProducts.Location = new System.Drawing.Point(534, 97);
            this.btnDeleteAllCategoriesAndProducts.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteAllCategoriesAndProducts.Name = "btnDeleteAllCategoriesAndProducts";
            this.btnDeleteAllCategoriesAndProducts.Size = new System.Drawing.Size(210, 23);
            this.btnDeleteAllCategoriesAndProducts.TabIndex = 20;
            this.btnDeleteAllCategoriesAndProducts.Text = "Odstranit všechny kategorie a produkty";
            this.btnDeleteAllCategoriesAndProducts.UseVisualStyleBackColor = true;
            this.btnDeleteAllCategoriesAndProducts.Click += new System.EventHandler(this.btnDeleteAllCategoriesAndProducts_Click);
            // 
            // btnSearchProduct
            // 
            this.btnSearchProduct.Location = new System.Drawing.Point(290, 68);
            this.btnSearchProduct.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnSearchProduct.Name = "btnSearchProduct";
            this.btnSearchProduct.Size = new System.Drawing.Size(75, 23);
            this.btnSearchProduct.TabIndex = 15;
            this.btnSearchProduct.Text = "&Hledat";
            this.btnSearchProduct.UseVisualStyleBackColor = true;
            this.btnSearchProduct.Click += new System.EventHandler(this.btnSearchProduct_Click);
            // 
            // txtProductSearch
            // 
            this.txtProductSearch.Location = new System.Drawing.Point(12, 69);
            this.txtProductSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.txtProductSearch.Name = "txtProductSearch";
            this.txtProductSearch.Size = new System.Drawing.Size(272, 20);
            this.txtProductSearch.TabIndex = 14;
            this.txtProductSearch.Enter += new System.EventHandler(this.txtProductSearch_Enter);
            this.txtProductSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtProductSearch_KeyUp);
            this.txtProductSearch.Leave += new System.EventHandler(this.txtProductSearch_Leave);
            // 
            // lblCategoryType
            // 
            this.lblCategoryType.AutoSize = true;
            this.lblCategoryType.Font = new System.Drawing.Font("Segoe UI Semilight", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCategoryType.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCategoryType.Location = new System.Drawing.Point(9, 12);
            this.lblCategoryType.Name = "lblCategoryType";
            this.lblCategoryType.Size = new System.Drawing.Size(61, 17);
            this.lblCategoryType.TabIndex = 11;
            this.lblCategoryType.Text = "Kategorie";
            // 
            // lstProducts
            // 
            this.lstProducts.AllowColumnReorder = true;
            this.lstProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProducts.CheckBoxes = true;
            this.lstProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeaderDescription,
            columnHeaderHotKey,
            columnHeaderBarcode,
            columnHeaderCategory,
            columnHeaderPrice,
            columnHeaderVisible});
            this.lstProducts.FullRowSelect = true;
            this.lstProducts.HideSelection = false;
            this.lstProducts.Location = new System.Drawing.Point(12, 150);
            this.lstProducts.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstProducts.MultiSelect = false;
            this.lstProducts.Name = "lstProducts";
            this.lstProducts.ShowGroups = false;
            this.lstProducts.Size = new System.Drawing.Size(732, 355);
            this.lstProducts.TabIndex = 10;
            this.lstProducts.UseCompatibleStateImageBehavior = false;
            this.lstProducts.View = System.Windows.Forms.View.Details;
            this.lstProducts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstProducts_ColumnClick);
            this.lstProducts.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstProducts_ItemChecked);
            this.lstProducts.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstProducts_ItemSelectionChanged);
            this.lstProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstProducts_KeyDown);
            this.lstProducts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstProducts_KeyUp);
            this.lstProducts.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstProducts_MouseDoubleClick);
            // 
            // lblCategoryTitle
            // 
            this.lblCategoryTitle.AutoSize = true;
            this.lblCategoryTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCategoryTitle.Location = new System.Drawing.Point(7, 24);
            this.lblCategoryTitle.Margin = new System.Windows.Forms.Padding(3, 0, 3, 12);
            this.lblCategoryTitle.Name = "lblCategoryTitle";
            this.lblCategoryTitle.Size = new System.Drawing.Size(117, 25);
            this.lblCategoryTitle.TabIndex = 0;
            this.lblCategoryTitle.Text = "Denní menu";
            // 
            // tabCompany
            // 
            this.tabCompany.AutoScroll = true;
            this.tabCompany.BackColor = System.Drawing.Color.White;
            this.tabCompany.Controls.Add(this.chkIsVatPayer);
            this.tabCompany.Controls.Add(this.txtCompanyRecord);
            this.tabCompany.Controls.Add(this.lblCompanyRecord);
            this.tabCompany.Controls.Add(this.lblCompanySaved);
            this.tabCompany.Controls.Add(this.label2);
            this.tabCompany.Controls.Add(this.label1);
            this.tabCompany.Controls.Add(this.lblCompanyTitle);
            this.tabCompany.Controls.Add(this.btnSaveCompany);
            this.tabCompany.Controls.Add(this.lblNameHint);
            this.tabCompany.Controls.Add(this.lblCompanyName);
            this.tabCompany.Controls.Add(this.txtCompanyName);
            this.tabCompany.Controls.Add(this.txtCompanyDIC);
            this.tabCompany.Controls.Add(this.lblCompanyDIC);
            this.tabCompany.Controls.Add(this.lblContactEmail);
            this.tabCompany.Controls.Add(this.txtContactEmail);
            this.tabCompany.Controls.Add(this.lblCompanyIC);
            this.tabCompany.Controls.Add(this.txtCompanyIC);
            this.tabCompany.Controls.Add(this.lblCompanyZIP);
            this.tabCompany.Controls.Add(this.txtContactPhone);
            this.tabCompany.Controls.Add(this.lblContactPhone);
            this.tabCompany.Controls.Add(this.txtCompanyZIP);
            this.tabCompany.Controls.Add(this.lblCompanyAddress);
            this.tabCompany.Controls.Add(this.txtCompanyAddress);
            this.tabCompany.Controls.Add(this.lblCompanyCity);
            this.tabCompany.Controls.Add(this.lblName);
            this.tabCompany.Controls.Add(this.txtCompanyCity);
            this.tabCompany.Controls.Add(this.txtName);
            this.tabCompany.Controls.Add(this.picCompany);
            this.tabCompany.Location = new System.Drawing.Point(4, 25);
            this.tabCompany.Name = "tabCompany";
            this.tabCompany.Padding = new System.Windows.Forms.Padding(12);
            this.tabCompany.Size = new System.Drawing.Size(756, 520);
            this.tabCompany.TabIndex = 1;
            this.tabCompany.Text = "Podnik";
            // 
            // chkIsVatPayer
            // 
            this.chkIsVatPayer.AutoSize = true;
            this.chkIsVatPayer.Location = new System.Drawing.Point(145, 354);
            this.chkIsVatPayer.Name = "chkIsVatPayer";
            this.chkIsVatPayer.Size = new System.Drawing.Size(82, 17);
            this.chkIsVatPayer.TabIndex = 50;
            this.chkIsVatPayer.Text = "Plátce DPH";
            this.chkIsVatPayer.UseVisualStyleBackColor = true;
            // 
            // txtCompanyRecord
            // 
            this.txtCompanyRecord.Location = new System.Drawing.Point(145, 377);
            this.txtCompanyRecord.Margin = new System.Windows.Forms.Padding(3, 3, 3, 24);
            this.txtCompanyRecord.Multiline = true;
            this.txtCompanyRecord.Name = "txtCompanyRecord";
            this.txtCompanyRecord.Size = new System.Drawing.Size(300, 40);
            this.txtCompanyRecord.TabIndex = 49;
            // 
            // lblCompanyRecord
            // 
            this.lblCompanyRecord.AutoSize = true;
            this.lblCompanyRecord.Location = new System.Drawing.Point(17, 380);
            this.lblCompanyRecord.Name = "lblCompanyRecord";
            this.lblCompanyRecord.Size = new System.Drawing.Size(94, 13);
            this.lblCompanyRecord.TabIndex = 48;
            this.lblCompanyRecord.Text = "Označení registru:";
            // 
            // lblCompanySaved
            // 
            this.lblCompanySaved.AutoSize = true;
            this.lblCompanySaved.ForeColor = System.Drawing.Color.Green;
            this.lblCompanySaved.Location = new System.Drawing.Point(246, 569);
            this.lblCompanySaved.Name = "lblCompanySaved";
            this.lblCompanySaved.Size = new System.Drawing.Size(184, 13);
            this.lblCompanySaved.TabIndex = 46;
            this.lblCompanySaved.Text = "Nastavení podniku úspěšně uloženo.";
            this.lblCompanySaved.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(16, 441);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 21);
            this.label2.TabIndex = 45;
            this.label2.Text = "Kontaktní údaje";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(16, 129);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 21);
            this.label1.TabIndex = 44;
            this.label1.Text = "Fakturační údaje";
            // 
            // lblCompanyTitle
            // 
            this.lblCompanyTitle.AutoSize = true;
            this.lblCompanyTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCompanyTitle.Location = new System.Drawing.Point(45, 15);
            this.lblCompanyTitle.Name = "lblCompanyTitle";
            this.lblCompanyTitle.Size = new System.Drawing.Size(173, 25);
            this.lblCompanyTitle.TabIndex = 43;
            this.lblCompanyTitle.Text = "Nastavení podniku";
            // 
            // btnSaveCompany
            // 
            this.btnSaveCompany.Location = new System.Drawing.Point(150, 562);
            this.btnSaveCompany.Margin = new System.Windows.Forms.Padding(3, 24, 3, 3);
            this.btnSaveCompany.Name = "btnSaveCompany";
            this.btnSaveCompany.Size = new System.Drawing.Size(90, 27);
            this.btnSaveCompany.TabIndex = 42;
            this.btnSaveCompany.Text = "Uložit změny";
            this.btnSaveCompany.UseVisualStyleBackColor = true;
            this.btnSaveCompany.Click += new System.EventHandler(this.btnSaveCompany_Click);
            // 
            // lblNameHint
            // 
            this.lblNameHint.AutoSize = true;
            this.lblNameHint.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblNameHint.Location = new System.Drawing.Point(142, 92);
            this.lblNameHint.Margin = new System.Windows.Forms.Padding(3, 0, 3, 24);
            this.lblNameHint.Name = "lblNameHint";
            this.lblNameHint.Size = new System.Drawing.Size(285, 13);
            this.lblNameHint.TabIndex = 41;
            this.lblNameHint.Text = "Zobrazuje se na účtence, pokud se netiskne logo podniku.";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(17, 180);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(97, 13);
            this.lblCompanyName.TabIndex = 40;
            this.lblCompanyName.Text = "Název společnosti:";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(145, 177);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(300, 20);
            this.txtCompanyName.TabIndex = 39;
            // 
            // txtCompanyDIC
            // 
            this.txtCompanyDIC.Location = new System.Drawing.Point(145, 328);
            this.txtCompanyDIC.Name = "txtCompanyDIC";
            this.txtCompanyDIC.Size = new System.Drawing.Size(200, 20);
            this.txtCompanyDIC.TabIndex = 38;
            // 
            // lblCompanyDIC
            // 
            this.lblCompanyDIC.AutoSize = true;
            this.lblCompanyDIC.Location = new System.Drawing.Point(17, 331);
            this.lblCompanyDIC.Name = "lblCompanyDIC";
            this.lblCompanyDIC.Size = new System.Drawing.Size(28, 13);
            this.lblCompanyDIC.TabIndex = 37;
            this.lblCompanyDIC.Text = "DIČ:";
            // 
            // lblContactEmail
            // 
            this.lblContactEmail.AutoSize = true;
            this.lblContactEmail.Location = new System.Drawing.Point(17, 492);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(38, 13);
            this.lblContactEmail.TabIndex = 36;
            this.lblContactEmail.Text = "E-mail:";
            // 
            // txtContactEmail
            // 
            this.txtContactEmail.Location = new System.Drawing.Point(150, 489);
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new System.Drawing.Size(300, 20);
            this.txtContactEmail.TabIndex = 35;
            // 
            // lblCompanyIC
            // 
            this.lblCompanyIC.AutoSize = true;
            this.lblCompanyIC.Location = new System.Drawing.Point(17, 305);
            this.lblCompanyIC.Name = "lblCompanyIC";
            this.lblCompanyIC.Size = new System.Drawing.Size(20, 13);
            this.lblCompanyIC.TabIndex = 34;
            this.lblCompanyIC.Text = "IČ:";
            // 
            // txtCompanyIC
            // 
            this.txtCompanyIC.Location = new System.Drawing.Point(145, 302);
            this.txtCompanyIC.Margin = new System.Windows.Forms.Padding(3, 24, 3, 3);
            this.txtCompanyIC.Name = "txtCompanyIC";
            this.txtCompanyIC.Size = new System.Drawing.Size(200, 20);
            this.txtCompanyIC.TabIndex = 33;
            // 
            // lblCompanyZIP
            // 
            this.lblCompanyZIP.AutoSize = true;
            this.lblCompanyZIP.Location = new System.Drawing.Point(17, 258);
            this.lblCompanyZIP.Name = "lblCompanyZIP";
            this.lblCompanyZIP.Size = new System.Drawing.Size(31, 13);
            this.lblCompanyZIP.TabIndex = 32;
            this.lblCompanyZIP.Text = "PSČ:";
            // 
            // txtContactPhone
            // 
            this.txtContactPhone.Location = new System.Drawing.Point(150, 515);
            this.txtContactPhone.Name = "txtContactPhone";
            this.txtContactPhone.Size = new System.Drawing.Size(200, 20);
            this.txtContactPhone.TabIndex = 31;
            // 
            // lblContactPhone
            // 
            this.lblContactPhone.AutoSize = true;
            this.lblContactPhone.Location = new System.Drawing.Point(17, 518);
            this.lblContactPhone.Name = "lblContactPhone";
            this.lblContactPhone.Size = new System.Drawing.Size(46, 13);
            this.lblContactPhone.TabIndex = 30;
            this.lblContactPhone.Text = "Telefon:";
            // 
            // txtCompanyZIP
            // 
            this.txtCompanyZIP.Location = new System.Drawing.Point(145, 255);
            this.txtCompanyZIP.Name = "txtCompanyZIP";
            this.txtCompanyZIP.Size = new System.Drawing.Size(60, 20);
            this.txtCompanyZIP.TabIndex = 29;
            // 
            // lblCompanyAddress
            // 
            this.lblCompanyAddress.AutoSize = true;
            this.lblCompanyAddress.Location = new System.Drawing.Point(17, 206);
            this.lblCompanyAddress.Name = "lblCompanyAddress";
            this.lblCompanyAddress.Size = new System.Drawing.Size(64, 13);
            this.lblCompanyAddress.TabIndex = 28;
            this.lblCompanyAddress.Text = "Ulice a č.p.:";
            // 
            // txtCompanyAddress
            // 
            this.txtCompanyAddress.Location = new System.Drawing.Point(145, 203);
            this.txtCompanyAddress.Name = "txtCompanyAddress";
            this.txtCompanyAddress.Size = new System.Drawing.Size(300, 20);
            this.txtCompanyAddress.TabIndex = 27;
            // 
            // lblCompanyCity
            // 
            this.lblCompanyCity.AutoSize = true;
            this.lblCompanyCity.Location = new System.Drawing.Point(17, 232);
            this.lblCompanyCity.Name = "lblCompanyCity";
            this.lblCompanyCity.Size = new System.Drawing.Size(36, 13);
            this.lblCompanyCity.TabIndex = 26;
            this.lblCompanyCity.Text = "Obec:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 72);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(82, 13);
            this.lblName.TabIndex = 25;
            this.lblName.Text = "Název podniku:";
            // 
            // txtCompanyCity
            // 
            this.txtCompanyCity.Location = new System.Drawing.Point(145, 229);
            this.txtCompanyCity.Name = "txtCompanyCity";
            this.txtCompanyCity.Size = new System.Drawing.Size(300, 20);
            this.txtCompanyCity.TabIndex = 24;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(145, 69);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 20);
            this.txtName.TabIndex = 23;
            // 
            // picCompany
            // 
            this.picCompany.Image = global::SyroFen.CytaVik.Properties.Resources.IconCompany;
            this.picCompany.Location = new System.Drawing.Point(15, 15);
            this.picCompany.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            this.picCompany.Name = "picCompany";
            this.picCompany.Size = new System.Drawing.Size(24, 24);
            this.picCompany.TabIndex = 47;
            this.picCompany.TabStop = false;
            // 
            // tabPrinters
            // 
            this.tabPrinters.BackColor = System.Drawing.Color.White;
            this.tabPrinters.Controls.Add(this.chkPrintTicketLogo);
            this.tabPrinters.Controls.Add(this.chkPrintTaxDate);
            this.tabPrinters.Controls.Add(this.btnUploadLogo);
            this.tabPrinters.Controls.Add(this.btnPrintReceiptTest);
            this.tabPrinters.Controls.Add(this.lblReceiptText);
            this.tabPrinters.Controls.Add(this.txtReceiptText);
            this.tabPrinters.Controls.Add(this.lblPrinterSettingsSaved);
            this.tabPrinters.Controls.Add(this.btnSavePrinterSettings);
            this.tabPrinters.Controls.Add(this.label3);
            this.tabPrinters.Controls.Add(this.chkPrintLogo);
            this.tabPrinters.Controls.Add(this.lblPrintersTitle);
            this.tabPrinters.Controls.Add(this.pnlPrintersBottom);
            this.tabPrinters.Controls.Add(this.picLogo);
            this.tabPrinters.Controls.Add(this.picPrinters);
            this.tabPrinters.Controls.Add(this.lstPrinters);
            this.tabPrinters.Location = new System.Drawing.Point(4, 25);
            this.tabPrinters.Margin = new System.Windows.Forms.Padding(0);
            this.tabPrinters.Name = "tabPrinters";
            this.tabPrinters.Padding = new System.Windows.Forms.Padding(12);
            this.tabPrinters.Size = new System.Drawing.Size(756, 520);
            this.tabPrinters.TabIndex = 0;
            this.tabPrinters.Text = "Tisk";
            // 
            // chkPrintTicketLogo
            // 
            this.chkPrintTicketLogo.AutoSize = true;
            this.chkPrintTicketLogo.Location = new System.Drawing.Point(15, 92);
            this.chkPrintTicketLogo.Name = "chkPrintTicketLogo";
            this.chkPrintTicketLogo.Size = new System.Drawing.Size(233, 17);
            this.chkPrintTicketLogo.TabIndex = 57;
            this.chkPrintTicketLogo.Text = "Tisknout logo podniku na lístek objednávky";
            this.chkPrintTicketLogo.UseVisualStyleBackColor = true;
            this.chkPrintTicketLogo.CheckedChanged += new System.EventHandler(this.chkPrintTicketLogo_CheckedChanged);
            // 
            // chkPrintTaxDate
            // 
            this.chkPrintTaxDate.AutoSize = true;
            this.chkPrintTaxDate.Location = new System.Drawing.Point(15, 321);
            this.chkPrintTaxDate.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.chkPrintTaxDate.Name = "chkPrintTaxDate";
            this.chkPrintTaxDate.Size = new System.Drawing.Size(408, 17);
            this.chkPrintTaxDate.TabIndex = 56;
            this.chkPrintTaxDate.Text = "Uvádět datum zdanitelného plnění i v případě, že je stejné jako datum vystavení";
            this.chkPrintTaxDate.UseVisualStyleBackColor = true;
            // 
            // btnUploadLogo
            // 
            this.btnUploadLogo.Location = new System.Drawing.Point(300, 124);
            this.btnUploadLogo.Name = "btnUploadLogo";
            this.btnUploadLogo.Size = new System.Drawing.Size(75, 27);
            this.btnUploadLogo.TabIndex = 55;
            this.btnUploadLogo.Text = "Nahrát logo";
            this.btnUploadLogo.UseVisualStyleBackColor = true;
            this.btnUploadLogo.Click += new System.EventHandler(this.btnUploadLogo_Click);
            // 
            // btnPrintReceiptTest
            // 
            this.btnPrintReceiptTest.Location = new System.Drawing.Point(300, 255);
            this.btnPrintReceiptTest.Name = "btnPrintReceiptTest";
            this.btnPrintReceiptTest.Size = new System.Drawing.Size(75, 27);
            this.btnPrintReceiptTest.TabIndex = 51;
            this.btnPrintReceiptTest.Text = "Test";
            this.btnPrintReceiptTest.UseVisualStyleBackColor = true;
            this.btnPrintReceiptTest.Click += new System.EventHandler(this.btnPrintReceiptTest_Click);
            // 
            // lblReceiptText
            // 
            this.lblReceiptText.AutoSize = true;
            this.lblReceiptText.Location = new System.Drawing.Point(12, 239);
            this.lblReceiptText.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblReceiptText.Name = "lblReceiptText";
            this.lblReceiptText.Size = new System.Drawing.Size(88, 13);
            this.lblReceiptText.TabIndex = 50;
            this.lblReceiptText.Text = "Text na účtence:";
            // 
            // txtReceiptText
            // 
            this.txtReceiptText.Location = new System.Drawing.Point(15, 255);
            this.txtReceiptText.Multiline = true;
            this.txtReceiptText.Name = "txtReceiptText";
            this.txtReceiptText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReceiptText.Size = new System.Drawing.Size(279, 51);
            this.txtReceiptText.TabIndex = 49;
            this.txtReceiptText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPrinterSettingsSaved
            // 
            this.lblPrinterSettingsSaved.AutoSize = true;
            this.lblPrinterSettingsSaved.ForeColor = System.Drawing.Color.Green;
            this.lblPrinterSettingsSaved.Location = new System.Drawing.Point(111, 360);
            this.lblPrinterSettingsSaved.Name = "lblPrinterSettingsSaved";
            this.lblPrinterSettingsSaved.Size = new System.Drawing.Size(168, 13);
            this.lblPrinterSettingsSaved.TabIndex = 48;
            this.lblPrinterSettingsSaved.Text = "Nastavení tisku úspěšně uloženo.";
            this.lblPrinterSettingsSaved.Visible = false;
            // 
            // btnSavePrinterSettings
            // 
            this.btnSavePrinterSettings.Location = new System.Drawing.Point(15, 353);
            this.btnSavePrinterSettings.Margin = new System.Windows.Forms.Padding(3, 12, 3, 24);
            this.btnSavePrinterSettings.Name = "btnSavePrinterSettings";
            this.btnSavePrinterSettings.Size = new System.Drawing.Size(90, 27);
            this.btnSavePrinterSettings.TabIndex = 47;
            this.btnSavePrinterSettings.Text = "Uložit změny";
            this.btnSavePrinterSettings.UseVisualStyleBackColor = true;
            this.btnSavePrinterSettings.Click += new System.EventHandler(this.btnSavePrinterSettings_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(11, 404);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 21);
            this.label3.TabIndex = 45;
            this.label3.Text = "Tiskárny";
            // 
            // chkPrintLogo
            // 
            this.chkPrintLogo.AutoSize = true;
            this.chkPrintLogo.Location = new System.Drawing.Point(15, 69);
            this.chkPrintLogo.Name = "chkPrintLogo";
            this.chkPrintLogo.Size = new System.Drawing.Size(187, 17);
            this.chkPrintLogo.TabIndex = 26;
            this.chkPrintLogo.Text = "Tisknout logo podniku na účtenky";
            this.chkPrintLogo.UseVisualStyleBackColor = true;
            this.chkPrintLogo.CheckedChanged += new System.EventHandler(this.chkPrintLogo_CheckedChanged);
            // 
            // lblPrintersTitle
            // 
            this.lblPrintersTitle.AutoSize = true;
            this.lblPrintersTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPrintersTitle.Location = new System.Drawing.Point(45, 15);
            this.lblPrintersTitle.Name = "lblPrintersTitle";
            this.lblPrintersTitle.Size = new System.Drawing.Size(45, 25);
            this.lblPrintersTitle.TabIndex = 23;
            this.lblPrintersTitle.Text = "Tisk";
            // 
            // pnlPrintersBottom
            // 
            this.pnlPrintersBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPrintersBottom.Controls.Add(this.btnAddPrinter);
            this.pnlPrintersBottom.Controls.Add(this.btnTestPrinter);
            this.pnlPrintersBottom.Controls.Add(this.btnEditPrinter);
            this.pnlPrintersBottom.Controls.Add(this.btnDeletePrinter);
            this.pnlPrintersBottom.Location = new System.Drawing.Point(11, 449);
            this.pnlPrintersBottom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlPrintersBottom.Name = "pnlPrintersBottom";
            this.pnlPrintersBottom.Size = new System.Drawing.Size(733, 23);
            this.pnlPrintersBottom.TabIndex = 6;
            // 
            // btnAddPrinter
            // 
            this.btnAddPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPrinter.AutoSize = true;
            this.btnAddPrinter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddPrinter.FlatAppearance.BorderSize = 0;
            this.btnAddPrinter.Location = new System.Drawing.Point(0, 0);
            this.btnAddPrinter.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddPrinter.Name = "btnAddPrinter";
            this.btnAddPrinter.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnAddPrinter.Size = new System.Drawing.Size(97, 23);
            this.btnAddPrinter.TabIndex = 1;
            this.btnAddPrinter.Text = "Přidat tiskárnu";
            this.btnAddPrinter.UseVisualStyleBackColor = true;
            this.btnAddPrinter.Click += new System.EventHandler(this.btnAddPrinter_Click);
            // 
            // btnTestPrinter
            // 
            this.btnTestPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTestPrinter.AutoSize = true;
            this.btnTestPrinter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnTestPrinter.Location = new System.Drawing.Point(100, 0);
            this.btnTestPrinter.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnTestPrinter.Name = "btnTestPrinter";
            this.btnTestPrinter.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnTestPrinter.Size = new System.Drawing.Size(154, 23);
            this.btnTestPrinter.TabIndex = 15;
            this.btnTestPrinter.Text = "Vytisknout zkušební lístek";
            this.btnTestPrinter.UseVisualStyleBackColor = true;
            this.btnTestPrinter.Visible = false;
            this.btnTestPrinter.Click += new System.EventHandler(this.btnTestPrinter_Click);
            // 
            // btnEditPrinter
            // 
            this.btnEditPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditPrinter.AutoSize = true;
            this.btnEditPrinter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditPrinter.Location = new System.Drawing.Point(257, 0);
            this.btnEditPrinter.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditPrinter.Name = "btnEditPrinter";
            this.btnEditPrinter.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditPrinter.Size = new System.Drawing.Size(103, 23);
            this.btnEditPrinter.TabIndex = 16;
            this.btnEditPrinter.Text = "Upravit tiskárnu";
            this.btnEditPrinter.UseVisualStyleBackColor = true;
            this.btnEditPrinter.Visible = false;
            this.btnEditPrinter.Click += new System.EventHandler(this.btnEditPrinter_Click);
            // 
            // btnDeletePrinter
            // 
            this.btnDeletePrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeletePrinter.AutoSize = true;
            this.btnDeletePrinter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeletePrinter.Location = new System.Drawing.Point(363, 0);
            this.btnDeletePrinter.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeletePrinter.Name = "btnDeletePrinter";
            this.btnDeletePrinter.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnDeletePrinter.Size = new System.Drawing.Size(107, 23);
            this.btnDeletePrinter.TabIndex = 17;
            this.btnDeletePrinter.Text = "Odebrat tiskárnu";
            this.btnDeletePrinter.UseVisualStyleBackColor = true;
            this.btnDeletePrinter.Visible = false;
            this.btnDeletePrinter.Click += new System.EventHandler(this.btnDeletePrinter_Click);
            // 
            // picLogo
            // 
            this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogo.Location = new System.Drawing.Point(15, 124);
            this.picLogo.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(279, 100);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 53;
            this.picLogo.TabStop = false;
            // 
            // picPrinters
            // 
            this.picPrinters.Image = global::SyroFen.CytaVik.Properties.Resources.IconPrinter;
            this.picPrinters.Location = new System.Drawing.Point(15, 15);
            this.picPrinters.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            this.picPrinters.Name = "picPrinters";
            this.picPrinters.Size = new System.Drawing.Size(24, 24);
            this.picPrinters.TabIndex = 24;
            this.picPrinters.TabStop = false;
            // 
            // lstPrinters
            // 
            this.lstPrinters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPrinters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmPrinterName,
            this.clmPrinterStatus,
            this.clmPrinterPrintReceipts,
            this.clmPrinterPrintInfo});
            this.lstPrinters.FullRowSelect = true;
            this.lstPrinters.HideSelection = false;
            this.lstPrinters.Location = new System.Drawing.Point(12, 478);
            this.lstPrinters.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstPrinters.MultiSelect = false;
            this.lstPrinters.Name = "lstPrinters";
            this.lstPrinters.ShowGroups = false;
            this.lstPrinters.Size = new System.Drawing.Size(732, 27);
            this.lstPrinters.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstPrinters.TabIndex = 5;
            this.lstPrinters.UseCompatibleStateImageBehavior = false;
            this.lstPrinters.View = System.Windows.Forms.View.Details;
            this.lstPrinters.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstPrinters_ColumnClick);
            this.lstPrinters.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstPrinters_ItemSelectionChanged);
            this.lstPrinters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstPrinters_KeyDown);
            this.lstPrinters.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstPrinters_KeyUp);
            this.lstPrinters.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstPrinters_MouseDoubleClick);
            // 
            // clmPrinterName
            // 
            this.clmPrinterName.Text = "Tiskárna";
            this.clmPrinterName.Width = 300;
            // 
            // clmPrinterStatus
            // 
            this.clmPrinterStatus.Text = "Stav";
            this.clmPrinterStatus.Width = 90;
            // 
            // clmPrinterPrintReceipts
            // 
            this.clmPrinterPrintReceipts.Text = "Tisknout účtenky";
            this.clmPrinterPrintReceipts.Width = 150;
            // 
            // clmPrinterPrintInfo
            // 
            this.clmPrinterPrintInfo.Text = "Tisknout informace";
            this.clmPrinterPrintInfo.Width = 150;
            // 
            // tabUsers
            // 
            this.tabUsers.BackColor = System.Drawing.Color.White;
            this.tabUsers.Controls.Add(lblUsers);
            this.tabUsers.Controls.Add(this.lblUserSettingsSaved);
            this.tabUsers.Controls.Add(this.btnSaveUserSettings);
            this.tabUsers.Controls.Add(lblRequireLoginHint);
            this.tabUsers.Controls.Add(this.chkRequireLogin);
            this.tabUsers.Controls.Add(this.lblUsersTitle);
            this.tabUsers.Controls.Add(this.picUsers);
            this.tabUsers.Controls.Add(this.lstUsers);
            this.tabUsers.Controls.Add(this.pnlUsersBottom);
            this.tabUsers.Location = new System.Drawing.Point(4, 25);
            this.tabUsers.Margin = new System.Windows.Forms.Padding(0);
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Padding = new System.Windows.Forms.Padding(12);
            this.tabUsers.Size = new System.Drawing.Size(756, 520);
            this.tabUsers.TabIndex = 3;
            this.tabUsers.Text = "Uživatelé";
            // 
            // lblUserSettingsSaved
            // 
            this.lblUserSettingsSaved.AutoSize = true;
            this.lblUserSettingsSaved.ForeColor = System.Drawing.Color.Green;
            this.lblUserSettingsSaved.Location = new System.Drawing.Point(111, 160);
            this.lblUserSettingsSaved.Name = "lblUserSettingsSaved";
            this.lblUserSettingsSaved.Size = new System.Drawing.Size(143, 13);
            this.lblUserSettingsSaved.TabIndex = 64;
            this.lblUserSettingsSaved.Text = "Nastavení úspěšně uloženo.";
            this.lblUserSettingsSaved.Visible = false;
            // 
            // btnSaveUserSettings
            // 
            this.btnSaveUserSettings.Location = new System.Drawing.Point(15, 153);
            this.btnSaveUserSettings.Margin = new System.Windows.Forms.Padding(3, 12, 3, 24);
            this.btnSaveUserSettings.Name = "btnSaveUserSettings";
            this.btnSaveUserSettings.Size = new System.Drawing.Size(90, 27);
            this.btnSaveUserSettings.TabIndex = 63;
            this.btnSaveUserSettings.Text = "Uložit změny";
            this.btnSaveUserSettings.UseVisualStyleBackColor = true;
            this.btnSaveUserSettings.Click += new System.EventHandler(this.btnSaveUserSettings_Click);
            // 
            // chkRequireLogin
            // 
            this.chkRequireLogin.AutoSize = true;
            this.chkRequireLogin.Location = new System.Drawing.Point(15, 69);
            this.chkRequireLogin.Name = "chkRequireLogin";
            this.chkRequireLogin.Size = new System.Drawing.Size(171, 17);
            this.chkRequireLogin.TabIndex = 23;
            this.chkRequireLogin.Text = "Vyžadovat přihlášení uživatele";
            this.chkRequireLogin.UseVisualStyleBackColor = true;
            // 
            // lblUsersTitle
            // 
            this.lblUsersTitle.AutoSize = true;
            this.lblUsersTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUsersTitle.Location = new System.Drawing.Point(45, 15);
            this.lblUsersTitle.Name = "lblUsersTitle";
            this.lblUsersTitle.Size = new System.Drawing.Size(197, 25);
            this.lblUsersTitle.TabIndex = 21;
            this.lblUsersTitle.Text = "Uživatelé a oprávnění";
            // 
            // picUsers
            // 
            this.picUsers.Image = global::SyroFen.CytaVik.Properties.Resources.IconLock;
            this.picUsers.Location = new System.Drawing.Point(15, 15);
            this.picUsers.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            this.picUsers.Name = "picUsers";
            this.picUsers.Size = new System.Drawing.Size(24, 24);
            this.picUsers.TabIndex = 22;
            this.picUsers.TabStop = false;
            // 
            // lstUsers
            // 
            this.lstUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmUserUsername,
            this.clmUserRights,
            this.clmUserViewCashRegister,
            this.clmUserViewStock,
            this.clmUserViewStatistics,
            this.clmUserViewStatements});
            this.lstUsers.FullRowSelect = true;
            this.lstUsers.HideSelection = false;
            this.lstUsers.Location = new System.Drawing.Point(12, 279);
            this.lstUsers.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstUsers.MultiSelect = false;
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.ShowGroups = false;
            this.lstUsers.Size = new System.Drawing.Size(732, 229);
            this.lstUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstUsers.TabIndex = 9;
            this.lstUsers.UseCompatibleStateImageBehavior = false;
            this.lstUsers.View = System.Windows.Forms.View.Details;
            this.lstUsers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstUsers_ColumnClick);
            this.lstUsers.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstUsers_ItemSelectionChanged);
            this.lstUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstUsers_KeyDown);
            this.lstUsers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstUsers_KeyUp);
            this.lstUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstUsers_MouseDoubleClick);
            // 
            // clmUserUsername
            // 
            this.clmUserUsername.Text = "Jméno";
            this.clmUserUsername.Width = 180;
            // 
            // clmUserRights
            // 
            this.clmUserRights.Text = "Oprávnění";
            this.clmUserRights.Width = 200;
            // 
            // clmUserViewCashRegister
            // 
            this.clmUserViewCashRegister.Text = "Kasa";
            this.clmUserViewCashRegister.Width = 90;
            // 
            // clmUserViewStock
            // 
            this.clmUserViewStock.Text = "Sklad";
            this.clmUserViewStock.Width = 90;
            // 
            // clmUserViewStatistics
            // 
            this.clmUserViewStatistics.Text = "Statistiky";
            this.clmUserViewStatistics.Width = 90;
            // 
            // clmUserViewStatements
            // 
            this.clmUserViewStatements.Text = "Uzávěrky";
            this.clmUserViewStatements.Width = 90;
            // 
            // pnlUsersBottom
            // 
            this.pnlUsersBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUsersBottom.Controls.Add(this.btnAddUser);
            this.pnlUsersBottom.Controls.Add(this.btnEditUser);
            this.pnlUsersBottom.Controls.Add(this.btnDeleteUser);
            this.pnlUsersBottom.Location = new System.Drawing.Point(11, 250);
            this.pnlUsersBottom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlUsersBottom.Name = "pnlUsersBottom";
            this.pnlUsersBottom.Size = new System.Drawing.Size(733, 23);
            this.pnlUsersBottom.TabIndex = 8;
            // 
            // btnAddUser
            // 
            this.btnAddUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddUser.AutoSize = true;
            this.btnAddUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddUser.FlatAppearance.BorderSize = 0;
            this.btnAddUser.Location = new System.Drawing.Point(0, 0);
            this.btnAddUser.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnAddUser.Size = new System.Drawing.Size(102, 23);
            this.btnAddUser.TabIndex = 1;
            this.btnAddUser.Text = "Přidat uživatele";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnEditUser
            // 
            this.btnEditUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditUser.AutoSize = true;
            this.btnEditUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditUser.Location = new System.Drawing.Point(105, 0);
            this.btnEditUser.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditUser.Size = new System.Drawing.Size(108, 23);
            this.btnEditUser.TabIndex = 16;
            this.btnEditUser.Text = "Upravit uživatele";
            this.btnEditUser.UseVisualStyleBackColor = true;
            this.btnEditUser.Visible = false;
            this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteUser.AutoSize = true;
            this.btnDeleteUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteUser.Location = new System.Drawing.Point(216, 0);
            this.btnDeleteUser.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnDeleteUser.Size = new System.Drawing.Size(112, 23);
            this.btnDeleteUser.TabIndex = 17;
            this.btnDeleteUser.Text = "Odebrat uživatele";
            this.btnDeleteUser.UseVisualStyleBackColor = true;
            this.btnDeleteUser.Visible = false;
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // tabStock
            // 
            this.tabStock.BackColor = System.Drawing.Color.White;
            this.tabStock.Controls.Add(this.btnExportStock);
            this.tabStock.Controls.Add(this.btnExportProducts__Norlevan);
            this.tabStock.Controls.Add(this.btnImportProducts__Norlevan);
            this.tabStock.Controls.Add(this.lblStockTitle);
            this.tabStock.Controls.Add(this.cmbStockCategoryFilter);
            this.tabStock.Controls.Add(this.btnStockSearch);
            this.tabStock.Controls.Add(this.txtStockSearch);
            this.tabStock.Controls.Add(this.pnlStockBottom);
            this.tabStock.Controls.Add(this.picStock);
            this.tabStock.Controls.Add(this.lstStock);
            this.tabStock.Controls.Add(this.lblTooManyStockItems);
            this.tabStock.Location = new System.Drawing.Point(4, 25);
            this.tabStock.Margin = new System.Windows.Forms.Padding(0);
            this.tabStock.Name = "tabStock";
            this.tabStock.Padding = new System.Windows.Forms.Padding(12);
            this.tabStock.Size = new System.Drawing.Size(756, 520);
            this.tabStock.TabIndex = 5;
            this.tabStock.Text = "Sklad";
            // 
            // btnExportStock
            // 
            this.btnExportStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportStock.Location = new System.Drawing.Point(632, 68);
            this.btnExportStock.Margin = new System.Windows.Forms.Padding(0, 3, 3, 6);
            this.btnExportStock.Name = "btnExportStock";
            this.btnExportStock.Size = new System.Drawing.Size(112, 23);
            this.btnExportStock.TabIndex = 29;
            this.btnExportStock.Text = "Exportovat zásoby";
            this.btnExportStock.UseVisualStyleBackColor = true;
            this.btnExportStock.Click += new System.EventHandler(this.btnExportStock_Click);
            // 
            // btnExportProducts__Norlevan
            // 
            this.btnExportProducts__Norlevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportProducts__Norlevan.Location = new System.Drawing.Point(943, 68);
            this.btnExportProducts__Norlevan.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnExportProducts__Norlevan.Name = "btnExportProducts__Norlevan";
            this.btnExportProducts__Norlevan.Size = new System.Drawing.Size(112, 23);
            this.btnExportProducts__Norlevan.TabIndex = 28;
            this.btnExportProducts__Norlevan.Text = "Exportovat zásoby";
            this.btnExportProducts__Norlevan.UseVisualStyleBackColor = true;
            this.btnExportProducts__Norlevan.Visible = false;
            this.btnExportProducts__Norlevan.Click += new System.EventHandler(this.btnExportProducts__Norlevan_Click);
            // 
            // btnImportProducts__Norlevan
            // 
            this.btnImportProducts__Norlevan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportProducts__Norlevan.Location = new System.Drawing.Point(632, 68);
            this.btnImportProducts__Norlevan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 6);
            this.btnImportProducts__Norlevan.Name = "btnImportProducts__Norlevan";
            this.btnImportProducts__Norlevan.Size = new System.Drawing.Size(112, 23);
            this.btnImportProducts__Norlevan.TabIndex = 21;
            this.btnImportProducts__Norlevan.Text = "Importovat zásoby";
            this.btnImportProducts__Norlevan.UseVisualStyleBackColor = true;
            this.btnImportProducts__Norlevan.Visible = false;
            this.btnImportProducts__Norlevan.Click += new System.EventHandler(this.btnImportProducts__Norlevan_Click);
            // 
            // lblStockTitle
            // 
            this.lblStockTitle.AutoSize = true;
            this.lblStockTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblStockTitle.Location = new System.Drawing.Point(45, 15);
            this.lblStockTitle.Name = "lblStockTitle";
            this.lblStockTitle.Size = new System.Drawing.Size(58, 25);
            this.lblStockTitle.TabIndex = 19;
            this.lblStockTitle.Text = "Sklad";
            // 
            // cmbStockCategoryFilter
            // 
            this.cmbStockCategoryFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStockCategoryFilter.FormattingEnabled = true;
            this.cmbStockCategoryFilter.Location = new System.Drawing.Point(12, 69);
            this.cmbStockCategoryFilter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.cmbStockCategoryFilter.Name = "cmbStockCategoryFilter";
            this.cmbStockCategoryFilter.Size = new System.Drawing.Size(140, 21);
            this.cmbStockCategoryFilter.TabIndex = 17;
            this.cmbStockCategoryFilter.SelectedIndexChanged += new System.EventHandler(this.cmbStockCategoryFilter_SelectedIndexChanged);
            // 
            // btnStockSearch
            // 
            this.btnStockSearch.Location = new System.Drawing.Point(364, 68);
            this.btnStockSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnStockSearch.Name = "btnStockSearch";
            this.btnStockSearch.Size = new System.Drawing.Size(82, 23);
            this.btnStockSearch.TabIndex = 16;
            this.btnStockSearch.Text = "Hledat";
            this.btnStockSearch.UseVisualStyleBackColor = true;
            this.btnStockSearch.Click += new System.EventHandler(this.btnStockSearch_Click);
            // 
            // txtStockSearch
            // 
            this.txtStockSearch.Location = new System.Drawing.Point(158, 69);
            this.txtStockSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.txtStockSearch.Name = "txtStockSearch";
            this.txtStockSearch.Size = new System.Drawing.Size(200, 20);
            this.txtStockSearch.TabIndex = 15;
            this.txtStockSearch.Enter += new System.EventHandler(this.txtStockSearch_Enter);
            this.txtStockSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtStockSearch_KeyUp);
            this.txtStockSearch.Leave += new System.EventHandler(this.txtStockSearch_Leave);
            // 
            // pnlStockBottom
            // 
            this.pnlStockBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStockBottom.Controls.Add(this.btnAddStockItem);
            this.pnlStockBottom.Controls.Add(this.btnEditStockItem);
            this.pnlStockBottom.Controls.Add(this.btnDeleteStockItem);
            this.pnlStockBottom.Controls.Add(this.btnResetStock);
            this.pnlStockBottom.Controls.Add(this.btnStock);
            this.pnlStockBottom.Controls.Add(this.btnPrintStock);
            this.pnlStockBottom.Location = new System.Drawing.Point(11, 96);
            this.pnlStockBottom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlStockBottom.Name = "pnlStockBottom";
            this.pnlStockBottom.Size = new System.Drawing.Size(733, 23);
            this.pnlStockBottom.TabIndex = 11;
            // 
            // btnAddStockItem
            // 
            this.btnAddStockItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddStockItem.AutoSize = true;
            this.btnAddStockItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddStockItem.FlatAppearance.BorderSize = 0;
            this.btnAddStockItem.Location = new System.Drawing.Point(0, 0);
            this.btnAddStockItem.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddStockItem.Name = "btnAddStockItem";
            this.btnAddStockItem.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnAddStockItem.Size = new System.Drawing.Size(97, 23);
            this.btnAddStockItem.TabIndex = 1;
            this.btnAddStockItem.Text = "Přidat položku";
            this.btnAddStockItem.UseVisualStyleBackColor = true;
            this.btnAddStockItem.Click += new System.EventHandler(this.btnAddStockItem_Click);
            // 
            // btnEditStockItem
            // 
            this.btnEditStockItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditStockItem.AutoSize = true;
            this.btnEditStockItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditStockItem.Location = new System.Drawing.Point(100, 0);
            this.btnEditStockItem.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditStockItem.Name = "btnEditStockItem";
            this.btnEditStockItem.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditStockItem.Size = new System.Drawing.Size(103, 23);
            this.btnEditStockItem.TabIndex = 16;
            this.btnEditStockItem.Text = "Upravit položku";
            this.btnEditStockItem.UseVisualStyleBackColor = true;
            this.btnEditStockItem.Visible = false;
            this.btnEditStockItem.Click += new System.EventHandler(this.btnEditStockItem_Click);
            // 
            // btnDeleteStockItem
            // 
            this.btnDeleteStockItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteStockItem.AutoSize = true;
            this.btnDeleteStockItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteStockItem.Location = new System.Drawing.Point(206, 0);
            this.btnDeleteStockItem.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteStockItem.Name = "btnDeleteStockItem";
            this.btnDeleteStockItem.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnDeleteStockItem.Size = new System.Drawing.Size(107, 23);
            this.btnDeleteStockItem.TabIndex = 17;
            this.btnDeleteStockItem.Text = "Odebrat položku";
            this.btnDeleteStockItem.UseVisualStyleBackColor = true;
            this.btnDeleteStockItem.Visible = false;
            this.btnDeleteStockItem.Click += new System.EventHandler(this.btnDeleteStockItem_Click);
            // 
            // btnResetStock
            // 
            this.btnResetStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetStock.AutoSize = true;
            this.btnResetStock.Location = new System.Drawing.Point(316, 0);
            this.btnResetStock.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnResetStock.Name = "btnResetStock";
            this.btnResetStock.Size = new System.Drawing.Size(98, 23);
            this.btnResetStock.TabIndex = 22;
            this.btnResetStock.Text = "Vynulovat sklad";
            this.btnResetStock.UseVisualStyleBackColor = true;
            this.btnResetStock.Click += new System.EventHandler(this.btnResetStock_Click);
            // 
            // btnStock
            // 
            this.btnStock.Location = new System.Drawing.Point(417, 0);
            this.btnStock.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnStock.Name = "btnStock";
            this.btnStock.Size = new System.Drawing.Size(138, 23);
            this.btnStock.TabIndex = 23;
            this.btnStock.Text = "Naskladnit / vyskladnit";
            this.btnStock.UseVisualStyleBackColor = true;
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            // 
            // btnPrintStock
            // 
            this.btnPrintStock.AutoSize = true;
            this.btnPrintStock.Location = new System.Drawing.Point(558, 0);
            this.btnPrintStock.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnPrintStock.Name = "btnPrintStock";
            this.btnPrintStock.Size = new System.Drawing.Size(98, 23);
            this.btnPrintStock.TabIndex = 24;
            this.btnPrintStock.Text = "Vytisknout";
            this.btnPrintStock.UseVisualStyleBackColor = true;
            this.btnPrintStock.Click += new System.EventHandler(this.btnPrintStock_Click);
            // 
            // picStock
            // 
            this.picStock.Image = global::SyroFen.CytaVik.Properties.Resources.IconStock;
            this.picStock.Location = new System.Drawing.Point(15, 15);
            this.picStock.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            this.picStock.Name = "picStock";
            this.picStock.Size = new System.Drawing.Size(24, 24);
            this.picStock.TabIndex = 20;
            this.picStock.TabStop = false;
            // 
            // lstStock
            // 
            this.lstStock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstStock.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmStockItemName,
            this.clmStockItemCategory,
            this.clmStockItemQuantity,
            this.clmStockItemUnit,
            this.clmStockItemPrice,
            this.clmStockItemSellingPrice,
            this.clmStockItemAlarm,
            this.clmStockItemLastUpdate});
            this.lstStock.FullRowSelect = true;
            this.lstStock.HideSelection = false;
            this.lstStock.Location = new System.Drawing.Point(12, 125);
            this.lstStock.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstStock.MultiSelect = false;
            this.lstStock.Name = "lstStock";
            this.lstStock.ShowGroups = false;
            this.lstStock.Size = new System.Drawing.Size(732, 383);
            this.lstStock.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstStock.TabIndex = 10;
            this.lstStock.UseCompatibleStateImageBehavior = false;
            this.lstStock.View = System.Windows.Forms.View.Details;
            this.lstStock.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstStock_ColumnClick);
            this.lstStock.SelectedIndexChanged += new System.EventHandler(this.lstStock_SelectedIndexChanged);
            this.lstStock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstStock_KeyDown);
            this.lstStock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstStock_KeyUp);
            this.lstStock.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstStock_MouseDoubleClick);
            // 
            // clmStockItemName
            // 
            this.clmStockItemName.Text = "Název položky";
            this.clmStockItemName.Width = 180;
            // 
            // clmStockItemCategory
            // 
            this.clmStockItemCategory.Text = "Kategorie";
            this.clmStockItemCategory.Width = 160;
            // 
            // clmStockItemQuantity
            // 
            this.clmStockItemQuantity.Text = "Skladem";
            this.clmStockItemQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.clmStockItemQuantity.Width = 70;
            // 
            // clmStockItemUnit
            // 
            this.clmStockItemUnit.Text = "Jedn.";
            this.clmStockItemUnit.Width = 70;
            // 
            // clmStockItemPrice
            // 
            this.clmStockItemPrice.Text = "Nák. cena";
            this.clmStockItemPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.clmStockItemPrice.Width = 100;
            // 
            // clmStockItemSellingPrice
            // 
            this.clmStockItemSellingPrice.Text = "Prod. cena";
            this.clmStockItemSellingPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.clmStockItemSellingPrice.Width = 100;
            // 
            // clmStockItemAlarm
            // 
            this.clmStockItemAlarm.Text = "Upozornit";
            this.clmStockItemAlarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.clmStockItemAlarm.Width = 70;
            // 
            // clmStockItemLastUpdate
            // 
            this.clmStockItemLastUpdate.Text = "Naskladnění";
            this.clmStockItemLastUpdate.Width = 120;
            // 
            // lblTooManyStockItems
            // 
            this.lblTooManyStockItems.AutoSize = true;
            this.lblTooManyStockItems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTooManyStockItems.Location = new System.Drawing.Point(452, 73);
            this.lblTooManyStockItems.Name = "lblTooManyStockItems";
            this.lblTooManyStockItems.Size = new System.Drawing.Size(401, 13);
            this.lblTooManyStockItems.TabIndex = 27;
            this.lblTooManyStockItems.Text = "K zobrazení je příliš mnoho skladových položek, zobrazeno je pouze prvních 1000!";
            this.lblTooManyStockItems.Visible = false;
            // 
            // tabWeightingScale
            // 
            this.tabWeightingScale.BackColor = System.Drawing.Color.White;
            this.tabWeightingScale.Controls.Add(this.btnAutodetectWeightingScaleCommunication);
            this.tabWeightingScale.Controls.Add(this.lblWeightingScaleSaved);
            this.tabWeightingScale.Controls.Add(this.btnSaveWeightingScale);
            this.tabWeightingScale.Controls.Add(lblWeightingScaleBaudRateUnit);
            this.tabWeightingScale.Controls.Add(this.cmbWeightingScaleBaudRate);
            this.tabWeightingScale.Controls.Add(lblWeightingScaleBaudRate);
            this.tabWeightingScale.Controls.Add(this.cmbWeightingScalePortName);
            this.tabWeightingScale.Controls.Add(lblWeightingScalePortName);
            this.tabWeightingScale.Controls.Add(lblWeightingScaleCommunication);
            this.tabWeightingScale.Controls.Add(lblWeightingScale);
            this.tabWeightingScale.Controls.Add(this.cmbWeightingScale);
            this.tabWeightingScale.Controls.Add(lblWeightScaleTitle);
            this.tabWeightingScale.Controls.Add(picWeightingScale);
            this.tabWeightingScale.Location = new System.Drawing.Point(4, 25);
            this.tabWeightingScale.Name = "tabWeightingScale";
            this.tabWeightingScale.Padding = new System.Windows.Forms.Padding(3);
            this.tabWeightingScale.Size = new System.Drawing.Size(756, 520);
            this.tabWeightingScale.TabIndex = 8;
            this.tabWeightingScale.Text = "Váha";
            // 
            // btnAutodetectWeightingScaleCommunication
            // 
            this.btnAutodetectWeightingScaleCommunication.Enabled = false;
            this.btnAutodetectWeightingScaleCommunication.Location = new System.Drawing.Point(145, 163);
            this.btnAutodetectWeightingScaleCommunication.Margin = new System.Windows.Forms.Padding(3, 24, 3, 3);
            this.btnAutodetectWeightingScaleCommunication.Name = "btnAutodetectWeightingScaleCommunication";
            this.btnAutodetectWeightingScaleCommunication.Size = new System.Drawing.Size(112, 23);
            this.btnAutodetectWeightingScaleCommunication.TabIndex = 68;
            this.btnAutodetectWeightingScaleCommunication.Text = "Autodetekce";
            this.btnAutodetectWeightingScaleCommunication.UseVisualStyleBackColor = true;
            this.btnAutodetectWeightingScaleCommunication.Click += new System.EventHandler(this.btnAutodetectWeightingScaleCommunication_Click);
            // 
            // lblWeightingScaleSaved
            // 
            this.lblWeightingScaleSaved.AutoSize = true;
            this.lblWeightingScaleSaved.ForeColor = System.Drawing.Color.Green;
            this.lblWeightingScaleSaved.Location = new System.Drawing.Point(241, 274);
            this.lblWeightingScaleSaved.Name = "lblWeightingScaleSaved";
            this.lblWeightingScaleSaved.Size = new System.Drawing.Size(143, 13);
            this.lblWeightingScaleSaved.TabIndex = 67;
            this.lblWeightingScaleSaved.Text = "Nastavení úspěšně uloženo.";
            this.lblWeightingScaleSaved.Visible = false;
            // 
            // btnSaveWeightingScale
            // 
            this.btnSaveWeightingScale.Location = new System.Drawing.Point(145, 267);
            this.btnSaveWeightingScale.Margin = new System.Windows.Forms.Padding(3, 24, 3, 3);
            this.btnSaveWeightingScale.Name = "btnSaveWeightingScale";
            this.btnSaveWeightingScale.Size = new System.Drawing.Size(90, 27);
            this.btnSaveWeightingScale.TabIndex = 66;
            this.btnSaveWeightingScale.Text = "Uložit změny";
            this.btnSaveWeightingScale.UseVisualStyleBackColor = true;
            this.btnSaveWeightingScale.Click += new System.EventHandler(this.btnSaveWeightingScale_Click);
            // 
            // cmbWeightingScaleBaudRate
            // 
            this.cmbWeightingScaleBaudRate.FormattingEnabled = true;
            this.cmbWeightingScaleBaudRate.Items.AddRange(new object[] {
            "19200",
            "9600",
            "4800",
            "2400",
            "1200",
            "600"});
            this.cmbWeightingScaleBaudRate.Location = new System.Drawing.Point(145, 219);
            this.cmbWeightingScaleBaudRate.Name = "cmbWeightingScaleBaudRate";
            this.cmbWeightingScaleBaudRate.Size = new System.Drawing.Size(112, 21);
            this.cmbWeightingScaleBaudRate.TabIndex = 64;
            // 
            // cmbWeightingScalePortName
            // 
            this.cmbWeightingScalePortName.FormattingEnabled = true;
            this.cmbWeightingScalePortName.Location = new System.Drawing.Point(145, 192);
            this.cmbWeightingScalePortName.Name = "cmbWeightingScalePortName";
            this.cmbWeightingScalePortName.Size = new System.Drawing.Size(112, 21);
            this.cmbWeightingScalePortName.TabIndex = 62;
            // 
            // cmbWeightingScale
            // 
            this.cmbWeightingScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeightingScale.FormattingEnabled = true;
            this.cmbWeightingScale.Location = new System.Drawing.Point(145, 69);
            this.cmbWeightingScale.Name = "cmbWeightingScale";
            this.cmbWeightingScale.Size = new System.Drawing.Size(195, 21);
            this.cmbWeightingScale.TabIndex = 52;
            this.cmbWeightingScale.SelectedIndexChanged += new System.EventHandler(this.cmbWeightingScale_SelectedIndexChanged);
            // 
            // tabCustomers
            // 
            this.tabCustomers.BackColor = System.Drawing.Color.White;
            this.tabCustomers.Controls.Add(this.picCustomerGroups);
            this.tabCustomers.Controls.Add(this.lblCustomesTitle);
            this.tabCustomers.Controls.Add(this.lstCustomers);
            this.tabCustomers.Controls.Add(this.pnlCustomer);
            this.tabCustomers.Location = new System.Drawing.Point(4, 25);
            this.tabCustomers.Margin = new System.Windows.Forms.Padding(0);
            this.tabCustomers.Name = "tabCustomers";
            this.tabCustomers.Padding = new System.Windows.Forms.Padding(12);
            this.tabCustomers.Size = new System.Drawing.Size(756, 520);
            this.tabCustomers.TabIndex = 9;
            this.tabCustomers.Text = "Zákazníci";
            // 
            // picCustomerGroups
            // 
            this.picCustomerGroups.Image = global::SyroFen.CytaVik.Properties.Resources.IconCustomerGroups;
            this.picCustomerGroups.Location = new System.Drawing.Point(15, 15);
            this.picCustomerGroups.Margin = new System.Windows.Forms.Padding(15, 15, 3, 15);
            this.picCustomerGroups.Name = "picCustomerGroups";
            this.picCustomerGroups.Size = new System.Drawing.Size(24, 24);
            this.picCustomerGroups.TabIndex = 22;
            this.picCustomerGroups.TabStop = false;
            // 
            // lblCustomesTitle
            // 
            this.lblCustomesTitle.AutoSize = true;
            this.lblCustomesTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCustomesTitle.Location = new System.Drawing.Point(45, 15);
            this.lblCustomesTitle.Name = "lblCustomesTitle";
            this.lblCustomesTitle.Size = new System.Drawing.Size(92, 25);
            this.lblCustomesTitle.TabIndex = 21;
            this.lblCustomesTitle.Text = "Zákazníci";
            // 
            // lstCustomers
            // 
            this.lstCustomers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCustomers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeaderElement,
            this.clmCustomerName,
            this.clmCustomerAddress,
            this.clmCustomerIC,
            this.clmCustomerDIC,
            this.clmCustomerDiscount,
            columnHeaderGroup});
            this.lstCustomers.FullRowSelect = true;
            this.lstCustomers.HideSelection = false;
            this.lstCustomers.Location = new System.Drawing.Point(12, 98);
            this.lstCustomers.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstCustomers.MultiSelect = false;
            this.lstCustomers.Name = "lstCustomers";
            this.lstCustomers.ShowGroups = false;
            this.lstCustomers.Size = new System.Drawing.Size(732, 410);
            this.lstCustomers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstCustomers.TabIndex = 9;
            this.lstCustomers.UseCompatibleStateImageBehavior = false;
            this.lstCustomers.View = System.Windows.Forms.View.Details;
            this.lstCustomers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCustomers_ColumnClick);
            this.lstCustomers.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstCustomers_ItemSelectionChanged);
            this.lstCustomers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCustomers_KeyDown);
            this.lstCustomers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstCustomers_KeyUp);
            this.lstCustomers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstCustomers_MouseDoubleClick);
            // 
            // clmCustomerName
            // 
            this.clmCustomerName.Text = "Jméno";
            this.clmCustomerName.Width = 180;
            // 
            // clmCustomerAddress
            // 
            this.clmCustomerAddress.Text = "Adresa";
            this.clmCustomerAddress.Width = 240;
            // 
            // clmCustomerIC
            // 
            this.clmCustomerIC.Text = "IČ";
            this.clmCustomerIC.Width = 90;
            // 
            // clmCustomerDIC
            // 
            this.clmCustomerDIC.Text = "DIČ";
            this.clmCustomerDIC.Width = 90;
            // 
            // clmCustomerDiscount
            // 
            this.clmCustomerDiscount.Text = "Sleva";
            this.clmCustomerDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCustomer.Controls.Add(this.btnAddCustomer);
            this.pnlCustomer.Controls.Add(this.btnEditCustomer);
            this.pnlCustomer.Controls.Add(this.btnDeleteCustomer);
            this.pnlCustomer.Location = new System.Drawing.Point(11, 69);
            this.pnlCustomer.Margin = new System.Windows.Forms.Padding(0, 25, 0, 6);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(733, 23);
            this.pnlCustomer.TabIndex = 8;
            // 
            // btnAddCustomer
            // 
            this.btnAddCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddCustomer.AutoSize = true;
            this.btnAddCustomer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddCustomer.FlatAppearance.BorderSize = 0;
            this.btnAddCustomer.Location = new System.Drawing.Point(0, 0);
            this.btnAddCustomer.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddCustomer.Name = "btnAddCustomer";
            this.btnAddCustomer.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnAddCustomer.Size = new System.Drawing.Size(110, 23);
            this.btnAddCustomer.TabIndex = 1;
            this.btnAddCustomer.Text = "Přidat zákazníka";
            this.btnAddCustomer.UseVisualStyleBackColor = true;
            this.btnAddCustomer.Click += new System.EventHandler(this.btnAddCustomer_Click);
            // 
            // btnEditCustomer
            // 
            this.btnEditCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditCustomer.AutoSize = true;
            this.btnEditCustomer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditCustomer.Location = new System.Drawing.Point(113, 0);
            this.btnEditCustomer.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditCustomer.Name = "btnEditCustomer";
            this.btnEditCustomer.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditCustomer.Size = new System.Drawing.Size(116, 23);
            this.btnEditCustomer.TabIndex = 16;
            this.btnEditCustomer.Text = "Upravit zákazníka";
            this.btnEditCustomer.UseVisualStyleBackColor = true;
            this.btnEditCustomer.Visible = false;
            this.btnEditCustomer.Click += new System.EventHandler(this.btnEditCustomer_Click);
            // 
            // btnDeleteCustomer
            // 
            this.btnDeleteCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteCustomer.AutoSize = true;
            this.btnDeleteCustomer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteCustomer.Location = new System.Drawing.Point(232, 0);
            this.btnDeleteCustomer.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteCustomer.Name = "btnDeleteCustomer";
            this.btnDeleteCustomer.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnDeleteCustomer.Size = new System.Drawing.Size(120, 23);
            this.btnDeleteCustomer.TabIndex = 17;
            this.btnDeleteCustomer.Text = "Odebrat zákazníka";
            this.btnDeleteCustomer.UseVisualStyleBackColor = true;
            this.btnDeleteCustomer.Visible = false;
            this.btnDeleteCustomer.Click += new System.EventHandler(this.btnDeleteCustomer_Click);
            // 
            // tabStockMovements
            // 
            this.tabStockMovements.BackColor = System.Drawing.Color.White;
            this.tabStockMovements.Controls.Add(this.txtStockMovementSearch);
            this.tabStockMovements.Controls.Add(this.btnStockMovementsExport);
            this.tabStockMovements.Controls.Add(lblStockMovementsDirection);
            this.tabStockMovements.Controls.Add(lblStockMovementsDateTimeTo);
            this.tabStockMovements.Controls.Add(lblStockMovementsDateTimeFrom);
            this.tabStockMovements.Controls.Add(this.chkStockMovementsIncludeOrders);
            this.tabStockMovements.Controls.Add(this.cmbStockMovementsDirection);
            this.tabStockMovements.Controls.Add(this.dtpStockMovementsTo);
            this.tabStockMovements.Controls.Add(this.dtpStockMovementsFrom);
            this.tabStockMovements.Controls.Add(this.lstStockMovements);
            this.tabStockMovements.Controls.Add(lblStockMovementsTitle);
            this.tabStockMovements.Controls.Add(this.btnStockMovementsSearch);
            this.tabStockMovements.Controls.Add(picStockMovements);
            this.tabStockMovements.Location = new System.Drawing.Point(4, 25);
            this.tabStockMovements.Name = "tabStockMovements";
            this.tabStockMovements.Padding = new System.Windows.Forms.Padding(3);
            this.tabStockMovements.Size = new System.Drawing.Size(756, 520);
            this.tabStockMovements.TabIndex = 10;
            this.tabStockMovements.Text = "Pohyb skladu";
            // 
            // txtStockMovementSearch
            // 
            this.txtStockMovementSearch.Location = new System.Drawing.Point(12, 69);
            this.txtStockMovementSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.txtStockMovementSearch.Name = "txtStockMovementSearch";
            this.txtStockMovementSearch.Size = new System.Drawing.Size(200, 20);
            this.txtStockMovementSearch.TabIndex = 35;
            // 
            // btnStockMovementsExport
            // 
            this.btnStockMovementsExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStockMovementsExport.Location = new System.Drawing.Point(647, 68);
            this.btnStockMovementsExport.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnStockMovementsExport.Name = "btnStockMovementsExport";
            this.btnStockMovementsExport.Size = new System.Drawing.Size(97, 23);
            this.btnStockMovementsExport.TabIndex = 34;
            this.btnStockMovementsExport.Text = "Export do CSV";
            this.btnStockMovementsExport.UseVisualStyleBackColor = true;
            this.btnStockMovementsExport.Click += new System.EventHandler(this.btnStockMovementsExport_Click);
            // 
            // chkStockMovementsIncludeOrders
            // 
            this.chkStockMovementsIncludeOrders.AutoSize = true;
            this.chkStockMovementsIncludeOrders.Checked = true;
            this.chkStockMovementsIncludeOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStockMovementsIncludeOrders.Location = new System.Drawing.Point(787, 71);
            this.chkStockMovementsIncludeOrders.Name = "chkStockMovementsIncludeOrders";
            this.chkStockMovementsIncludeOrders.Size = new System.Drawing.Size(127, 17);
            this.chkStockMovementsIncludeOrders.TabIndex = 30;
            this.chkStockMovementsIncludeOrders.Text = "Zahrnout objednávky";
            this.chkStockMovementsIncludeOrders.UseVisualStyleBackColor = true;
            // 
            // cmbStockMovementsDirection
            // 
            this.cmbStockMovementsDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStockMovementsDirection.FormattingEnabled = true;
            this.cmbStockMovementsDirection.Items.AddRange(new object[] {
            "Vše",
            "Naskladnění",
            "Vyskladnění"});
            this.cmbStockMovementsDirection.Location = new System.Drawing.Point(676, 69);
            this.cmbStockMovementsDirection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.cmbStockMovementsDirection.Name = "cmbStockMovementsDirection";
            this.cmbStockMovementsDirection.Size = new System.Drawing.Size(105, 21);
            this.cmbStockMovementsDirection.TabIndex = 29;
            // 
            // dtpStockMovementsTo
            // 
            this.dtpStockMovementsTo.CustomFormat = "d. MMMM yyyy 23:59";
            this.dtpStockMovementsTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStockMovementsTo.Location = new System.Drawing.Point(454, 69);
            this.dtpStockMovementsTo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.dtpStockMovementsTo.Name = "dtpStockMovementsTo";
            this.dtpStockMovementsTo.Size = new System.Drawing.Size(170, 20);
            this.dtpStockMovementsTo.TabIndex = 28;
            // 
            // dtpStockMovementsFrom
            // 
            this.dtpStockMovementsFrom.CustomFormat = "d. MMMM yyyy 00:00";
            this.dtpStockMovementsFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStockMovementsFrom.Location = new System.Drawing.Point(248, 69);
            this.dtpStockMovementsFrom.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.dtpStockMovementsFrom.Name = "dtpStockMovementsFrom";
            this.dtpStockMovementsFrom.Size = new System.Drawing.Size(170, 20);
            this.dtpStockMovementsFrom.TabIndex = 27;
            // 
            // lstStockMovements
            // 
            this.lstStockMovements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstStockMovements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeaderDateTime,
            this.clmStockMovementsItem,
            columnHeaderQuantity,
            this.clmStockMovementsReceipt,
            columnHeaderDirection});
            this.lstStockMovements.FullRowSelect = true;
            this.lstStockMovements.HideSelection = false;
            this.lstStockMovements.Location = new System.Drawing.Point(12, 95);
            this.lstStockMovements.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstStockMovements.MultiSelect = false;
            this.lstStockMovements.Name = "lstStockMovements";
            this.lstStockMovements.ShowGroups = false;
            this.lstStockMovements.Size = new System.Drawing.Size(732, 415);
            this.lstStockMovements.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstStockMovements.TabIndex = 26;
            this.lstStockMovements.UseCompatibleStateImageBehavior = false;
            this.lstStockMovements.View = System.Windows.Forms.View.Details;
            // 
            // clmStockMovementsItem
            // 
            this.clmStockMovementsItem.Text = "Položka";
            this.clmStockMovementsItem.Width = 180;
            // 
            // clmStockMovementsReceipt
            // 
            this.clmStockMovementsReceipt.Text = "Účtenka";
            this.clmStockMovementsReceipt.Width = 110;
            // 
            // btnStockMovementsSearch
            // 
            this.btnStockMovementsSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStockMovementsSearch.Location = new System.Drawing.Point(662, 15);
            this.btnStockMovementsSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.btnStockMovementsSearch.Name = "btnStockMovementsSearch";
            this.btnStockMovementsSearch.Size = new System.Drawing.Size(82, 23);
            this.btnStockMovementsSearch.TabIndex = 22;
            this.btnStockMovementsSearch.Text = "Zobrazit";
            this.btnStockMovementsSearch.UseVisualStyleBackColor = true;
            this.btnStockMovementsSearch.Click += new System.EventHandler(this.btnStockMovementsSearch_Click);
            // 
            // tabMapEditor
            // 
            this.tabMapEditor.BackColor = System.Drawing.Color.White;
            this.tabMapEditor.Controls.Add(lblMapEditorTitle);
            this.tabMapEditor.Controls.Add(this.mapEditor);
            this.tabMapEditor.Controls.Add(picMapEditor);
            this.tabMapEditor.Location = new System.Drawing.Point(4, 25);
            this.tabMapEditor.Name = "tabMapEditor";
            this.tabMapEditor.Padding = new System.Windows.Forms.Padding(3);
            this.tabMapEditor.Size = new System.Drawing.Size(756, 520);
            this.tabMapEditor.TabIndex = 11;
            this.tabMapEditor.Text = "Mapka";
            // 
            // mapEditor
            // 
            this.mapEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mapEditor.Location = new System.Drawing.Point(11, 69);
            this.mapEditor.Name = "mapEditor";
            this.mapEditor.Size = new System.Drawing.Size(737, 443);
            this.mapEditor.TabIndex = 0;
            // 
            // tabTables
            // 
            this.tabTables.BackColor = System.Drawing.Color.White;
            this.tabTables.Controls.Add(this.lstTables);
            this.tabTables.Controls.Add(this.pnlTable);
            this.tabTables.Controls.Add(lblTableTitle);
            this.tabTables.Controls.Add(picTables);
            this.tabTables.Location = new System.Drawing.Point(4, 25);
            this.tabTables.Name = "tabTables";
            this.tabTables.Padding = new System.Windows.Forms.Padding(3);
            this.tabTables.Size = new System.Drawing.Size(756, 520);
            this.tabTables.TabIndex = 12;
            this.tabTables.Text = "Stoly";
            // 
            // lstTables
            // 
            this.lstTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeaderTableName,
            columnHeaderMapsGroup});
            this.lstTables.FullRowSelect = true;
            this.lstTables.HideSelection = false;
            this.lstTables.Location = new System.Drawing.Point(12, 98);
            this.lstTables.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstTables.MultiSelect = false;
            this.lstTables.Name = "lstTables";
            this.lstTables.ShowGroups = false;
            this.lstTables.Size = new System.Drawing.Size(732, 410);
            this.lstTables.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstTables.TabIndex = 29;
            this.lstTables.UseCompatibleStateImageBehavior = false;
            this.lstTables.View = System.Windows.Forms.View.Details;
            this.lstTables.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstTables_ColumnClick);
            this.lstTables.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstTables_ItemSelectionChanged);
            this.lstTables.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstTables_KeyDown);
            this.lstTables.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstTables_KeyUp);
            this.lstTables.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstTables_MouseDoubleClick);
            // 
            // pnlTable
            // 
            this.pnlTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTable.Controls.Add(this.btnAddTable);
            this.pnlTable.Controls.Add(this.btnEditTable);
            this.pnlTable.Controls.Add(this.btnDeleteTable);
            this.pnlTable.Location = new System.Drawing.Point(11, 69);
            this.pnlTable.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(733, 23);
            this.pnlTable.TabIndex = 28;
            // 
            // btnAddTable
            // 
            this.btnAddTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddTable.AutoSize = true;
            this.btnAddTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddTable.FlatAppearance.BorderSize = 0;
            this.btnAddTable.Location = new System.Drawing.Point(0, 0);
            this.btnAddTable.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnAddTable.Size = new System.Drawing.Size(76, 23);
            this.btnAddTable.TabIndex = 1;
            this.btnAddTable.Text = "Přidat stůl";
            this.btnAddTable.UseVisualStyleBackColor = true;
            this.btnAddTable.Click += new System.EventHandler(this.btnAddTable_Click);
            // 
            // btnEditTable
            // 
            this.btnEditTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditTable.AutoSize = true;
            this.btnEditTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditTable.Location = new System.Drawing.Point(79, 0);
            this.btnEditTable.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditTable.Name = "btnEditTable";
            this.btnEditTable.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditTable.Size = new System.Drawing.Size(82, 23);
            this.btnEditTable.TabIndex = 16;
            this.btnEditTable.Text = "Upravit stůl";
            this.btnEditTable.UseVisualStyleBackColor = true;
            this.btnEditTable.Visible = false;
            this.btnEditTable.Click += new System.EventHandler(this.btnEditTable_Click);
            // 
            // btnDeleteTable
            // 
            this.btnDeleteTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteTable.AutoSize = true;
            this.btnDeleteTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteTable.Location = new System.Drawing.Point(164, 0);
            this.btnDeleteTable.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteTable.Name = "btnDeleteTable";
            this.btnDeleteTable.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnDeleteTable.Size = new System.Drawing.Size(86, 23);
            this.btnDeleteTable.TabIndex = 17;
            this.btnDeleteTable.Text = "Odebrat stůl";
            this.btnDeleteTable.UseVisualStyleBackColor = true;
            this.btnDeleteTable.Visible = false;
            this.btnDeleteTable.Click += new System.EventHandler(this.btnDeleteTable_Click);
            // 
            // tabStockSuppliers
            // 
            this.tabStockSuppliers.BackColor = System.Drawing.Color.White;
            this.tabStockSuppliers.Controls.Add(this.lstStockSuppliers);
            this.tabStockSuppliers.Controls.Add(this.pnlStockSupplier);
            this.tabStockSuppliers.Controls.Add(lblStockSuppliersTitle);
            this.tabStockSuppliers.Controls.Add(picStockSuppliers);
            this.tabStockSuppliers.Location = new System.Drawing.Point(4, 25);
            this.tabStockSuppliers.Name = "tabStockSuppliers";
            this.tabStockSuppliers.Padding = new System.Windows.Forms.Padding(3);
            this.tabStockSuppliers.Size = new System.Drawing.Size(756, 520);
            this.tabStockSuppliers.TabIndex = 13;
            this.tabStockSuppliers.Text = "Dodavatelé";
            // 
            // lstStockSuppliers
            // 
            this.lstStockSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstStockSuppliers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeaderStockSuppliersName,
            columnHeaderStockSuppliersAddress,
            columnHeaderStockSuppliersContact,
            columnHeaderStockSuppliersNote});
            this.lstStockSuppliers.FullRowSelect = true;
            this.lstStockSuppliers.HideSelection = false;
            this.lstStockSuppliers.Location = new System.Drawing.Point(12, 98);
            this.lstStockSuppliers.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstStockSuppliers.MultiSelect = false;
            this.lstStockSuppliers.Name = "lstStockSuppliers";
            this.lstStockSuppliers.ShowGroups = false;
            this.lstStockSuppliers.Size = new System.Drawing.Size(732, 407);
            this.lstStockSuppliers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstStockSuppliers.TabIndex = 33;
            this.lstStockSuppliers.UseCompatibleStateImageBehavior = false;
            this.lstStockSuppliers.View = System.Windows.Forms.View.Details;
            this.lstStockSuppliers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstStockSuppliers_ColumnClick);
            this.lstStockSuppliers.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstStockSuppliers_ItemSelectionChanged);
            this.lstStockSuppliers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstStockSuppliers_KeyDown);
            this.lstStockSuppliers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstStockSuppliers_KeyUp);
            this.lstStockSuppliers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstStockSuppliers_MouseDoubleClick);
            // 
            // pnlStockSupplier
            // 
            this.pnlStockSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStockSupplier.Controls.Add(this.btnAddStockSupplier);
            this.pnlStockSupplier.Controls.Add(this.btnEditStockSupplier);
            this.pnlStockSupplier.Controls.Add(this.btnDeleteStockSupplier);
            this.pnlStockSupplier.Location = new System.Drawing.Point(11, 69);
            this.pnlStockSupplier.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlStockSupplier.Name = "pnlStockSupplier";
            this.pnlStockSupplier.Size = new System.Drawing.Size(733, 23);
            this.pnlStockSupplier.TabIndex = 32;
            // 
            // btnAddStockSupplier
            // 
            this.btnAddStockSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddStockSupplier.AutoSize = true;
            this.btnAddStockSupplier.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddStockSupplier.FlatAppearance.BorderSize = 0;
            this.btnAddStockSupplier.Location = new System.Drawing.Point(0, 0);
            this.btnAddStockSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddStockSupplier.Name = "btnAddStockSupplier";
            this.btnAddStockSupplier.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnAddStockSupplier.Size = new System.Drawing.Size(113, 23);
            this.btnAddStockSupplier.TabIndex = 1;
            this.btnAddStockSupplier.Text = "Přidat dodavatele";
            this.btnAddStockSupplier.UseVisualStyleBackColor = true;
            this.btnAddStockSupplier.Click += new System.EventHandler(this.btnAddStockSupplier_Click);
            // 
            // btnEditStockSupplier
            // 
            this.btnEditStockSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditStockSupplier.AutoSize = true;
            this.btnEditStockSupplier.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditStockSupplier.Location = new System.Drawing.Point(116, 0);
            this.btnEditStockSupplier.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditStockSupplier.Name = "btnEditStockSupplier";
            this.btnEditStockSupplier.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditStockSupplier.Size = new System.Drawing.Size(119, 23);
            this.btnEditStockSupplier.TabIndex = 16;
            this.btnEditStockSupplier.Text = "Upravit dodavatele";
            this.btnEditStockSupplier.UseVisualStyleBackColor = true;
            this.btnEditStockSupplier.Visible = false;
            this.btnEditStockSupplier.Click += new System.EventHandler(this.btnEditStockSupplier_Click);
            // 
            // btnDeleteStockSupplier
            // 
            this.btnDeleteStockSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteStockSupplier.AutoSize = true;
            this.btnDeleteStockSupplier.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteStockSupplier.Location = new System.Drawing.Point(238, 0);
            this.btnDeleteStockSupplier.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteStockSupplier.Name = "btnDeleteStockSupplier";
            this.btnDeleteStockSupplier.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnDeleteStockSupplier.Size = new System.Drawing.Size(123, 23);
            this.btnDeleteStockSupplier.TabIndex = 17;
            this.btnDeleteStockSupplier.Text = "Odebrat dodavatele";
            this.btnDeleteStockSupplier.UseVisualStyleBackColor = true;
            this.btnDeleteStockSupplier.Visible = false;
            this.btnDeleteStockSupplier.Click += new System.EventHandler(this.btnDeleteStockSupplier_Click);
            // 
            // tabCrsTerminal
            // 
            this.tabCrsTerminal.BackColor = System.Drawing.Color.White;
            this.tabCrsTerminal.Controls.Add(this.lstCrsTerminalPositions);
            this.tabCrsTerminal.Controls.Add(this.pnlCrsTerminal);
            this.tabCrsTerminal.Controls.Add(lblCrsTerminalTitle);
            this.tabCrsTerminal.Location = new System.Drawing.Point(4, 25);
            this.tabCrsTerminal.Name = "tabCrsTerminal";
            this.tabCrsTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.tabCrsTerminal.Size = new System.Drawing.Size(756, 520);
            this.tabCrsTerminal.TabIndex = 14;
            this.tabCrsTerminal.Text = "CRS Terminal";
            // 
            // lstCrsTerminalPositions
            // 
            this.lstCrsTerminalPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCrsTerminalPositions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            clmPosition,
            clmPositionProduct});
            this.lstCrsTerminalPositions.FullRowSelect = true;
            this.lstCrsTerminalPositions.HideSelection = false;
            this.lstCrsTerminalPositions.Location = new System.Drawing.Point(12, 98);
            this.lstCrsTerminalPositions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lstCrsTerminalPositions.MultiSelect = false;
            this.lstCrsTerminalPositions.Name = "lstCrsTerminalPositions";
            this.lstCrsTerminalPositions.Size = new System.Drawing.Size(732, 407);
            this.lstCrsTerminalPositions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstCrsTerminalPositions.TabIndex = 37;
            this.lstCrsTerminalPositions.UseCompatibleStateImageBehavior = false;
            this.lstCrsTerminalPositions.View = System.Windows.Forms.View.Details;
            this.lstCrsTerminalPositions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstCrsTerminalPositions_ColumnClick);
            this.lstCrsTerminalPositions.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstCrsTerminalPositions_ItemSelectionChanged);
            this.lstCrsTerminalPositions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCrsTerminalPositions_KeyDown);
            this.lstCrsTerminalPositions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstCrsTerminalPositions_KeyUp);
            this.lstCrsTerminalPositions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstCrsTerminalPositions_MouseDoubleClick);
            // 
            // pnlCrsTerminal
            // 
            this.pnlCrsTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCrsTerminal.Controls.Add(this.btnEditCrsTerminalPosition);
            this.pnlCrsTerminal.Location = new System.Drawing.Point(11, 69);
            this.pnlCrsTerminal.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.pnlCrsTerminal.Name = "pnlCrsTerminal";
            this.pnlCrsTerminal.Size = new System.Drawing.Size(733, 23);
            this.pnlCrsTerminal.TabIndex = 36;
            // 
            // btnEditCrsTerminalPosition
            // 
            this.btnEditCrsTerminalPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditCrsTerminalPosition.AutoSize = true;
            this.btnEditCrsTerminalPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEditCrsTerminalPosition.Location = new System.Drawing.Point(0, 0);
            this.btnEditCrsTerminalPosition.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditCrsTerminalPosition.Name = "btnEditCrsTerminalPosition";
            this.btnEditCrsTerminalPosition.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.btnEditCrsTerminalPosition.Size = new System.Drawing.Size(93, 23);
            this.btnEditCrsTerminalPosition.TabIndex = 16;
            this.btnEditCrsTerminalPosition.Text = "Upravit pozici";
            this.btnEditCrsTerminalPosition.UseVisualStyleBackColor = true;
            this.btnEditCrsTerminalPosition.Visible = false;
            this.btnEditCrsTerminalPosition.Click += new System.EventHandler(this.btnEditCrsTerminalPosition_Click);
            // 
            // tabContent
            // 
            this.tabContent.Location = new System.Drawing.Point(4, 25);
            this.tabContent.Margin = new System.Windows.Forms.Padding(0);
            this.tabContent.Name = "tabContent";
            this.tabContent.Size = new System.Drawing.Size(756, 520);
            this.tabContent.TabIndex = 15;
            // 
            // AdministrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(964, 549);
            this.Controls.Add(this.pnlSidebar);
            this.Controls.Add(this.pnlContent);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 560);
            this.Name = "AdministrationForm";
            this.Text = "Administrace";
            this.Shown += new System.EventHandler(this.AdministrationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(picWeightingScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picStockMovements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picMapEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picStockSuppliers)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.tabCategory.ResumeLayout(false);
            this.tabCategory.PerformLayout();
            this.pnlCategoryBottom.ResumeLayout(false);
            this.tabCompany.ResumeLayout(false);
            this.tabCompany.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompany)).EndInit();
            this.tabPrinters.ResumeLayout(false);
            this.tabPrinters.PerformLayout();
            this.pnlPrintersBottom.ResumeLayout(false);
            this.pnlPrintersBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrinters)).EndInit();
            this.tabUsers.ResumeLayout(false);
            this.tabUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUsers)).EndInit();
            this.pnlUsersBottom.ResumeLayout(false);
            this.pnlUsersBottom.PerformLayout();
            this.tabStock.ResumeLayout(false);
            this.tabStock.PerformLayout();
            this.pnlStockBottom.ResumeLayout(false);
            this.pnlStockBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStock)).EndInit();
            this.tabWeightingScale.ResumeLayout(false);
            this.tabWeightingScale.PerformLayout();
            this.tabCustomers.ResumeLayout(false);
            this.tabCustomers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomerGroups)).EndInit();
            this.pnlCustomer.ResumeLayout(false);
            this.pnlCustomer.PerformLayout();
            this.tabStockMovements.ResumeLayout(false);
            this.tabStockMovements.PerformLayout();
            this.tabMapEditor.ResumeLayout(false);
            this.tabMapEditor.PerformLayout();
            this.tabTables.ResumeLayout(false);
            this.tabTables.PerformLayout();
            this.pnlTable.ResumeLayout(false);
            this.pnlTable.PerformLayout();
            this.tabStockSuppliers.ResumeLayout(false);
            this.tabStockSuppliers.PerformLayout();
            this.pnlStockSupplier.ResumeLayout(false);
            this.pnlStockSupplier.PerformLayout();
            this.tabCrsTerminal.ResumeLayout(false);
            this.tabCrsTerminal.PerformLayout();
            this.pnlCrsTerminal.ResumeLayout(false);
            this.pnlCrsTerminal.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
