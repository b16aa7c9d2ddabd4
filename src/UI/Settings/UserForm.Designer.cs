namespace SyroFen.CytaVik.UI.Settings
{
    partial class UserForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblDays = new System.Windows.Forms.Label();
            this.numDays = new System.Windows.Forms.NumericUpDown();
            this.lblLimitedDaysDescription = new System.Windows.Forms.Label();
            this.lblUnlimitedDescription = new System.Windows.Forms.Label();
            this.rbLimitedDays = new System.Windows.Forms.RadioButton();
            this.rbUnlimited = new System.Windows.Forms.RadioButton();
            this.lblRights = new System.Windows.Forms.Label();
            this.lblStatements = new System.Windows.Forms.Label();
            this.numStatements = new System.Windows.Forms.NumericUpDown();
            this.lblLimitedStatementsDescription = new System.Windows.Forms.Label();
            this.rbLimitedStatemets = new System.Windows.Forms.RadioButton();
            this.chkViewStatistics = new System.Windows.Forms.CheckBox();
            this.chkViewStatements = new System.Windows.Forms.CheckBox();
            this.chkViewStock = new System.Windows.Forms.CheckBox();
            this.chkViewCashRegister = new System.Windows.Forms.CheckBox();
            this.chkEditPricesOnly = new System.Windows.Forms.CheckBox();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStatements)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(12, 25);
            this.txtUsername.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(281, 20);
            this.txtUsername.TabIndex = 0;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(9, 9);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(38, 13);
            this.lblUsername.TabIndex = 15;
            this.lblUsername.Text = "Jméno";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(247)))));
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 454);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(305, 47);
            this.pnlBottom.TabIndex = 25;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(137, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Uložit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(218, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(12, 73);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(281, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(9, 57);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(95, 13);
            this.lblPassword.TabIndex = 26;
            this.lblPassword.Text = "Přihlašovací heslo";
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(182, 168);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(46, 13);
            this.lblDays.TabIndex = 45;
            this.lblDays.Text = "dní zpět";
            // 
            // numDays
            // 
            this.numDays.Enabled = false;
            this.numDays.Location = new System.Drawing.Point(102, 166);
            this.numDays.Name = "numDays";
            this.numDays.Size = new System.Drawing.Size(74, 20);
            this.numDays.TabIndex = 4;
            // 
            // lblLimitedDaysDescription
            // 
            this.lblLimitedDaysDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLimitedDaysDescription.Location = new System.Drawing.Point(29, 189);
            this.lblLimitedDaysDescription.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.lblLimitedDaysDescription.Name = "lblLimitedDaysDescription";
            this.lblLimitedDaysDescription.Size = new System.Drawing.Size(260, 52);
            this.lblLimitedDaysDescription.TabIndex = 43;
            this.lblLimitedDaysDescription.Text = "Může zobrazit statistiky a uzávěrky pouze daný počet dní zpět.\r\n\r\n0 = pouze dnešní" +
    " den, 1 = dnešní a včerejší den, ...";
            // 
            // lblUnlimitedDescription
            // 
            this.lblUnlimitedDescription.AutoSize = true;
            this.lblUnlimitedDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblUnlimitedDescription.Location = new System.Drawing.Point(29, 144);
            this.lblUnlimitedDescription.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.lblUnlimitedDescription.Name = "lblUnlimitedDescription";
            this.lblUnlimitedDescription.Size = new System.Drawing.Size(216, 13);
            this.lblUnlimitedDescription.TabIndex = 42;
            this.lblUnlimitedDescription.Text = "Může zobrazit všechny statistiky a uzávěrky.";
            // 
            // rbLimitedDays
            // 
            this.rbLimitedDays.AutoSize = true;
            this.rbLimitedDays.Location = new System.Drawing.Point(12, 166);
            this.rbLimitedDays.Name = "rbLimitedDays";
            this.rbLimitedDays.Size = new System.Drawing.Size(84, 17);
            this.rbLimitedDays.TabIndex = 3;
            this.rbLimitedDays.TabStop = true;
            this.rbLimitedDays.Text = "S omezením";
            this.rbLimitedDays.UseVisualStyleBackColor = true;
            this.rbLimitedDays.CheckedChanged += new System.EventHandler(this.rbLimitedDays_CheckedChanged);
            // 
            // rbUnlimited
            // 
            this.rbUnlimited.AutoSize = true;
            this.rbUnlimited.Checked = true;
            this.rbUnlimited.Location = new System.Drawing.Point(12, 124);
            this.rbUnlimited.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.rbUnlimited.Name = "rbUnlimited";
            this.rbUnlimited.Size = new System.Drawing.Size(87, 17);
            this.rbUnlimited.TabIndex = 2;
            this.rbUnlimited.TabStop = true;
            this.rbUnlimited.Text = "Bez omezení";
            this.rbUnlimited.UseVisualStyleBackColor = true;
            // 
            // lblRights
            // 
            this.lblRights.AutoSize = true;
            this.lblRights.Location = new System.Drawing.Point(9, 105);
            this.lblRights.Name = "lblRights";
            this.lblRights.Size = new System.Drawing.Size(58, 13);
            this.lblRights.TabIndex = 39;
            this.lblRights.Text = "Oprávnění";
            // 
            // lblStatements
            // 
            this.lblStatements.AutoSize = true;
            this.lblStatements.Location = new System.Drawing.Point(182, 252);
            this.lblStatements.Name = "lblStatements";
            this.lblStatements.Size = new System.Drawing.Size(107, 13);
            this.lblStatements.TabIndex = 49;
            this.lblStatements.Text = "posledních uzávěrek";
            // 
            // numStatements
            // 
            this.numStatements.Enabled = false;
            this.numStatements.Location = new System.Drawing.Point(102, 250);
            this.numStatements.Name = "numStatements";
            this.numStatements.Size = new System.Drawing.Size(74, 20);
            this.numStatements.TabIndex = 6;
            this.numStatements.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblLimitedStatementsDescription
            // 
            this.lblLimitedStatementsDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLimitedStatementsDescription.Location = new System.Drawing.Point(29, 273);
            this.lblLimitedStatementsDescription.Margin = new System.Windows.Forms.Padding(3, 0, 3, 12);
            this.lblLimitedStatementsDescription.Name = "lblLimitedStatementsDescription";
            this.lblLimitedStatementsDescription.Size = new System.Drawing.Size(260, 42);
            this.lblLimitedStatementsDescription.TabIndex = 47;
            this.lblLimitedStatementsDescription.Text = "Může zobrazit pouze stanovený počet posledních uzávěrek, resp. statistiky ze stano" +
    "veného počtu posledních uzávěrek až do teď.";
            // 
            // rbLimitedStatemets
            // 
            this.rbLimitedStatemets.AutoSize = true;
            this.rbLimitedStatemets.Location = new System.Drawing.Point(12, 250);
            this.rbLimitedStatemets.Name = "rbLimitedStatemets";
            this.rbLimitedStatemets.Size = new System.Drawing.Size(84, 17);
            this.rbLimitedStatemets.TabIndex = 5;
            this.rbLimitedStatemets.TabStop = true;
            this.rbLimitedStatemets.Text = "S omezením";
            this.rbLimitedStatemets.UseVisualStyleBackColor = true;
            this.rbLimitedStatemets.CheckedChanged += new System.EventHandler(this.rbLimitedStatemets_CheckedChanged);
            // 
            // chkViewStatistics
            // 
            this.chkViewStatistics.AutoSize = true;
            this.chkViewStatistics.Location = new System.Drawing.Point(12, 376);
            this.chkViewStatistics.Name = "chkViewStatistics";
            this.chkViewStatistics.Size = new System.Drawing.Size(146, 17);
            this.chkViewStatistics.TabIndex = 7;
            this.chkViewStatistics.Text = "Povolit zobrazení statistik";
            this.chkViewStatistics.UseVisualStyleBackColor = true;
            // 
            // chkViewStatements
            // 
            this.chkViewStatements.AutoSize = true;
            this.chkViewStatements.Location = new System.Drawing.Point(12, 399);
            this.chkViewStatements.Name = "chkViewStatements";
            this.chkViewStatements.Size = new System.Drawing.Size(155, 17);
            this.chkViewStatements.TabIndex = 8;
            this.chkViewStatements.Text = "Povolit zobrazení uzávěrek";
            this.chkViewStatements.UseVisualStyleBackColor = true;
            // 
            // chkViewStock
            // 
            this.chkViewStock.AutoSize = true;
            this.chkViewStock.Location = new System.Drawing.Point(12, 330);
            this.chkViewStock.Name = "chkViewStock";
            this.chkViewStock.Size = new System.Drawing.Size(239, 17);
            this.chkViewStock.TabIndex = 50;
            this.chkViewStock.Text = "Povolit přístup do sekce Sklad v administraci";
            this.chkViewStock.UseVisualStyleBackColor = true;
            // 
            // chkViewCashRegister
            // 
            this.chkViewCashRegister.AutoSize = true;
            this.chkViewCashRegister.Location = new System.Drawing.Point(12, 353);
            this.chkViewCashRegister.Name = "chkViewCashRegister";
            this.chkViewCashRegister.Size = new System.Drawing.Size(133, 17);
            this.chkViewCashRegister.TabIndex = 51;
            this.chkViewCashRegister.Text = "Povolit zobrazení kasy";
            this.chkViewCashRegister.UseVisualStyleBackColor = true;
            // 
            // chkEditPricesOnly
            // 
            this.chkEditPricesOnly.AutoSize = true;
            this.chkEditPricesOnly.Location = new System.Drawing.Point(12, 422);
            this.chkEditPricesOnly.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
            this.chkEditPricesOnly.Name = "chkEditPricesOnly";
            this.chkEditPricesOnly.Size = new System.Drawing.Size(212, 17);
            this.chkEditPricesOnly.TabIndex = 52;
            this.chkEditPricesOnly.Text = "Povolit pouze editaci cen v administraci";
            this.chkEditPricesOnly.UseVisualStyleBackColor = true;
            // 
            // UserForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(305, 501);
            this.Controls.Add(this.chkEditPricesOnly);
            this.Controls.Add(this.chkViewCashRegister);
            this.Controls.Add(this.chkViewStock);
            this.Controls.Add(this.chkViewStatements);
            this.Controls.Add(this.chkViewStatistics);
            this.Controls.Add(this.lblStatements);
            this.Controls.Add(this.numStatements);
            this.Controls.Add(this.lblLimitedStatementsDescription);
            this.Controls.Add(this.rbLimitedStatemets);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.numDays);
            this.Controls.Add(this.lblLimitedDaysDescription);
            this.Controls.Add(this.lblUnlimitedDescription);
            this.Controls.Add(this.rbLimitedDays);
            this.Controls.Add(this.rbUnlimited);
            this.Controls.Add(this.lblRights);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblUsername);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nový uživatel";
            this.Shown += new System.EventHandler(this.UserForm_Shown);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStatements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.NumericUpDown numDays;
        private System.Windows.Forms.Label lblLimitedDaysDescription;
        private System.Windows.Forms.Label lblUnlimitedDescription;
        private System.Windows.Forms.RadioButton rbLimitedDays;
        private System.Windows.Forms.RadioButton rbUnlimited;
        private System.Windows.Forms.Label lblRights;
        private System.Windows.Forms.Label lblStatements;
        private System.Windows.Forms.NumericUpDown numStatements;
        private System.Windows.Forms.Label lblLimitedStatementsDescription;
        private System.Windows.Forms.RadioButton rbLimitedStatemets;
        private System.Windows.Forms.CheckBox chkViewStatistics;
        private System.Windows.Forms.CheckBox chkViewStatements;
        private System.Windows.Forms.CheckBox chkViewStock;
        private System.Windows.Forms.CheckBox chkViewCashRegister;
        private System.Windows.Forms.CheckBox chkEditPricesOnly;
    }
}
