/*
 * Lets the user create or edit a Printer in a modal dialog. The constructor fills the lists and
 * copies an existing printer's stored values into the controls before the name, manufacturer and
 * model handlers are attached, so loading never pulls in presets. After that, picking a name,
 * manufacturer or model loads presets from Printer.GetDefaultSettings and Printer.DefaultsSettings
 * through SetDefaults. The userInput flag stops the manufacturer and model handlers from
 * overwriting a name-based preset while cmbName_SelectedIndexChanged sets those combos itself.
 * btnSave_Click writes the controls back into the Printer property and closes with OK, while
 * btnTest_Click prints with the unsaved values; the advanced-mode flag and the installed-printer
 * list are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Printing;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;
using CheckBox = System.Windows.Forms.CheckBox;

namespace SyroFen.CytaVik.UI.Settings
{
    public partial class PrinterForm : Form
    {
        /// <summary>
        /// Null until Save or Test creates one for a new printer; for an existing printer it is the
        /// object passed in, changed in place on Save.
        /// </summary>
        public Printer Printer { get; private set; }

        /// <summary>
        /// Filled on the first construction only and reused by later forms, so printers added
        /// afterwards are not listed within the same process.
        /// </summary>
        private static string[] installedPrinters;
        /// <summary>
        /// Set to false while cmbName_SelectedIndexChanged sets the manufacturer and model itself,
        /// so their handlers skip applying presets.
        /// </summary>
        private bool userInput = true;

        /// <summary>
        /// Static, so the next PrinterForm opens with the width and advanced controls of the last
        /// chosen mode.
        /// </summary>
        private static bool AdvancedMode;

        public PrinterForm(Printer printer = null)
        {
            InitializeComponent();
            // Passing false re-applies the shared mode without flipping it.
            ToggleAdvancedMode(false);

            this.Printer = printer;

            if (installedPrinters == null)
            {
                installedPrinters = PrinterService.GetInstalledPrinters().ToArray();
            }

            cmbName.Items.AddRange(installedPrinters);

            cmbEncoding.Items.AddRange(new string[]
            {
                    "WINDOWS-1250",
                    "US-ASCII",
                    "ISO-8859-2",
                    "IBM852",
            });

            cmbManufacturer.Items.Add("není vybrán");
            // Index i is cast straight to (PrinterManufacturer)i here and on save, so this list
            // must line up with the enum: placeholder at 0 for Unknown, the other names in value
            // order with consecutive values. Enum.GetNames returns them ordered by value.
            cmbManufacturer.Items.AddRange(Enum.GetNames(typeof(PrinterManufacturer)).Where(x => x != "Unknown").Select(x => x.ToUpper()).ToArray());

            // Placeholder at index 0; Model is saved as an empty string while it stays selected.
            cmbModel.Items.Add("není vybrán");

            cmbCashDrawerPin.SelectedIndex = 0;

            List<int> printerCategories = new List<int>();

            // The name, manufacturer and model handlers are attached only at the end of the
            // constructor, so these assignments keep stored values; the designer-wired checkbox
            // handlers do fire and update enabled state and visibility.
            if (printer != null)
            {
                printerCategories = Database.GetPrinterCategories(printer.Id);

                Text = printer.Name;
                cmbManufacturer.SelectedIndex = (int)printer.Manufacturer;
                if (cmbManufacturer.SelectedIndex > 0)
                {
                    if (Printer.DefaultsSettings.ContainsKey(printer.Manufacturer))
                    {
                        // The empty key holds the manufacturer-wide preset and is not offered as a
                        // model.
                        cmbModel.Items.AddRange(Printer.DefaultsSettings[printer.Manufacturer].Keys.Where(x => x != "").ToArray());
                    }

                    foreach (var model in cmbModel.Items)
                    {
                        if ((string)model == printer.Model)
                        {
                            cmbModel.SelectedItem = model;
                            break;
                        }
                    }

                    // A stored model missing from the preset list falls back to the placeholder.
                    if (cmbModel.SelectedIndex < 0)
                    {
                        cmbModel.SelectedIndex = 0;
                    }
                }

                cmbName.Text = printer.Name;
                cmbName.Enabled = false;
                chkPrintReceipts.Checked = printer.PrintReceipts;
                chkPrintKitchen.Checked = printerCategories.Count > 0;
                chkPrintInfo.Checked = printer.PrintInfo;
                chkPrintBold.Checked = printer.PrintBold;
                chkEnabled.Checked = printer.Enabled;
                // Stored numbers must lie within the spinner ranges (0–255, copies 1–9), because
                // NumericUpDown.Value throws ArgumentOutOfRangeException otherwise.
                numChartable.Value = printer.CharacterCodeTable;
                numCharsPerLine.Value = printer.CharsPerLine;
                numLineSpacing.Value = printer.LineSpacing;
                numReceiptCopies.Value = printer.ReceiptCopies;
                numReceiptCopies.Visible = printer.PrintReceipts;
                lblReceiptCopies.Visible = printer.PrintReceipts;
                // An encoding outside the fixed list is appended first, so the drop-down list can
                // select it.
                string encName = printer.Encoding.HeaderName.ToUpper();
                if (!cmbEncoding.Items.Contains(encName))
                {
                    cmbEncoding.Items.Add(encName);
                }
                cmbEncoding.Text = encName;
                if (printer.Manufacturer == PrinterManufacturer.Epson)
                {
                    chkOpenCashDrawer.Visible = true;
                    if (printer.CashDrawer >= 0)
                    {
                        chkOpenCashDrawer.Checked = true;
                        // CashDrawer is the pin index, a negative value meaning no drawer; 1
                        // selects "Pin 5", while 2 or more lies outside the two-item list and
                        // falls back to "Pin 2".
                        cmbCashDrawerPin.SelectedIndex = printer.CashDrawer >= cmbCashDrawerPin.Items.Count ? 0 : printer.CashDrawer;
                        cmbCashDrawerPin.Visible = true;
                    }

                    chkPrintBarcode.Visible = true;
                    chkPrintBarcode.Checked = printer.PrintReceiptBarcode;
                }
            }
            else
            {
                // With no printer chosen these stay disabled until cmbName_SelectedIndexChanged
                // sees a non-empty name.
                lblManufacturer.Enabled =
                    lblModel.Enabled =
                    chkEnabled.Enabled =
                    chkPrintBold.Enabled =
                    chkPrintInfo.Enabled =
                    chkPrintReceipts.Enabled =
                    chkPrintKitchen.Enabled =
                    cmbManufacturer.Enabled =
                    cmbModel.Enabled =
                    pnlCategories.Enabled =
                    false;
                // Index 3 is "IBM852" in the list above.
                cmbEncoding.SelectedIndex = 3;
                cmbManufacturer.SelectedIndex = 0;
                cmbModel.SelectedIndex = 0;
            }

            // n counts rows across categories and subcategories, giving 19 px spacing and TabIndex
            // 100+n; with the panel padding of 4 the first row sits at y 2 and the second at y 21.
            int n = 0;

            foreach (var category in Database.GetCategories(0))
            {
                // Tag holds the category id that btnSave_Click collects; Checked restores the
                // saved assignment.
                pnlCategories.Controls.Add(new CheckBox
                {
                    AutoSize = true,
                    Checked = printerCategories.Contains(category.Id),
                    Location = new Point(pnlCategories.Padding.Left, pnlCategories.Padding.Top - 2 + (n * 19)),
                    TabIndex = 100 + (n++),
                    Tag = category.Id,
                    Text = category.Name,
                });

                // Subcategories follow their parent, indented 18 px; only these two levels are
                // listed.
                foreach (var subcategory in Database.GetCategories(category.Id))
                {
                    pnlCategories.Controls.Add(new CheckBox
                    {
                        AutoSize = true,
                        Checked = printerCategories.Contains(subcategory.Id),
                        Location = new Point(pnlCategories.Padding.Left + 18, pnlCategories.Padding.Top - 2 + (n * 19)),
                        TabIndex = 100 + (n++),
                        Tag = subcategory.Id,
                        Text = subcategory.Name,
                    });
                }
            }

            cmbManufacturer.SelectedIndexChanged += new EventHandler(cmbManufacturer_SelectedIndexChanged);
            cmbModel.SelectedIndexChanged += cmbModel_SelectedIndexChanged;
            cmbName.SelectedIndexChanged += new EventHandler(cmbName_SelectedIndexChanged);
        }

        /// <summary>
        /// The link calls this with no argument to flip the shared mode; the constructor passes
        /// false to re-apply it. Width 680 shows the right-hand advanced column, while 340 cuts it
        /// off.
        /// </summary>
        private void ToggleAdvancedMode(bool toggle = true)
        {
            if (toggle)
            {
                AdvancedMode = !AdvancedMode;
            }

            Width = AdvancedMode ? 680 : 340;

            numChartable.Visible =
            numCharsPerLine.Visible =
            numLineSpacing.Visible =
            lblChartableHint.Visible =
            lblCharsPerLineHint.Visible =
            lblChartable.Visible =
            lblCharsPerLine.Visible =
            lblEncoding.Visible =
            lblEncodingHint.Visible =
            lblLineSpacing.Visible =
            lblLineSpacingHint.Visible =
            cmbEncoding.Visible =
            lblAdvancedDescription.Visible =
            btnTest.Visible =
                AdvancedMode;

            lnkAdvanced.Text = AdvancedMode ? "Skrýt pokročilé nastavení" : "Zobrazit pokročilé nastavení";
        }

        /// <summary>
        /// With setAll every numeric field is overwritten, zeros included. Without it, a zero means
        /// no preset and leaves the field alone, so a model preset overlays the manufacturer
        /// preset: a model preset with CharsPerLine 48 and other values 0 changes only chars per
        /// line. Encoding is applied only when it is set, in either mode.
        /// </summary>
        private void SetDefaults(PrinterDefaultSettings defaults, bool setAll)
        {
            if (setAll || defaults.CharsPerLine != 0)
            {
                numCharsPerLine.Value = defaults.CharsPerLine;
            }
            if (setAll || defaults.CharacterCodeTable != 0)
            {
                numChartable.Value = defaults.CharacterCodeTable;
            }
            if (setAll || defaults.LineSpacing != 0)
            {
                numLineSpacing.Value = defaults.LineSpacing;
            }
            if (defaults.Encoding != null)
            {
                string encName = defaults.Encoding.HeaderName.ToUpper();
                if (!cmbEncoding.Items.Contains(encName))
                {
                    cmbEncoding.Items.Add(encName);
                }
                cmbEncoding.Text = encName;
            }
        }

        private void PrinterForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disabling the printer greys out what it prints, but the values are kept and still saved.
        /// </summary>
        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            pnlCategories.Enabled =
            chkPrintInfo.Enabled =
            chkPrintKitchen.Enabled =
            chkPrintReceipts.Enabled =
            chkOpenCashDrawer.Enabled =
            cmbCashDrawerPin.Enabled =
            chkEnabled.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.Printer == null && cmbName.Text == "")
            {
                MessageBox.Show("Vyberte prosím tiskárnu.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbName.Focus();
                return;
            }

            if (this.Printer == null)
            {
                this.Printer = new Printer(cmbName.Text);
            }

            // The placeholder maps to enum value 0; see the list-order rule in the constructor.
            this.Printer.Manufacturer = (PrinterManufacturer)cmbManufacturer.SelectedIndex;
            this.Printer.Model = cmbModel.SelectedIndex > 0 ? cmbModel.Text : "";
            this.Printer.Enabled = chkEnabled.Checked;
            this.Printer.PrintReceipts = chkPrintReceipts.Checked;
            this.Printer.ReceiptCopies = (int)numReceiptCopies.Value;
            this.Printer.PrintInfo = chkPrintInfo.Checked;
            this.Printer.PrintBold = chkPrintBold.Checked;
            this.Printer.CharacterCodeTable = (byte)numChartable.Value;
            this.Printer.Encoding = Encoding.GetEncoding(cmbEncoding.Text);
            // -1 means no cash drawer; a hidden checkbox (not Epson, or receipts off) also yields
            // -1.
            this.Printer.CashDrawer =
                chkOpenCashDrawer.Visible && chkOpenCashDrawer.Checked ? (sbyte)cmbCashDrawerPin.SelectedIndex : (sbyte)-1;
            this.Printer.PrintReceiptBarcode = chkPrintBarcode.Visible && chkPrintBarcode.Checked;

            // A zero spinner leaves whatever value the Printer already has instead of storing 0.
            if (numLineSpacing.Value != 0)
            {
                this.Printer.LineSpacing = (byte)numLineSpacing.Value;
            }

            if (numCharsPerLine.Value != 0)
            {
                this.Printer.CharsPerLine = (int)numCharsPerLine.Value;
            }

            // Categories are saved only while kitchen printing shows the panel; otherwise they are
            // cleared.
            if (pnlCategories.Visible)
            {
                List<int> selectedCategories = new List<int>();

                // Only CheckBox children are read, and each Tag was set to an int category id when
                // the panel was built.
                foreach (var ctrl in pnlCategories.Controls)
                {
                    CheckBox chkCategory = ctrl as CheckBox;
                    if (chkCategory != null && chkCategory.Checked)
                    {
                        selectedCategories.Add((int)chkCategory.Tag);
                    }
                }

                this.Printer.CategoryIds = selectedCategories.ToArray();
            }
            else
            {
                this.Printer.CategoryIds = new int[] { };
            }

            // Setting DialogResult closes the modal dialog and reports success to the caller.
            DialogResult = DialogResult.OK;
        }

        private void lnkAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToggleAdvancedMode();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (this.Printer == null && cmbName.Text == "")
            {
                MessageBox.Show("Vyberte prosím tiskárnu.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbName.Focus();
                return;
            }

            // The new Printer replaces the Printer property, so a later Save edits this object.
            if (this.Printer == null || this.Printer.Name != cmbName.Text)
            {
                this.Printer = new Printer(cmbName.Text);
            }

            // The print uses the field values passed here, not the Printer's stored settings; the
            // placeholder model is passed as null.
            this.Printer.PrintTest((PrinterManufacturer)cmbManufacturer.SelectedIndex,
                cmbModel.SelectedIndex == 0 ? null : cmbModel.Text, (byte)numChartable.Value, cmbEncoding.Text, (byte)numLineSpacing.Value, (int)numCharsPerLine.Value);
        }

        private void cmbName_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblModel.Enabled =
            pnlCategories.Enabled =
            lblManufacturer.Enabled =
            chkPrintReceipts.Enabled =
            chkPrintKitchen.Enabled =
            chkPrintInfo.Enabled =
            chkEnabled.Enabled =
            chkPrintBold.Enabled =
            cmbModel.Enabled =
            cmbManufacturer.Enabled =
                cmbName.Text != "";

            // Clearing the name only disables the dependent controls.
            if (cmbName.Text == "")
            {
                return;
            }

            PrinterManufacturer printerIdentifier;
            string model;

            // GetDefaultSettings also reports the manufacturer and model it matched through the
            // out parameters; with no match defaults is null and the fields keep their values.
            PrinterDefaultSettings defaults = Printer.GetDefaultSettings(cmbName.Text, out printerIdentifier, out model);
            if (defaults != null)
            {
                SetDefaults(defaults, true);
            }
            // With userInput false, the manufacturer and model handlers fired below rebuild lists
            // and visibility without applying their presets, so the name-based preset survives.
            userInput = false;

            // Items are upper case; the DropDownList Text setter matches ignoring case, so the
            // mixed-case enum name still selects. A changed manufacturer fires its handler, which
            // rebuilds cmbModel before the model lookup below.
            if (cmbManufacturer.Items.Contains(printerIdentifier.ToString().ToUpper()))
            {
                cmbManufacturer.Text = printerIdentifier.ToString();
            }
            else
            {
                cmbManufacturer.SelectedIndex = 0;
            }
            if (model != null && cmbModel.Items.Contains(model))
            {
                cmbModel.Text = model;
            }

            // Restored so later picks by the user apply presets again.
            userInput = true;
        }

        private void cmbManufacturer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the model list for this manufacturer. Setting SelectedIndex to 0 fires
            // cmbModel_SelectedIndexChanged with the placeholder text, which is looked up as a
            // model key.
            PrinterManufacturer pi = (PrinterManufacturer)cmbManufacturer.SelectedIndex;

            cmbModel.BeginUpdate();
            cmbModel.Items.Clear();
            cmbModel.Items.Add("není vybrán");

            if (Printer.DefaultsSettings.ContainsKey(pi))
            {
                cmbModel.Items.AddRange(Printer.DefaultsSettings[pi].Keys.Where(x => x != "").ToArray());
            }

            cmbModel.EndUpdate();
            cmbModel.SelectedIndex = 0;
            if (userInput && Printer.DefaultsSettings.ContainsKey(pi))
            {
                // Every DefaultsSettings entry needs an empty-string key, or this lookup throws
                // KeyNotFoundException.
                SetDefaults(Printer.DefaultsSettings[pi][""], true);
            }

            // Cash drawer options exist only for Epson and only when receipts are printed; the pin
            // list appears only once the drawer box is checked.
            chkOpenCashDrawer.Visible = (pi == PrinterManufacturer.Epson) && chkPrintReceipts.Checked;
            chkPrintBarcode.Visible = (pi == PrinterManufacturer.Epson);
            cmbCashDrawerPin.Visible = chkOpenCashDrawer.Visible && chkOpenCashDrawer.Checked;
        }

        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            var pi = (PrinterManufacturer)cmbManufacturer.SelectedIndex;

            if (userInput && Printer.DefaultsSettings.ContainsKey(pi) && Printer.DefaultsSettings[pi].ContainsKey(cmbModel.Text))
            {
                // Applied with setAll false, so zero fields keep the manufacturer preset loaded
                // when the manufacturer changed.
                SetDefaults(Printer.DefaultsSettings[pi][cmbModel.Text], false);
            }
        }

        private void chkOpenCashDrawer_CheckedChanged(object sender, EventArgs e)
        {
            cmbCashDrawerPin.Visible = chkOpenCashDrawer.Checked;
        }

        private void chkPrintKitchen_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding the panel also makes Save store no categories.
            pnlCategories.Visible = chkPrintKitchen.Checked;
        }

        private void chkPrintReceipts_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same Epson rule as cmbManufacturer_SelectedIndexChanged and shows the copy
            // count only while receipts are printed.
            PrinterManufacturer pi = (PrinterManufacturer)cmbManufacturer.SelectedIndex;

            chkOpenCashDrawer.Visible = (pi == PrinterManufacturer.Epson) && chkPrintReceipts.Checked;
            cmbCashDrawerPin.Visible = (pi == PrinterManufacturer.Epson) && chkOpenCashDrawer.Checked && chkPrintReceipts.Checked;

            lblReceiptCopies.Visible = chkPrintReceipts.Checked;
            numReceiptCopies.Visible = chkPrintReceipts.Checked;
        }
    }
}
