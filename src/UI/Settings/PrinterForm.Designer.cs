namespace SyroFen.CytaVik.UI.Settings
{
    partial class PrinterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.FlowLayoutPanel pnlPrintSettings;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterForm));
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.pnlPrintReceipts = new System.Windows.Forms.Panel();
            this.lblReceiptCopies = new System.Windows.Forms.Label();
            this.numReceiptCopies = new System.Windows.Forms.NumericUpDown();
            this.chkPrintReceipts = new System.Windows.Forms.CheckBox();
            this.chkOpenCashDrawer = new System.Windows.Forms.CheckBox();
            this.cmbCashDrawerPin = new System.Windows.Forms.ComboBox();
            this.chkPrintKitchen = new System.Windows.Forms.CheckBox();
            this.chkPrintInfo = new System.Windows.Forms.CheckBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cmbName = new System.Windows.Forms.ComboBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnTest = new System.Windows.Forms.Button();
            this.lnkAdvanced = new System.Windows.Forms.LinkLabel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCharsPerLineHint = new System.Windows.Forms.Label();
            this.lblLineSpacingHint = new System.Windows.Forms.Label();
            this.lblEncodingHint = new System.Windows.Forms.Label();
            this.lblChartableHint = new System.Windows.Forms.Label();
            this.numChartable = new System.Windows.Forms.NumericUpDown();
            this.lblCharsPerLine = new System.Windows.Forms.Label();
            this.numCharsPerLine = new System.Windows.Forms.NumericUpDown();
            this.lblLineSpacing = new System.Windows.Forms.Label();
            this.numLineSpacing = new System.Windows.Forms.NumericUpDown();
            this.cmbEncoding = new System.Windows.Forms.ComboBox();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.lblChartable = new System.Windows.Forms.Label();
            this.cmbManufacturer = new System.Windows.Forms.ComboBox();
            this.lblManufacturer = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblAdvancedDescription = new System.Windows.Forms.Label();
            this.chkPrintBold = new System.Windows.Forms.CheckBox();
            this.chkPrintBarcode = new System.Windows.Forms.CheckBox();
            this.pnlCategories = new SyroFen.CytaVik.UI.Controls.DoubleBufferedPanel();
            pnlPrintSettings = new System.Windows.Forms.FlowLayoutPanel();
            pnlPrintSettings.SuspendLayout();
            this.pnlPrintReceipts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numReceiptCopies)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChartable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCharsPerLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSpacing)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrintSettings
            // 
            pnlPrintSettings.Controls.Add(this.chkEnabled);
            pnlPrintSettings.Controls.Add(this.pnlPrintReceipts);
            pnlPrintSettings.Controls.Add(this.chkOpenCashDrawer);
            pnlPrintSettings.Controls.Add(this.cmbCashDrawerPin);
            pnlPrintSettings.Controls.Add(this.chkPrintKitchen);
            pnlPrintSettings.Controls.Add(this.pnlCategories);
            pnlPrintSettings.Controls.Add(this.chkPrintInfo);
            pnlPrintSettings.Location = new System.Drawing.Point(12, 107);
            pnlPrintSettings.Margin = new System.Windows.Forms.Padding(0);
            pnlPrintSettings.Name = "pnlPrintSettings";
            pnlPrintSettings.Size = new System.Drawing.Size(300, 413);
            pnlPrintSettings.TabIndex = 911;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Checked = true;
            this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            pnlPrintSettings.SetFlowBreak(this.chkEnabled, true);
            this.chkEnabled.Location = new System.Drawing.Point(0, 3);
            this.chkEnabled.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(143, 17);
            this.chkEnabled.TabIndex = 2;
            this.chkEnabled.Text = "Tisknout na této tiskárně";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // pnlPrintReceipts
            // 
            this.pnlPrintReceipts.Controls.Add(this.lblReceiptCopies);
            this.pnlPrintReceipts.Controls.Add(this.numReceiptCopies);
            this.pnlPrintReceipts.Controls.Add(this.chkPrintReceipts);
            pnlPrintSettings.SetFlowBreak(this.pnlPrintReceipts, true);
            this.pnlPrintReceipts.Location = new System.Drawing.Point(36, 26);
            this.pnlPrintReceipts.Margin = new System.Windows.Forms.Padding(36, 3, 0, 0);
            this.pnlPrintReceipts.Name = "pnlPrintReceipts";
            this.pnlPrintReceipts.Size = new System.Drawing.Size(228, 20);
            this.pnlPrintReceipts.TabIndex = 913;
            // 
            // lblReceiptCopies
            // 
            this.lblReceiptCopies.AutoSize = true;
            this.lblReceiptCopies.Location = new System.Drawing.Point(150, 2);
            this.lblReceiptCopies.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblReceiptCopies.Name = "lblReceiptCopies";
            this.lblReceiptCopies.Size = new System.Drawing.Size(25, 13);
            this.lblReceiptCopies.TabIndex = 914;
            this.lblReceiptCopies.Text = "krát";
            // 
            // numReceiptCopies
            // 
            this.numReceiptCopies.Location = new System.Drawing.Point(111, 0);
            this.numReceiptCopies.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.numReceiptCopies.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numReceiptCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReceiptCopies.Name = "numReceiptCopies";
            this.numReceiptCopies.Size = new System.Drawing.Size(36, 20);
            this.numReceiptCopies.TabIndex = 913;
            this.numReceiptCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkPrintReceipts
            // 
            this.chkPrintReceipts.AutoSize = true;
            this.chkPrintReceipts.Location = new System.Drawing.Point(0, 1);
            this.chkPrintReceipts.Margin = new System.Windows.Forms.Padding(0);
            this.chkPrintReceipts.Name = "chkPrintReceipts";
            this.chkPrintReceipts.Size = new System.Drawing.Size(108, 17);
            this.chkPrintReceipts.TabIndex = 3;
            this.chkPrintReceipts.Text = "Tisknout účtenky";
            this.chkPrintReceipts.UseVisualStyleBackColor = true;
            this.chkPrintReceipts.CheckedChanged += new System.EventHandler(this.chkPrintReceipts_CheckedChanged);
            // 
            // chkOpenCashDrawer
            // 
            this.chkOpenCashDrawer.AutoSize = true;
            pnlPrintSettings.SetFlowBreak(this.chkOpenCashDrawer, true);
            this.chkOpenCashDrawer.Location = new System.Drawing.Point(36, 49);
            this.chkOpenCashDrawer.Margin = new System.Windows.Forms.Padding(36, 3, 0, 3);
            this.chkOpenCashDrawer.Name = "chkOpenCashDrawer";
            this.chkOpenCashDrawer.Size = new System.Drawing.Size(228, 17);
            this.chkOpenCashDrawer.TabIndex = 904;
            this.chkOpenCashDrawer.Text = "Při tisku účtenky otevřít pokladní zásuvku";
            this.chkOpenCashDrawer.UseVisualStyleBackColor = true;
            this.chkOpenCashDrawer.Visible = false;
            this.chkOpenCashDrawer.CheckedChanged += new System.EventHandler(this.chkOpenCashDrawer_CheckedChanged);
            // 
            // cmbCashDrawerPin
            // 
            this.cmbCashDrawerPin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            pnlPrintSettings.SetFlowBreak(this.cmbCashDrawerPin, true);
            this.cmbCashDrawerPin.FormattingEnabled = true;
            this.cmbCashDrawerPin.Items.AddRange(new object[] {
            "Pin 2",
            "Pin 5"});
            this.cmbCashDrawerPin.Location = new System.Drawing.Point(36, 72);
            this.cmbCashDrawerPin.Margin = new System.Windows.Forms.Padding(36, 3, 0, 3);
            this.cmbCashDrawerPin.Name = "cmbCashDrawerPin";
            this.cmbCashDrawerPin.Size = new System.Drawing.Size(174, 21);
            this.cmbCashDrawerPin.TabIndex = 905;
            this.cmbCashDrawerPin.Visible = false;
            // 
            // chkPrintKitchen
            // 
            this.chkPrintKitchen.AutoSize = true;
            pnlPrintSettings.SetFlowBreak(this.chkPrintKitchen, true);
            this.chkPrintKitchen.Location = new System.Drawing.Point(18, 99);
            this.chkPrintKitchen.Margin = new System.Windows.Forms.Padding(18, 3, 0, 3);
            this.chkPrintKitchen.Name = "chkPrintKitchen";
            this.chkPrintKitchen.Size = new System.Drawing.Size(125, 17);
            this.chkPrintKitchen.TabIndex = 908;
            this.chkPrintKitchen.Text = "Tisknout objednávky";
            this.chkPrintKitchen.UseVisualStyleBackColor = true;
            this.chkPrintKitchen.CheckedChanged += new System.EventHandler(this.chkPrintKitchen_CheckedChanged);
            // 
            // chkPrintInfo
            // 
            this.chkPrintInfo.AutoSize = true;
            pnlPrintSettings.SetFlowBreak(this.chkPrintInfo, true);
            this.chkPrintInfo.Location = new System.Drawing.Point(18, 384);
            this.chkPrintInfo.Margin = new System.Windows.Forms.Padding(18, 3, 0, 3);
            this.chkPrintInfo.Name = "chkPrintInfo";
            this.chkPrintInfo.Size = new System.Drawing.Size(276, 17);
            this.chkPrintInfo.TabIndex = 4;
            this.chkPrintInfo.Text = "Tisknout informační lístky (statistiky, uzávěrky apod.)";
            this.chkPrintInfo.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(48, 13);
            this.lblName.TabIndex = 14;
            this.lblName.Text = "Tiskárna";
            // 
            // cmbName
            // 
            this.cmbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbName.FormattingEnabled = true;
            this.cmbName.Location = new System.Drawing.Point(12, 25);
            this.cmbName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.cmbName.Name = "cmbName";
            this.cmbName.Size = new System.Drawing.Size(300, 21);
            this.cmbName.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(247)))));
            this.pnlBottom.Controls.Add(this.btnTest);
            this.pnlBottom.Controls.Add(this.lnkAdvanced);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 523);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(664, 47);
            this.pnlBottom.TabIndex = 25;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(415, 12);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1002;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lnkAdvanced
            // 
            this.lnkAdvanced.AutoSize = true;
            this.lnkAdvanced.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lnkAdvanced.Location = new System.Drawing.Point(12, 17);
            this.lnkAdvanced.Name = "lnkAdvanced";
            this.lnkAdvanced.Size = new System.Drawing.Size(102, 13);
            this.lnkAdvanced.TabIndex = 999;
            this.lnkAdvanced.TabStop = true;
            this.lnkAdvanced.Text = "Pokročilé nastavení";
            this.lnkAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAdvanced_LinkClicked);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(496, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1000;
            this.btnSave.Text = "Uložit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(577, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1001;
            this.btnCancel.Text = "Storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCharsPerLineHint
            // 
            this.lblCharsPerLineHint.ForeColor = System.Drawing.Color.Gray;
            this.lblCharsPerLineHint.Location = new System.Drawing.Point(336, 428);
            this.lblCharsPerLineHint.Name = "lblCharsPerLineHint";
            this.lblCharsPerLineHint.Size = new System.Drawing.Size(316, 28);
            this.lblCharsPerLineHint.TabIndex = 107;
            this.lblCharsPerLineHint.Text = "Určuje počet znaků, které lze vytisknout na řádek. Běžně se hodnota pohybuje od 40 do 60 znaků.";
            // 
            // lblLineSpacingHint
            // 
            this.lblLineSpacingHint.ForeColor = System.Drawing.Color.Gray;
            this.lblLineSpacingHint.Location = new System.Drawing.Point(336, 349);
            this.lblLineSpacingHint.Name = "lblLineSpacingHint";
            this.lblLineSpacingHint.Size = new System.Drawing.Size(316, 28);
            this.lblLineSpacingHint.TabIndex = 106;
            this.lblLineSpacingHint.Text = "Určuje velikost mezery mezi jednotlivými řádky textu. Výchozí hodnota je 60.";
            // 
            // lblEncodingHint
            // 
            this.lblEncodingHint.ForeColor = System.Drawing.Color.Gray;
            this.lblEncodingHint.Location = new System.Drawing.Point(336, 244);
            this.lblEncodingHint.Name = "lblEncodingHint";
            this.lblEncodingHint.Size = new System.Drawing.Size(316, 54);
            this.lblEncodingHint.TabIndex = 105;
            this.lblEncodingHint.Text = "Určuje, v jakém znakovém kódování jsou tiskárně posílány texty. Kombinace nastavení Znakové tabulky a Kódování znaků určuje, zda budou znaky tištěny správně a čitelně. Vychozí hodnota je ISO-8859-2.";
            // 
            // lblChartableHint
            // 
            this.lblChartableHint.ForeColor = System.Drawing.Color.Gray;
            this.lblChartableHint.Location = new System.Drawing.Point(336, 125);
            this.lblChartableHint.Name = "lblChartableHint";
            this.lblChartableHint.Size = new System.Drawing.Size(316, 67);
            this.lblChartableHint.TabIndex = 104;
            this.lblChartableHint.Text = resources.GetString("lblChartableHint.Text");
            // 
            // numChartable
            // 
            this.numChartable.Location = new System.Drawing.Point(339, 102);
            this.numChartable.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numChartable.Name = "numChartable";
            this.numChartable.Size = new System.Drawing.Size(52, 20);
            this.numChartable.TabIndex = 900;
            this.numChartable.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCharsPerLine
            // 
            this.lblCharsPerLine.AutoSize = true;
            this.lblCharsPerLine.Location = new System.Drawing.Point(336, 389);
            this.lblCharsPerLine.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblCharsPerLine.Name = "lblCharsPerLine";
            this.lblCharsPerLine.Size = new System.Drawing.Size(87, 13);
            this.lblCharsPerLine.TabIndex = 102;
            this.lblCharsPerLine.Text = "Znaků na řádek:";
            // 
            // numCharsPerLine
            // 
            this.numCharsPerLine.Location = new System.Drawing.Point(339, 405);
            this.numCharsPerLine.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numCharsPerLine.Name = "numCharsPerLine";
            this.numCharsPerLine.Size = new System.Drawing.Size(67, 20);
            this.numCharsPerLine.TabIndex = 903;
            this.numCharsPerLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLineSpacing
            // 
            this.lblLineSpacing.AutoSize = true;
            this.lblLineSpacing.Location = new System.Drawing.Point(336, 310);
            this.lblLineSpacing.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblLineSpacing.Name = "lblLineSpacing";
            this.lblLineSpacing.Size = new System.Drawing.Size(64, 13);
            this.lblLineSpacing.TabIndex = 100;
            this.lblLineSpacing.Text = "Řádkování:";
            // 
            // numLineSpacing
            // 
            this.numLineSpacing.Location = new System.Drawing.Point(339, 326);
            this.numLineSpacing.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numLineSpacing.Name = "numLineSpacing";
            this.numLineSpacing.Size = new System.Drawing.Size(52, 20);
            this.numLineSpacing.TabIndex = 902;
            this.numLineSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLineSpacing.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // cmbEncoding
            // 
            this.cmbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncoding.FormattingEnabled = true;
            this.cmbEncoding.Location = new System.Drawing.Point(339, 220);
            this.cmbEncoding.Name = "cmbEncoding";
            this.cmbEncoding.Size = new System.Drawing.Size(121, 21);
            this.cmbEncoding.TabIndex = 901;
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new System.Drawing.Point(336, 204);
            this.lblEncoding.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(89, 13);
            this.lblEncoding.TabIndex = 97;
            this.lblEncoding.Text = "Kódování znaků:";
            // 
            // lblChartable
            // 
            this.lblChartable.AutoSize = true;
            this.lblChartable.Location = new System.Drawing.Point(336, 86);
            this.lblChartable.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblChartable.Name = "lblChartable";
            this.lblChartable.Size = new System.Drawing.Size(91, 13);
            this.lblChartable.TabIndex = 96;
            this.lblChartable.Text = "Znaková tabulka:";
            // 
            // cmbManufacturer
            // 
            this.cmbManufacturer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManufacturer.FormattingEnabled = true;
            this.cmbManufacturer.Location = new System.Drawing.Point(12, 74);
            this.cmbManufacturer.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.cmbManufacturer.Name = "cmbManufacturer";
            this.cmbManufacturer.Size = new System.Drawing.Size(120, 21);
            this.cmbManufacturer.TabIndex = 108;
            // 
            // lblManufacturer
            // 
            this.lblManufacturer.AutoSize = true;
            this.lblManufacturer.Location = new System.Drawing.Point(9, 58);
            this.lblManufacturer.Name = "lblManufacturer";
            this.lblManufacturer.Size = new System.Drawing.Size(49, 13);
            this.lblManufacturer.TabIndex = 109;
            this.lblManufacturer.Text = "Výrobce:";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(138, 74);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(174, 21);
            this.cmbModel.TabIndex = 110;
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(135, 58);
            this.lblModel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(39, 13);
            this.lblModel.TabIndex = 111;
            this.lblModel.Text = "Model:";
            // 
            // lblAdvancedDescription
            // 
            this.lblAdvancedDescription.Location = new System.Drawing.Point(336, 9);
            this.lblAdvancedDescription.Name = "lblAdvancedDescription";
            this.lblAdvancedDescription.Size = new System.Drawing.Size(316, 65);
            this.lblAdvancedDescription.TabIndex = 112;
            this.lblAdvancedDescription.Text = resources.GetString("lblAdvancedDescription.Text");
            // 
            // chkPrintBold
            // 
            this.chkPrintBold.AutoSize = true;
            this.chkPrintBold.Location = new System.Drawing.Point(339, 468);
            this.chkPrintBold.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.chkPrintBold.Name = "chkPrintBold";
            this.chkPrintBold.Size = new System.Drawing.Size(138, 17);
            this.chkPrintBold.TabIndex = 906;
            this.chkPrintBold.Text = "Tisknout účtenky tučně";
            this.chkPrintBold.UseVisualStyleBackColor = true;
            // 
            // chkPrintBarcode
            // 
            this.chkPrintBarcode.AutoSize = true;
            this.chkPrintBarcode.Location = new System.Drawing.Point(339, 491);
            this.chkPrintBarcode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.chkPrintBarcode.Name = "chkPrintBarcode";
            this.chkPrintBarcode.Size = new System.Drawing.Size(179, 17);
            this.chkPrintBarcode.TabIndex = 907;
            this.chkPrintBarcode.Text = "Tisknout na účtenky čárový kód";
            this.chkPrintBarcode.UseVisualStyleBackColor = true;
            // 
            // pnlCategories
            // 
            this.pnlCategories.AutoScroll = true;
            this.pnlCategories.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlPrintSettings.SetFlowBreak(this.pnlCategories, true);
            this.pnlCategories.Location = new System.Drawing.Point(18, 122);
            this.pnlCategories.Margin = new System.Windows.Forms.Padding(18, 3, 0, 3);
            this.pnlCategories.Name = "pnlCategories";
            this.pnlCategories.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategories.Size = new System.Drawing.Size(282, 256);
            this.pnlCategories.TabIndex = 910;
            this.pnlCategories.Visible = false;
            // 
            // PrinterForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 570);
            this.Controls.Add(pnlPrintSettings);
            this.Controls.Add(this.chkPrintBarcode);
            this.Controls.Add(this.chkPrintBold);
            this.Controls.Add(this.lblAdvancedDescription);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.cmbModel);
            this.Controls.Add(this.lblManufacturer);
            this.Controls.Add(this.cmbManufacturer);
            this.Controls.Add(this.lblCharsPerLineHint);
            this.Controls.Add(this.lblLineSpacingHint);
            this.Controls.Add(this.lblEncodingHint);
            this.Controls.Add(this.lblChartableHint);
            this.Controls.Add(this.numChartable);
            this.Controls.Add(this.lblCharsPerLine);
            this.Controls.Add(this.numCharsPerLine);
            this.Controls.Add(this.lblLineSpacing);
            this.Controls.Add(this.numLineSpacing);
            this.Controls.Add(this.cmbEncoding);
            this.Controls.Add(this.lblEncoding);
            this.Controls.Add(this.lblChartable);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.cmbName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nová tiskárna";
            this.Shown += new System.EventHandler(this.PrinterForm_Shown);
            pnlPrintSettings.ResumeLayout(false);
            pnlPrintSettings.PerformLayout();
            this.pnlPrintReceipts.ResumeLayout(false);
            this.pnlPrintReceipts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numReceiptCopies)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChartable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCharsPerLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSpacing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.CheckBox chkPrintInfo;
        private System.Windows.Forms.CheckBox chkPrintReceipts;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cmbName;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.LinkLabel lnkAdvanced;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lblCharsPerLineHint;
        private System.Windows.Forms.Label lblLineSpacingHint;
        private System.Windows.Forms.Label lblEncodingHint;
        private System.Windows.Forms.Label lblChartableHint;
        private System.Windows.Forms.NumericUpDown numChartable;
        private System.Windows.Forms.Label lblCharsPerLine;
        private System.Windows.Forms.NumericUpDown numCharsPerLine;
        private System.Windows.Forms.Label lblLineSpacing;
        private System.Windows.Forms.NumericUpDown numLineSpacing;
        private System.Windows.Forms.ComboBox cmbEncoding;
        private System.Windows.Forms.Label lblEncoding;
        private System.Windows.Forms.Label lblChartable;
        private System.Windows.Forms.ComboBox cmbManufacturer;
        private System.Windows.Forms.Label lblManufacturer;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblAdvancedDescription;
        private System.Windows.Forms.CheckBox chkOpenCashDrawer;
        private System.Windows.Forms.ComboBox cmbCashDrawerPin;
        private System.Windows.Forms.CheckBox chkPrintBold;
        private System.Windows.Forms.CheckBox chkPrintBarcode;
        private System.Windows.Forms.CheckBox chkPrintKitchen;
        private SyroFen.CytaVik.UI.Controls.DoubleBufferedPanel pnlCategories;
        private System.Windows.Forms.Panel pnlPrintReceipts;
        private System.Windows.Forms.Label lblReceiptCopies;
        private System.Windows.Forms.NumericUpDown numReceiptCopies;
    }
}
