namespace SyroFen.CytaVik.UI.Settings
{
	partial class ProductForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnSaveAndAdd = new System.Windows.Forms.Button();
			this.lnkAdvanced = new System.Windows.Forms.LinkLabel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.numPrice = new System.Windows.Forms.NumericUpDown();
			this.lblPrice = new System.Windows.Forms.Label();
			this.numTax = new System.Windows.Forms.NumericUpDown();
			this.lblCurrency = new System.Windows.Forms.Label();
			this.lblTaxUnit = new System.Windows.Forms.Label();
			this.chkValid = new System.Windows.Forms.CheckBox();
			this.dtpAvailableFromDate = new System.Windows.Forms.DateTimePicker();
			this.dtpAvailableToDate = new System.Windows.Forms.DateTimePicker();
			this.rbAvailableAlways = new System.Windows.Forms.RadioButton();
			this.rbAvailableRange = new System.Windows.Forms.RadioButton();
			this.chkAvailableMonday = new System.Windows.Forms.CheckBox();
			this.chkAvailableTuesday = new System.Windows.Forms.CheckBox();
			this.chkAvailableWednesday = new System.Windows.Forms.CheckBox();
			this.chkAvailableThursday = new System.Windows.Forms.CheckBox();
			this.chkAvailableFriday = new System.Windows.Forms.CheckBox();
			this.chkAvailableSaturday = new System.Windows.Forms.CheckBox();
			this.chkAvailableSunday = new System.Windows.Forms.CheckBox();
			this.dtpAvailableFromTime = new System.Windows.Forms.DateTimePicker();
			this.lblDash = new System.Windows.Forms.Label();
			this.dtpAvailableToTime = new System.Windows.Forms.DateTimePicker();
			this.lblRecipe = new System.Windows.Forms.Label();
			this.rbAvailableDay = new System.Windows.Forms.RadioButton();
			this.dtpAvailableDate = new System.Windows.Forms.DateTimePicker();
			this.pnlNoRecipe = new System.Windows.Forms.Panel();
			this.lblNoRecipe = new System.Windows.Forms.Label();
			this.lnkEditRecipe = new System.Windows.Forms.LinkLabel();
			this.btnPrintRecipe = new System.Windows.Forms.Button();
			this.lblDivider = new System.Windows.Forms.Label();
			this.lblAdvancedSettings = new System.Windows.Forms.Label();
			this.txtUnit = new System.Windows.Forms.TextBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.numNumber = new System.Windows.Forms.NumericUpDown();
			this.lblNumber = new System.Windows.Forms.Label();
			this.lblBarCode = new System.Windows.Forms.Label();
			this.txtBarCode = new System.Windows.Forms.TextBox();
			this.btnAttributes = new System.Windows.Forms.Button();
			this.btnBarCodes = new System.Windows.Forms.Button();
			this.pnlRecipe = new SyroFen.CytaVik.UI.Settings.Controls.RecipePanel();
			this.ttMain = new System.Windows.Forms.ToolTip(this.components);
			this.pnlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTax)).BeginInit();
			this.pnlNoRecipe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(12, 25);
			this.txtName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(274, 20);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(9, 9);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(83, 13);
			this.lblName.TabIndex = 15;
			this.lblName.Text = "Název produktu";
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(245, 246, 247);
			this.pnlBottom.Controls.Add(this.btnSaveAndAdd);
			this.pnlBottom.Controls.Add(this.lnkAdvanced);
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 459);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(502, 47);
			this.pnlBottom.TabIndex = 25;
			// 
			// btnSaveAndAdd
			// 
			this.btnSaveAndAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveAndAdd.Location = new System.Drawing.Point(178, 12);
			this.btnSaveAndAdd.Name = "btnSaveAndAdd";
			this.btnSaveAndAdd.Size = new System.Drawing.Size(150, 23);
			this.btnSaveAndAdd.TabIndex = 29;
			this.btnSaveAndAdd.Text = "Uložit a přidat další";
			this.btnSaveAndAdd.UseVisualStyleBackColor = true;
			this.btnSaveAndAdd.Click += new System.EventHandler(this.btnSaveAndAdd_Click);
			// 
			// lnkAdvanced
			// 
			this.lnkAdvanced.AutoSize = true;
			this.lnkAdvanced.LinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lnkAdvanced.Location = new System.Drawing.Point(12, 17);
			this.lnkAdvanced.Name = "lnkAdvanced";
			this.lnkAdvanced.Size = new System.Drawing.Size(142, 13);
			this.lnkAdvanced.TabIndex = 28;
			this.lnkAdvanced.TabStop = true;
			this.lnkAdvanced.Text = "Zobrazit pokročilé nastavení";
			this.lnkAdvanced.VisitedLinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lnkAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAdvanced_LinkClicked);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(334, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 30;
			this.btnSave.Text = "Uložit";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(415, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 31;
			this.btnCancel.Text = "Storno";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.FormattingEnabled = true;
			this.cmbCategory.Location = new System.Drawing.Point(12, 121);
			this.cmbCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(478, 21);
			this.cmbCategory.TabIndex = 6;
			// 
			// lblCategory
			// 
			this.lblCategory.AutoSize = true;
			this.lblCategory.Location = new System.Drawing.Point(9, 105);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(52, 13);
			this.lblCategory.TabIndex = 53;
			this.lblCategory.Text = "Kategorie";
			// 
			// numPrice
			// 
			this.numPrice.DecimalPlaces = 2;
			this.numPrice.Location = new System.Drawing.Point(12, 73);
			this.numPrice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.numPrice.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			this.numPrice.Minimum = new decimal(new int[] { 999999, 0, 0, -2147483648 });
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(120, 20);
			this.numPrice.TabIndex = 3;
			this.numPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPrice.Enter += new System.EventHandler(this.numPrice_Enter);
			// 
			// lblPrice
			// 
			this.lblPrice.AutoSize = true;
			this.lblPrice.Location = new System.Drawing.Point(9, 57);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(32, 13);
			this.lblPrice.TabIndex = 56;
			this.lblPrice.Text = "Cena";
			// 
			// numTax
			// 
			this.numTax.DecimalPlaces = 1;
			this.numTax.Location = new System.Drawing.Point(164, 73);
			this.numTax.Name = "numTax";
			this.numTax.Size = new System.Drawing.Size(55, 20);
			this.numTax.TabIndex = 4;
			this.numTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numTax.Enter += new System.EventHandler(this.numTax_Enter);
			// 
			// lblCurrency
			// 
			this.lblCurrency.AutoSize = true;
			this.lblCurrency.Location = new System.Drawing.Point(138, 75);
			this.lblCurrency.Name = "lblCurrency";
			this.lblCurrency.Size = new System.Drawing.Size(20, 13);
			this.lblCurrency.TabIndex = 59;
			this.lblCurrency.Text = "Kč";
			// 
			// lblTaxUnit
			// 
			this.lblTaxUnit.AutoSize = true;
			this.lblTaxUnit.Location = new System.Drawing.Point(225, 75);
			this.lblTaxUnit.Name = "lblTaxUnit";
			this.lblTaxUnit.Size = new System.Drawing.Size(41, 13);
			this.lblTaxUnit.TabIndex = 60;
			this.lblTaxUnit.Text = "% DPH";
			// 
			// chkValid
			// 
			this.chkValid.AutoSize = true;
			this.chkValid.Checked = true;
			this.chkValid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkValid.Location = new System.Drawing.Point(12, 280);
			this.chkValid.Margin = new System.Windows.Forms.Padding(3, 15, 3, 6);
			this.chkValid.Name = "chkValid";
			this.chkValid.Size = new System.Drawing.Size(132, 17);
			this.chkValid.TabIndex = 9;
			this.chkValid.Text = "Zobrazovat v nabídce";
			this.chkValid.UseVisualStyleBackColor = true;
			this.chkValid.CheckedChanged += new System.EventHandler(this.chkValid_CheckedChanged);
			// 
			// dtpAvailableFromDate
			// 
			this.dtpAvailableFromDate.CustomFormat = "ddd d. M. yyyy";
			this.dtpAvailableFromDate.Enabled = false;
			this.dtpAvailableFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableFromDate.Location = new System.Drawing.Point(52, 401);
			this.dtpAvailableFromDate.Name = "dtpAvailableFromDate";
			this.dtpAvailableFromDate.Size = new System.Drawing.Size(116, 20);
			this.dtpAvailableFromDate.TabIndex = 14;
			// 
			// dtpAvailableToDate
			// 
			this.dtpAvailableToDate.CustomFormat = "ddd d. M. yyyy";
			this.dtpAvailableToDate.Enabled = false;
			this.dtpAvailableToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableToDate.Location = new System.Drawing.Point(250, 401);
			this.dtpAvailableToDate.Name = "dtpAvailableToDate";
			this.dtpAvailableToDate.Size = new System.Drawing.Size(116, 20);
			this.dtpAvailableToDate.TabIndex = 16;
			// 
			// rbAvailableAlways
			// 
			this.rbAvailableAlways.AutoSize = true;
			this.rbAvailableAlways.Checked = true;
			this.rbAvailableAlways.Location = new System.Drawing.Point(31, 306);
			this.rbAvailableAlways.Name = "rbAvailableAlways";
			this.rbAvailableAlways.Size = new System.Drawing.Size(48, 17);
			this.rbAvailableAlways.TabIndex = 10;
			this.rbAvailableAlways.TabStop = true;
			this.rbAvailableAlways.Text = "Vždy";
			this.rbAvailableAlways.UseVisualStyleBackColor = true;
			// 
			// rbAvailableRange
			// 
			this.rbAvailableRange.AutoSize = true;
			this.rbAvailableRange.Location = new System.Drawing.Point(31, 378);
			this.rbAvailableRange.Name = "rbAvailableRange";
			this.rbAvailableRange.Size = new System.Drawing.Size(165, 17);
			this.rbAvailableRange.TabIndex = 13;
			this.rbAvailableRange.Text = "S časovým omezením od - do";
			this.rbAvailableRange.UseVisualStyleBackColor = true;
			this.rbAvailableRange.CheckedChanged += new System.EventHandler(this.rbAvailableRange_CheckedChanged);
			// 
			// chkAvailableMonday
			// 
			this.chkAvailableMonday.AutoSize = true;
			this.chkAvailableMonday.Checked = true;
			this.chkAvailableMonday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableMonday.Enabled = false;
			this.chkAvailableMonday.Location = new System.Drawing.Point(52, 427);
			this.chkAvailableMonday.Name = "chkAvailableMonday";
			this.chkAvailableMonday.Size = new System.Drawing.Size(62, 17);
			this.chkAvailableMonday.TabIndex = 18;
			this.chkAvailableMonday.Text = "pondělí";
			this.chkAvailableMonday.UseVisualStyleBackColor = true;
			// 
			// chkAvailableTuesday
			// 
			this.chkAvailableTuesday.AutoSize = true;
			this.chkAvailableTuesday.Checked = true;
			this.chkAvailableTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableTuesday.Enabled = false;
			this.chkAvailableTuesday.Location = new System.Drawing.Point(120, 427);
			this.chkAvailableTuesday.Name = "chkAvailableTuesday";
			this.chkAvailableTuesday.Size = new System.Drawing.Size(49, 17);
			this.chkAvailableTuesday.TabIndex = 19;
			this.chkAvailableTuesday.Text = "úterý";
			this.chkAvailableTuesday.UseVisualStyleBackColor = true;
			// 
			// chkAvailableWednesday
			// 
			this.chkAvailableWednesday.AutoSize = true;
			this.chkAvailableWednesday.Checked = true;
			this.chkAvailableWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableWednesday.Enabled = false;
			this.chkAvailableWednesday.Location = new System.Drawing.Point(175, 427);
			this.chkAvailableWednesday.Name = "chkAvailableWednesday";
			this.chkAvailableWednesday.Size = new System.Drawing.Size(56, 17);
			this.chkAvailableWednesday.TabIndex = 20;
			this.chkAvailableWednesday.Text = "středa";
			this.chkAvailableWednesday.UseVisualStyleBackColor = true;
			// 
			// chkAvailableThursday
			// 
			this.chkAvailableThursday.AutoSize = true;
			this.chkAvailableThursday.Checked = true;
			this.chkAvailableThursday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableThursday.Enabled = false;
			this.chkAvailableThursday.Location = new System.Drawing.Point(237, 427);
			this.chkAvailableThursday.Name = "chkAvailableThursday";
			this.chkAvailableThursday.Size = new System.Drawing.Size(59, 17);
			this.chkAvailableThursday.TabIndex = 21;
			this.chkAvailableThursday.Text = "čtvrtek";
			this.chkAvailableThursday.UseVisualStyleBackColor = true;
			// 
			// chkAvailableFriday
			// 
			this.chkAvailableFriday.AutoSize = true;
			this.chkAvailableFriday.Checked = true;
			this.chkAvailableFriday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableFriday.Enabled = false;
			this.chkAvailableFriday.Location = new System.Drawing.Point(302, 427);
			this.chkAvailableFriday.Name = "chkAvailableFriday";
			this.chkAvailableFriday.Size = new System.Drawing.Size(53, 17);
			this.chkAvailableFriday.TabIndex = 22;
			this.chkAvailableFriday.Text = "pátek";
			this.chkAvailableFriday.UseVisualStyleBackColor = true;
			// 
			// chkAvailableSaturday
			// 
			this.chkAvailableSaturday.AutoSize = true;
			this.chkAvailableSaturday.Checked = true;
			this.chkAvailableSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableSaturday.Enabled = false;
			this.chkAvailableSaturday.Location = new System.Drawing.Point(361, 427);
			this.chkAvailableSaturday.Name = "chkAvailableSaturday";
			this.chkAvailableSaturday.Size = new System.Drawing.Size(58, 17);
			this.chkAvailableSaturday.TabIndex = 23;
			this.chkAvailableSaturday.Text = "sobota";
			this.chkAvailableSaturday.UseVisualStyleBackColor = true;
			// 
			// chkAvailableSunday
			// 
			this.chkAvailableSunday.AutoSize = true;
			this.chkAvailableSunday.Checked = true;
			this.chkAvailableSunday.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAvailableSunday.Enabled = false;
			this.chkAvailableSunday.Location = new System.Drawing.Point(425, 427);
			this.chkAvailableSunday.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.chkAvailableSunday.Name = "chkAvailableSunday";
			this.chkAvailableSunday.Size = new System.Drawing.Size(58, 17);
			this.chkAvailableSunday.TabIndex = 24;
			this.chkAvailableSunday.Text = "neděle";
			this.chkAvailableSunday.UseVisualStyleBackColor = true;
			// 
			// dtpAvailableFromTime
			// 
			this.dtpAvailableFromTime.CustomFormat = "HH:mm";
			this.dtpAvailableFromTime.Enabled = false;
			this.dtpAvailableFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableFromTime.Location = new System.Drawing.Point(174, 401);
			this.dtpAvailableFromTime.Name = "dtpAvailableFromTime";
			this.dtpAvailableFromTime.ShowUpDown = true;
			this.dtpAvailableFromTime.Size = new System.Drawing.Size(54, 20);
			this.dtpAvailableFromTime.TabIndex = 15;
			// 
			// lblDash
			// 
			this.lblDash.AutoSize = true;
			this.lblDash.Location = new System.Drawing.Point(234, 404);
			this.lblDash.Name = "lblDash";
			this.lblDash.Size = new System.Drawing.Size(10, 13);
			this.lblDash.TabIndex = 81;
			this.lblDash.Text = "-";
			// 
			// dtpAvailableToTime
			// 
			this.dtpAvailableToTime.CustomFormat = "HH:mm";
			this.dtpAvailableToTime.Enabled = false;
			this.dtpAvailableToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableToTime.Location = new System.Drawing.Point(372, 401);
			this.dtpAvailableToTime.Name = "dtpAvailableToTime";
			this.dtpAvailableToTime.ShowUpDown = true;
			this.dtpAvailableToTime.Size = new System.Drawing.Size(54, 20);
			this.dtpAvailableToTime.TabIndex = 17;
			// 
			// lblRecipe
			// 
			this.lblRecipe.AutoSize = true;
			this.lblRecipe.Location = new System.Drawing.Point(9, 154);
			this.lblRecipe.Name = "lblRecipe";
			this.lblRecipe.Size = new System.Drawing.Size(43, 13);
			this.lblRecipe.TabIndex = 84;
			this.lblRecipe.Text = "Složení";
			// 
			// rbAvailableDay
			// 
			this.rbAvailableDay.AutoSize = true;
			this.rbAvailableDay.Location = new System.Drawing.Point(31, 329);
			this.rbAvailableDay.Name = "rbAvailableDay";
			this.rbAvailableDay.Size = new System.Drawing.Size(115, 17);
			this.rbAvailableDay.TabIndex = 11;
			this.rbAvailableDay.Text = "Pouze zvolený den";
			this.rbAvailableDay.UseVisualStyleBackColor = true;
			this.rbAvailableDay.CheckedChanged += new System.EventHandler(this.rbAvailableDay_CheckedChanged);
			// 
			// dtpAvailableDate
			// 
			this.dtpAvailableDate.CustomFormat = "ddd d. M. yyyy";
			this.dtpAvailableDate.Enabled = false;
			this.dtpAvailableDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableDate.Location = new System.Drawing.Point(52, 352);
			this.dtpAvailableDate.Name = "dtpAvailableDate";
			this.dtpAvailableDate.Size = new System.Drawing.Size(116, 20);
			this.dtpAvailableDate.TabIndex = 12;
			// 
			// pnlNoRecipe
			// 
			this.pnlNoRecipe.BackColor = System.Drawing.Color.FromArgb(245, 246, 247);
			this.pnlNoRecipe.Controls.Add(this.lblNoRecipe);
			this.pnlNoRecipe.Controls.Add(this.lnkEditRecipe);
			this.pnlNoRecipe.Location = new System.Drawing.Point(12, 170);
			this.pnlNoRecipe.Name = "pnlNoRecipe";
			this.pnlNoRecipe.Size = new System.Drawing.Size(478, 52);
			this.pnlNoRecipe.TabIndex = 7;
			// 
			// lblNoRecipe
			// 
			this.lblNoRecipe.ForeColor = System.Drawing.Color.Gray;
			this.lblNoRecipe.Location = new System.Drawing.Point(0, 10);
			this.lblNoRecipe.Margin = new System.Windows.Forms.Padding(0);
			this.lblNoRecipe.Name = "lblNoRecipe";
			this.lblNoRecipe.Size = new System.Drawing.Size(478, 13);
			this.lblNoRecipe.TabIndex = 5;
			this.lblNoRecipe.Text = "Produkt nemá nastavené složení";
			this.lblNoRecipe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lnkEditRecipe
			// 
			this.lnkEditRecipe.LinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lnkEditRecipe.Location = new System.Drawing.Point(189, 26);
			this.lnkEditRecipe.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.lnkEditRecipe.Name = "lnkEditRecipe";
			this.lnkEditRecipe.Size = new System.Drawing.Size(100, 13);
			this.lnkEditRecipe.TabIndex = 0;
			this.lnkEditRecipe.TabStop = true;
			this.lnkEditRecipe.Text = "Nastavit složení";
			this.lnkEditRecipe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnkEditRecipe.VisitedLinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lnkEditRecipe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddRecipe_LinkClicked);
			// 
			// btnPrintRecipe
			// 
			this.btnPrintRecipe.Location = new System.Drawing.Point(415, 170);
			this.btnPrintRecipe.Name = "btnPrintRecipe";
			this.btnPrintRecipe.Size = new System.Drawing.Size(75, 23);
			this.btnPrintRecipe.TabIndex = 0;
			this.btnPrintRecipe.TabStop = false;
			this.btnPrintRecipe.Text = "Tisk";
			this.btnPrintRecipe.UseVisualStyleBackColor = true;
			this.btnPrintRecipe.Visible = false;
			this.btnPrintRecipe.Click += new System.EventHandler(this.btnPrintRecipe_Click);
			// 
			// lblDivider
			// 
			this.lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDivider.Location = new System.Drawing.Point(12, 259);
			this.lblDivider.Name = "lblDivider";
			this.lblDivider.Size = new System.Drawing.Size(478, 2);
			this.lblDivider.TabIndex = 78;
			// 
			// lblAdvancedSettings
			// 
			this.lblAdvancedSettings.AutoSize = true;
			this.lblAdvancedSettings.ForeColor = System.Drawing.Color.Gray;
			this.lblAdvancedSettings.Location = new System.Drawing.Point(9, 252);
			this.lblAdvancedSettings.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.lblAdvancedSettings.Name = "lblAdvancedSettings";
			this.lblAdvancedSettings.Size = new System.Drawing.Size(102, 13);
			this.lblAdvancedSettings.TabIndex = 79;
			this.lblAdvancedSettings.Text = "Pokročilé nastavení";
			// 
			// txtUnit
			// 
			this.txtUnit.Location = new System.Drawing.Point(292, 72);
			this.txtUnit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.txtUnit.MaxLength = 10;
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.Size = new System.Drawing.Size(70, 20);
			this.txtUnit.TabIndex = 5;
			this.txtUnit.Text = "ks";
			this.txtUnit.TextChanged += new System.EventHandler(this.txtUnit_TextChanged);
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(289, 57);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(97, 13);
			this.lblUnit.TabIndex = 92;
			this.lblUnit.Text = "Jednotka množství";
			// 
			// numNumber
			// 
			this.numNumber.Location = new System.Drawing.Point(418, 25);
			this.numNumber.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.numNumber.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			this.numNumber.Name = "numNumber";
			this.numNumber.Size = new System.Drawing.Size(72, 20);
			this.numNumber.TabIndex = 2;
			this.numNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numNumber.ValueChanged += new System.EventHandler(this.numNumber_ValueChanged);
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Location = new System.Drawing.Point(415, 10);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(69, 13);
			this.lblNumber.TabIndex = 94;
			this.lblNumber.Text = "Rychlá volba";
			// 
			// lblBarCode
			// 
			this.lblBarCode.AutoSize = true;
			this.lblBarCode.Location = new System.Drawing.Point(289, 9);
			this.lblBarCode.Name = "lblBarCode";
			this.lblBarCode.Size = new System.Drawing.Size(61, 13);
			this.lblBarCode.TabIndex = 96;
			this.lblBarCode.Text = "Čárový kód";
			// 
			// txtBarCode
			// 
			this.txtBarCode.Location = new System.Drawing.Point(292, 25);
			this.txtBarCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.txtBarCode.MaxLength = 20;
			this.txtBarCode.Name = "txtBarCode";
			this.txtBarCode.Size = new System.Drawing.Size(94, 20);
			this.txtBarCode.TabIndex = 1;
			// 
			// btnAttributes
			// 
			this.btnAttributes.Location = new System.Drawing.Point(415, 120);
			this.btnAttributes.Name = "btnAttributes";
			this.btnAttributes.Size = new System.Drawing.Size(75, 23);
			this.btnAttributes.TabIndex = 97;
			this.btnAttributes.Text = "Atributy";
			this.btnAttributes.UseVisualStyleBackColor = true;
			this.btnAttributes.Visible = false;
			this.btnAttributes.Click += new System.EventHandler(this.btnAttributes_Click);
			// 
			// btnBarCodes
			// 
			this.btnBarCodes.Location = new System.Drawing.Point(389, 24);
			this.btnBarCodes.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnBarCodes.Name = "btnBarCodes";
			this.btnBarCodes.Size = new System.Drawing.Size(24, 22);
			this.btnBarCodes.TabIndex = 98;
			this.btnBarCodes.Text = "+";
			this.ttMain.SetToolTip(this.btnBarCodes, "Přidat nebo upravit další čárové kódy");
			this.btnBarCodes.UseVisualStyleBackColor = true;
			this.btnBarCodes.Click += new System.EventHandler(this.btnBarCodes_Click);
			// 
			// pnlRecipe
			// 
			this.pnlRecipe.AutoScroll = true;
			this.pnlRecipe.Location = new System.Drawing.Point(12, 170);
			this.pnlRecipe.Name = "pnlRecipe";
			this.pnlRecipe.Padding = new System.Windows.Forms.Padding(2);
			this.pnlRecipe.Size = new System.Drawing.Size(397, 52);
			this.pnlRecipe.TabIndex = 90;
			this.pnlRecipe.Visible = false;
			// 
			// ProductForm
			// 
			this.AcceptButton = this.btnSaveAndAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(502, 506);
			this.Controls.Add(this.btnBarCodes);
			this.Controls.Add(this.btnAttributes);
			this.Controls.Add(this.txtBarCode);
			this.Controls.Add(this.lblBarCode);
			this.Controls.Add(this.pnlNoRecipe);
			this.Controls.Add(this.lblNumber);
			this.Controls.Add(this.numNumber);
			this.Controls.Add(this.btnPrintRecipe);
			this.Controls.Add(this.txtUnit);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.dtpAvailableDate);
			this.Controls.Add(this.rbAvailableDay);
			this.Controls.Add(this.pnlRecipe);
			this.Controls.Add(this.lblRecipe);
			this.Controls.Add(this.dtpAvailableToTime);
			this.Controls.Add(this.lblDash);
			this.Controls.Add(this.dtpAvailableFromTime);
			this.Controls.Add(this.lblAdvancedSettings);
			this.Controls.Add(this.chkAvailableSunday);
			this.Controls.Add(this.chkAvailableSaturday);
			this.Controls.Add(this.chkAvailableFriday);
			this.Controls.Add(this.chkAvailableThursday);
			this.Controls.Add(this.chkAvailableWednesday);
			this.Controls.Add(this.chkAvailableTuesday);
			this.Controls.Add(this.chkAvailableMonday);
			this.Controls.Add(this.rbAvailableRange);
			this.Controls.Add(this.rbAvailableAlways);
			this.Controls.Add(this.dtpAvailableToDate);
			this.Controls.Add(this.dtpAvailableFromDate);
			this.Controls.Add(this.chkValid);
			this.Controls.Add(this.lblTaxUnit);
			this.Controls.Add(this.lblCurrency);
			this.Controls.Add(this.numTax);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.numPrice);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cmbCategory);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblDivider);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProductForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nový produkt";
			this.Shown += new System.EventHandler(this.ProductForm_Shown);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ProductForm_MouseClick);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTax)).EndInit();
			this.pnlNoRecipe.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numNumber)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.NumericUpDown numPrice;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.NumericUpDown numTax;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.Label lblTaxUnit;
		private System.Windows.Forms.CheckBox chkValid;
		private System.Windows.Forms.LinkLabel lnkAdvanced;
		private System.Windows.Forms.DateTimePicker dtpAvailableFromDate;
		private System.Windows.Forms.DateTimePicker dtpAvailableToDate;
		private System.Windows.Forms.RadioButton rbAvailableAlways;
		private System.Windows.Forms.RadioButton rbAvailableRange;
		private System.Windows.Forms.CheckBox chkAvailableMonday;
		private System.Windows.Forms.CheckBox chkAvailableTuesday;
		private System.Windows.Forms.CheckBox chkAvailableWednesday;
		private System.Windows.Forms.CheckBox chkAvailableThursday;
		private System.Windows.Forms.CheckBox chkAvailableFriday;
		private System.Windows.Forms.CheckBox chkAvailableSaturday;
		private System.Windows.Forms.CheckBox chkAvailableSunday;
		private System.Windows.Forms.DateTimePicker dtpAvailableFromTime;
		private System.Windows.Forms.Label lblDash;
		private System.Windows.Forms.DateTimePicker dtpAvailableToTime;
		private System.Windows.Forms.Label lblRecipe;
		private System.Windows.Forms.RadioButton rbAvailableDay;
		private System.Windows.Forms.DateTimePicker dtpAvailableDate;
		private System.Windows.Forms.Panel pnlNoRecipe;
		private SyroFen.CytaVik.UI.Settings.Controls.RecipePanel pnlRecipe;
		private System.Windows.Forms.Button btnSaveAndAdd;
		private System.Windows.Forms.Button btnPrintRecipe;
		private System.Windows.Forms.Label lblDivider;
		private System.Windows.Forms.Label lblAdvancedSettings;
		private System.Windows.Forms.TextBox txtUnit;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.NumericUpDown numNumber;
		private System.Windows.Forms.Label lblNumber;
		private System.Windows.Forms.Label lblNoRecipe;
		private System.Windows.Forms.LinkLabel lnkEditRecipe;
		private System.Windows.Forms.Label lblBarCode;
		private System.Windows.Forms.TextBox txtBarCode;
		private System.Windows.Forms.Button btnAttributes;
		private System.Windows.Forms.Button btnBarCodes;
		private System.Windows.Forms.ToolTip ttMain;
	}
}
