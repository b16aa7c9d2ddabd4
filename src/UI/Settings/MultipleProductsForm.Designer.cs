namespace SyroFen.CytaVik.UI.Settings
{
	partial class MultipleProductsForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.NumericUpDown numPrice;
		private System.Windows.Forms.NumericUpDown numTax;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.Label lblTaxUnit;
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
		private System.Windows.Forms.RadioButton rbAvailableDay;
		private System.Windows.Forms.DateTimePicker dtpAvailableDate;
		private System.Windows.Forms.CheckBox chkCategory;
		private System.Windows.Forms.CheckBox chkPrice;
		private System.Windows.Forms.CheckBox chkTax;
		private System.Windows.Forms.RadioButton rbAvailableNever;
		private System.Windows.Forms.CheckBox chkValid;

		private void InitializeComponent()
		{
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.numPrice = new System.Windows.Forms.NumericUpDown();
			this.numTax = new System.Windows.Forms.NumericUpDown();
			this.lblCurrency = new System.Windows.Forms.Label();
			this.lblTaxUnit = new System.Windows.Forms.Label();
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
			this.rbAvailableDay = new System.Windows.Forms.RadioButton();
			this.dtpAvailableDate = new System.Windows.Forms.DateTimePicker();
			this.chkCategory = new System.Windows.Forms.CheckBox();
			this.chkPrice = new System.Windows.Forms.CheckBox();
			this.chkTax = new System.Windows.Forms.CheckBox();
			this.rbAvailableNever = new System.Windows.Forms.RadioButton();
			this.chkValid = new System.Windows.Forms.CheckBox();
			this.pnlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTax)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(247)))));
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 319);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(502, 47);
			this.pnlBottom.TabIndex = 25;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(334, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 29;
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
			this.btnCancel.TabIndex = 30;
			this.btnCancel.Text = "Storno";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cmbCategory
			// 
			this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory.Enabled = false;
			this.cmbCategory.FormattingEnabled = true;
			this.cmbCategory.Location = new System.Drawing.Point(12, 32);
			this.cmbCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.cmbCategory.Name = "cmbCategory";
			this.cmbCategory.Size = new System.Drawing.Size(478, 21);
			this.cmbCategory.TabIndex = 1;
			// 
			// numPrice
			// 
			this.numPrice.DecimalPlaces = 2;
			this.numPrice.Enabled = false;
			this.numPrice.Location = new System.Drawing.Point(12, 88);
			this.numPrice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.numPrice.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.numPrice.Name = "numPrice";
			this.numPrice.Size = new System.Drawing.Size(120, 20);
			this.numPrice.TabIndex = 5;
			this.numPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numTax
			// 
			this.numTax.DecimalPlaces = 1;
			this.numTax.Enabled = false;
			this.numTax.Location = new System.Drawing.Point(164, 88);
			this.numTax.Name = "numTax";
			this.numTax.Size = new System.Drawing.Size(55, 20);
			this.numTax.TabIndex = 6;
			this.numTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblCurrency
			// 
			this.lblCurrency.AutoSize = true;
			this.lblCurrency.Enabled = false;
			this.lblCurrency.Location = new System.Drawing.Point(138, 90);
			this.lblCurrency.Name = "lblCurrency";
			this.lblCurrency.Size = new System.Drawing.Size(20, 13);
			this.lblCurrency.TabIndex = 59;
			this.lblCurrency.Text = "Kč";
			// 
			// lblTaxUnit
			// 
			this.lblTaxUnit.AutoSize = true;
			this.lblTaxUnit.Enabled = false;
			this.lblTaxUnit.Location = new System.Drawing.Point(225, 90);
			this.lblTaxUnit.Name = "lblTaxUnit";
			this.lblTaxUnit.Size = new System.Drawing.Size(15, 13);
			this.lblTaxUnit.TabIndex = 60;
			this.lblTaxUnit.Text = "%";
			// 
			// dtpAvailableFromDate
			// 
			this.dtpAvailableFromDate.CustomFormat = "ddd d. M. yyyy";
			this.dtpAvailableFromDate.Enabled = false;
			this.dtpAvailableFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableFromDate.Location = new System.Drawing.Point(52, 261);
			this.dtpAvailableFromDate.Name = "dtpAvailableFromDate";
			this.dtpAvailableFromDate.Size = new System.Drawing.Size(116, 20);
			this.dtpAvailableFromDate.TabIndex = 14;
			// 
			// dtpAvailableToDate
			// 
			this.dtpAvailableToDate.CustomFormat = "ddd d. M. yyyy";
			this.dtpAvailableToDate.Enabled = false;
			this.dtpAvailableToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpAvailableToDate.Location = new System.Drawing.Point(250, 261);
			this.dtpAvailableToDate.Name = "dtpAvailableToDate";
			this.dtpAvailableToDate.Size = new System.Drawing.Size(116, 20);
			this.dtpAvailableToDate.TabIndex = 16;
			// 
			// rbAvailableAlways
			// 
			this.rbAvailableAlways.AutoSize = true;
			this.rbAvailableAlways.Checked = true;
			this.rbAvailableAlways.Enabled = false;
			this.rbAvailableAlways.Location = new System.Drawing.Point(31, 166);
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
			this.rbAvailableRange.Enabled = false;
			this.rbAvailableRange.Location = new System.Drawing.Point(31, 238);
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
			this.chkAvailableMonday.Location = new System.Drawing.Point(52, 287);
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
			this.chkAvailableTuesday.Location = new System.Drawing.Point(120, 287);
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
			this.chkAvailableWednesday.Location = new System.Drawing.Point(175, 287);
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
			this.chkAvailableThursday.Location = new System.Drawing.Point(237, 287);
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
			this.chkAvailableFriday.Location = new System.Drawing.Point(302, 287);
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
			this.chkAvailableSaturday.Location = new System.Drawing.Point(361, 287);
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
			this.chkAvailableSunday.Location = new System.Drawing.Point(425, 287);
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
			this.dtpAvailableFromTime.Location = new System.Drawing.Point(174, 261);
			this.dtpAvailableFromTime.Name = "dtpAvailableFromTime";
			this.dtpAvailableFromTime.ShowUpDown = true;
			this.dtpAvailableFromTime.Size = new System.Drawing.Size(54, 20);
			this.dtpAvailableFromTime.TabIndex = 15;
			// 
			// lblDash
			// 
			this.lblDash.AutoSize = true;
			this.lblDash.Enabled = false;
			this.lblDash.Location = new System.Drawing.Point(234, 264);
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
			this.dtpAvailableToTime.Location = new System.Drawing.Point(372, 261);
			this.dtpAvailableToTime.Name = "dtpAvailableToTime";
			this.dtpAvailableToTime.ShowUpDown = true;
			this.dtpAvailableToTime.Size = new System.Drawing.Size(54, 20);
			this.dtpAvailableToTime.TabIndex = 17;
			// 
			// rbAvailableDay
			// 
			this.rbAvailableDay.AutoSize = true;
			this.rbAvailableDay.Enabled = false;
			this.rbAvailableDay.Location = new System.Drawing.Point(31, 189);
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
			this.dtpAvailableDate.Location = new System.Drawing.Point(52, 212);
			this.dtpAvailableDate.Name = "dtpAvailableDate";
			this.dtpAvailableDate.Size = new System.Drawing.Size(116, 20);
			this.dtpAvailableDate.TabIndex = 12;
			// 
			// chkCategory
			// 
			this.chkCategory.AutoSize = true;
			this.chkCategory.Location = new System.Drawing.Point(12, 12);
			this.chkCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.chkCategory.Name = "chkCategory";
			this.chkCategory.Size = new System.Drawing.Size(103, 17);
			this.chkCategory.TabIndex = 82;
			this.chkCategory.Text = "Upravit kategorii";
			this.chkCategory.UseVisualStyleBackColor = true;
			this.chkCategory.CheckedChanged += new System.EventHandler(this.chkCategory_CheckedChanged);
			// 
			// chkPrice
			// 
			this.chkPrice.AutoSize = true;
			this.chkPrice.Location = new System.Drawing.Point(12, 68);
			this.chkPrice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.chkPrice.Name = "chkPrice";
			this.chkPrice.Size = new System.Drawing.Size(87, 17);
			this.chkPrice.TabIndex = 83;
			this.chkPrice.Text = "Upravit cenu";
			this.chkPrice.UseVisualStyleBackColor = true;
			this.chkPrice.CheckedChanged += new System.EventHandler(this.chkPrice_CheckedChanged);
			// 
			// chkTax
			// 
			this.chkTax.AutoSize = true;
			this.chkTax.Location = new System.Drawing.Point(164, 68);
			this.chkTax.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.chkTax.Name = "chkTax";
			this.chkTax.Size = new System.Drawing.Size(86, 17);
			this.chkTax.TabIndex = 84;
			this.chkTax.Text = "Upravit DPH";
			this.chkTax.UseVisualStyleBackColor = true;
			this.chkTax.CheckedChanged += new System.EventHandler(this.chkTax_CheckedChanged);
			// 
			// rbAvailableNever
			// 
			this.rbAvailableNever.AutoSize = true;
			this.rbAvailableNever.Enabled = false;
			this.rbAvailableNever.Location = new System.Drawing.Point(31, 143);
			this.rbAvailableNever.Name = "rbAvailableNever";
			this.rbAvailableNever.Size = new System.Drawing.Size(91, 17);
			this.rbAvailableNever.TabIndex = 85;
			this.rbAvailableNever.Text = "Nezobrazovat";
			this.rbAvailableNever.UseVisualStyleBackColor = true;
			// 
			// chkValid
			// 
			this.chkValid.AutoSize = true;
			this.chkValid.Location = new System.Drawing.Point(12, 123);
			this.chkValid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.chkValid.Name = "chkValid";
			this.chkValid.Size = new System.Drawing.Size(174, 17);
			this.chkValid.TabIndex = 88;
			this.chkValid.Text = "Upravit zobrazování v nabídce";
			this.chkValid.UseVisualStyleBackColor = true;
			this.chkValid.CheckedChanged += new System.EventHandler(this.chkValid_CheckedChanged);
			// 
			// MultipleProductsForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(502, 366);
			this.Controls.Add(this.chkValid);
			this.Controls.Add(this.rbAvailableNever);
			this.Controls.Add(this.chkTax);
			this.Controls.Add(this.chkPrice);
			this.Controls.Add(this.chkCategory);
			this.Controls.Add(this.dtpAvailableDate);
			this.Controls.Add(this.rbAvailableDay);
			this.Controls.Add(this.dtpAvailableToTime);
			this.Controls.Add(this.lblDash);
			this.Controls.Add(this.dtpAvailableFromTime);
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
			this.Controls.Add(this.lblTaxUnit);
			this.Controls.Add(this.lblCurrency);
			this.Controls.Add(this.numTax);
			this.Controls.Add(this.numPrice);
			this.Controls.Add(this.cmbCategory);
			this.Controls.Add(this.pnlBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultipleProductsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hromadná editace položek";
			this.pnlBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
