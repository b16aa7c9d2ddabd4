/*
 * A printer settings dialog. It titles itself with the printer name it is given and offers three
 * print checkboxes, plus advanced fields for a character table number, a text encoding, line
 * spacing and characters per line. The caller reads the choices through the read-only properties,
 * which read the controls directly. The OK and Cancel buttons carry DialogResult values. A link in
 * the bottom panel switches the advanced section on and off by resizing the window.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

namespace SyroFen.CytaVik.UI
{
    public class PrinterSettingsForm : Form
    {
        /// <summary>
        /// Static, so the advanced-mode choice is shared by every instance, and a newly opened form
        /// starts in whatever mode was last chosen.
        /// </summary>
        private static bool AdvancedMode;

        private System.ComponentModel.IContainer components;
        private Panel pnlBottom;
        private Button btnCancel;
        private Button btnOk;
        private Label lblTitle;
        private LinkLabel lnkAdvanced;
        private CheckBox chkPrintReceipts;
        private CheckBox chkPrintTickets;
        private CheckBox chkPrintInfo;
        private Label lblMobileApplication;
        private Label lblDivider;
        private Label lblChartable;
        private Label lblEncoding;
        private ComboBox cmbEncoding;
        private NumericUpDown numLineSpacing;
        private Label lblLineSpacing;
        private NumericUpDown numCharsPerLine;
        private Label lblCharsPerLine;
        private NumericUpDown numChartable;
        private Label lblChartableHint;
        private Label lblEncodingHint;
        private Label lblLineSpacingHint;
        private Label lblCharsPerLineHint;

        public bool PrintReceipts => chkPrintReceipts.Checked;

        public bool PrintTickets => chkPrintTickets.Checked;

        public bool PrintInfo => chkPrintInfo.Checked;

        /// <summary>
        /// The decimal value is cast to int; the spinner's Maximum is 255 and its Minimum is left
        /// at the default 0, so the result lies in 0–255.
        /// </summary>
        public int Chartable => (int) numChartable.Value;

        public string EncodingName => cmbEncoding.Text;

        public int LineSpacing => (int) numLineSpacing.Value;

        /// <summary>
        /// numCharsPerLine is given no starting Value, so this returns 0 until the user changes it,
        /// unlike LineSpacing, which starts at 60.
        /// </summary>
        public int CharsPerLine => (int) numCharsPerLine.Value;

        /// <summary>
        /// Creates a new instance of printer settings form.
        /// </summary>
        /// <param name="printerName">Default printer name.</param>
        public PrinterSettingsForm(string printerName)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent because it touches controls; passing false
            // applies the current shared mode without flipping it.
            this.ToggleAdvancedMode(false);

            this.lblTitle.Text = printerName;

            // No item is preselected, so EncodingName is an empty string until the user picks one.
            this.cmbEncoding.Items.AddRange(new object[] { "Windows-1252", "US-ASCII", "ISO-8859-2", "IBM852" });
        }

        /// <summary>
        /// Shows or hides advanced options.
        /// </summary>
        private void ToggleAdvancedMode(bool toggle = true)
        {
            if (toggle) AdvancedMode = !AdvancedMode;
            // Only the five controls listed below change Visible; the encoding, line spacing and
            // characters-per-line fields are shown or hidden purely by the window height.
            this.Height = AdvancedMode ? 570 : 210;
            this.lblDivider.Visible = this.lblMobileApplication.Visible = this.lblChartable.Visible = this.numChartable.Visible = this.lblChartableHint.Visible = AdvancedMode;
            this.lnkAdvanced.Text = AdvancedMode ? "Skrýt pokročilé nastavení" : "Zobrazit pokročilé nastavení";
        }

        private void lnkAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Calls with the default argument, so each click flips the shared mode.
            this.ToggleAdvancedMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterSettingsForm));
            this.pnlBottom = new Panel();
            this.lnkAdvanced = new LinkLabel();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.lblTitle = new Label();
            this.chkPrintReceipts = new CheckBox();
            this.chkPrintTickets = new CheckBox();
            this.chkPrintInfo = new CheckBox();
            this.lblMobileApplication = new Label();
            this.lblDivider = new Label();
            this.lblChartable = new Label();
            this.lblEncoding = new Label();
            this.cmbEncoding = new ComboBox();
            this.numLineSpacing = new NumericUpDown();
            this.lblLineSpacing = new Label();
            this.numCharsPerLine = new NumericUpDown();
            this.lblCharsPerLine = new Label();
            this.numChartable = new NumericUpDown();
            this.lblChartableHint = new Label();
            this.lblEncodingHint = new Label();
            this.lblLineSpacingHint = new Label();
            this.lblCharsPerLineHint = new Label();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.numLineSpacing).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.numCharsPerLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.numChartable).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.FromArgb(240, 240, 240);
            this.pnlBottom.Controls.Add(this.lnkAdvanced);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 484);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(464, 47);
            this.pnlBottom.TabIndex = 0;
            // 
            // lnkAdvanced
            // 
            this.lnkAdvanced.AutoSize = true;
            this.lnkAdvanced.LinkColor = Color.FromArgb(64, 64, 64);
            this.lnkAdvanced.Location = new Point(12, 17);
            this.lnkAdvanced.Name = "lnkAdvanced";
            this.lnkAdvanced.Size = new Size(102, 13);
            this.lnkAdvanced.TabIndex = 2;
            this.lnkAdvanced.TabStop = true;
            this.lnkAdvanced.Text = "Pokročilé nastavení";
            this.lnkAdvanced.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAdvanced_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(377, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Storno";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(296, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Nastavit";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
            this.lblTitle.Location = new Point(10, 9);
            this.lblTitle.Margin = new Padding(3, 0, 3, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(151, 25);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "EPSON TM-T20II";
            // 
            // chkPrintReceipts
            // 
            this.chkPrintReceipts.AutoSize = true;
            this.chkPrintReceipts.Location = new Point(15, 49);
            this.chkPrintReceipts.Name = "chkPrintReceipts";
            this.chkPrintReceipts.Size = new Size(108, 17);
            this.chkPrintReceipts.TabIndex = 2;
            this.chkPrintReceipts.Text = "Tisknout účtenky";
            this.chkPrintReceipts.UseVisualStyleBackColor = true;
            // 
            // chkPrintTickets
            // 
            this.chkPrintTickets.AutoSize = true;
            this.chkPrintTickets.Location = new Point(15, 72);
            this.chkPrintTickets.Name = "chkPrintTickets";
            this.chkPrintTickets.Size = new Size(166, 17);
            this.chkPrintTickets.TabIndex = 3;
            this.chkPrintTickets.Text = "Tisknout objednávkové lístky";
            this.chkPrintTickets.UseVisualStyleBackColor = true;
            // 
            // chkPrintInfo
            // 
            this.chkPrintInfo.AutoSize = true;
            this.chkPrintInfo.Location = new Point(15, 95);
            this.chkPrintInfo.Name = "chkPrintInfo";
            this.chkPrintInfo.Size = new Size(148, 17);
            this.chkPrintInfo.TabIndex = 4;
            this.chkPrintInfo.Text = "Tisknout informační lístky";
            this.chkPrintInfo.UseVisualStyleBackColor = true;
            // 
            // lblMobileApplication
            // 
            this.lblMobileApplication.AutoSize = true;
            this.lblMobileApplication.ForeColor = Color.Gray;
            this.lblMobileApplication.Location = new Point(12, 139);
            this.lblMobileApplication.Margin = new Padding(3, 24, 3, 0);
            this.lblMobileApplication.Name = "lblMobileApplication";
            this.lblMobileApplication.Size = new Size(102, 13);
            this.lblMobileApplication.TabIndex = 81;
            this.lblMobileApplication.Text = "Pokročilé nastavení";
            // 
            // lblDivider
            // 
            this.lblDivider.BorderStyle = BorderStyle.Fixed3D;
            this.lblDivider.Location = new Point(15, 146);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new Size(437, 1);
            this.lblDivider.TabIndex = 80;
            // 
            // lblChartable
            // 
            this.lblChartable.AutoSize = true;
            this.lblChartable.Location = new Point(12, 166);
            this.lblChartable.Name = "lblChartable";
            this.lblChartable.Size = new Size(91, 13);
            this.lblChartable.TabIndex = 83;
            this.lblChartable.Text = "Znaková tabulka:";
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new Point(12, 269);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new Size(89, 13);
            this.lblEncoding.TabIndex = 84;
            this.lblEncoding.Text = "Kódování znaků:";
            // 
            // cmbEncoding
            // 
            this.cmbEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEncoding.FormattingEnabled = true;
            this.cmbEncoding.Location = new Point(129, 266);
            this.cmbEncoding.Margin = new Padding(3, 12, 3, 3);
            this.cmbEncoding.Name = "cmbEncoding";
            this.cmbEncoding.Size = new Size(121, 21);
            this.cmbEncoding.TabIndex = 85;
            // 
            // numLineSpacing
            // 
            this.numLineSpacing.Location = new Point(129, 356);
            this.numLineSpacing.Margin = new Padding(3, 12, 3, 3);
            this.numLineSpacing.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numLineSpacing.Name = "numLineSpacing";
            this.numLineSpacing.Size = new Size(52, 20);
            this.numLineSpacing.TabIndex = 86;
            this.numLineSpacing.TextAlign = HorizontalAlignment.Right;
            this.numLineSpacing.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // lblLineSpacing
            // 
            this.lblLineSpacing.AutoSize = true;
            this.lblLineSpacing.Location = new Point(12, 358);
            this.lblLineSpacing.Name = "lblLineSpacing";
            this.lblLineSpacing.Size = new Size(64, 13);
            this.lblLineSpacing.TabIndex = 87;
            this.lblLineSpacing.Text = "Řádkování:";
            // 
            // numCharsPerLine
            // 
            this.numCharsPerLine.Location = new Point(129, 420);
            this.numCharsPerLine.Margin = new Padding(3, 12, 3, 3);
            this.numCharsPerLine.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numCharsPerLine.Name = "numCharsPerLine";
            this.numCharsPerLine.Size = new Size(52, 20);
            this.numCharsPerLine.TabIndex = 89;
            this.numCharsPerLine.TextAlign = HorizontalAlignment.Right;
            // 
            // lblCharsPerLine
            // 
            this.lblCharsPerLine.AutoSize = true;
            this.lblCharsPerLine.Location = new Point(12, 422);
            this.lblCharsPerLine.Name = "lblCharsPerLine";
            this.lblCharsPerLine.Size = new Size(87, 13);
            this.lblCharsPerLine.TabIndex = 90;
            this.lblCharsPerLine.Text = "Znaků na řádek:";
            // 
            // numChartable
            // 
            this.numChartable.Location = new Point(129, 164);
            this.numChartable.Margin = new Padding(3, 12, 3, 3);
            this.numChartable.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numChartable.Name = "numChartable";
            this.numChartable.Size = new Size(52, 20);
            this.numChartable.TabIndex = 91;
            this.numChartable.TextAlign = HorizontalAlignment.Right;
            // 
            // lblChartableHint
            // 
            this.lblChartableHint.ForeColor = Color.Gray;
            this.lblChartableHint.Location = new Point(129, 187);
            this.lblChartableHint.Name = "lblChartableHint";
            this.lblChartableHint.Size = new Size(323, 67);
            this.lblChartableHint.TabIndex = 92;
            this.lblChartableHint.Text = resources.GetString("lblChartableHint.Text");
            // 
            // lblEncodingHint
            // 
            this.lblEncodingHint.ForeColor = Color.Gray;
            this.lblEncodingHint.Location = new Point(129, 290);
            this.lblEncodingHint.Name = "lblEncodingHint";
            this.lblEncodingHint.Size = new Size(323, 54);
            this.lblEncodingHint.TabIndex = 93;
            this.lblEncodingHint.Text = "Určuje, v jakém znakovém kódování jsou tiskárně posílány texty. Kombinace nastavení Znakové tabulky a Kódování znaků určuje, zda budou znaky tištěny správně a čitelně. Vychozí hodnota je ISO-8859-2.";
            // 
            // lblLineSpacingHint
            // 
            this.lblLineSpacingHint.ForeColor = Color.Gray;
            this.lblLineSpacingHint.Location = new Point(129, 380);
            this.lblLineSpacingHint.Name = "lblLineSpacingHint";
            this.lblLineSpacingHint.Size = new Size(323, 28);
            this.lblLineSpacingHint.TabIndex = 94;
            this.lblLineSpacingHint.Text = "Určuje velikost mezery mezi jednotlivými řádky textu. Výchozí hodnota je 60.";
            // 
            // lblCharsPerLineHint
            // 
            this.lblCharsPerLineHint.ForeColor = Color.Gray;
            this.lblCharsPerLineHint.Location = new Point(129, 443);
            this.lblCharsPerLineHint.Name = "lblCharsPerLineHint";
            this.lblCharsPerLineHint.Size = new Size(323, 28);
            this.lblCharsPerLineHint.TabIndex = 95;
            this.lblCharsPerLineHint.Text = "Určuje počet znaků, které lze vytisknout na řádek. Běžně se hodnota pohybuje od 40 do 60 znaků.";
            // 
            // PrinterSettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(464, 531);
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
            this.Controls.Add(this.lblMobileApplication);
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.chkPrintInfo);
            this.Controls.Add(this.chkPrintTickets);
            this.Controls.Add(this.chkPrintReceipts);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nastavení tiskárny";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.numLineSpacing).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.numCharsPerLine).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.numChartable).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
