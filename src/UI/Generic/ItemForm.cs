/*
 * Asks for a discount on one bill item and exposes it through Discount and PercentageDiscount,
 * which the caller reads after the dialog closes with OK. Every edit of the box, and every switch
 * between Kč and %, runs UpdateDiscount again. OK is enabled only while the typed value is a valid
 * discount; otherwise Discount stays 0.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Generic
{
    /// <summary>
    /// Asks for a discount on one bill item: an amount off the unit price, or a percentage of it.
    /// </summary>
    public class ItemForm : Form
    {
        /// <summary>
        /// Unit price, which is the upper limit for an amount discount.
        /// </summary>
        private readonly decimal price;
        private readonly TextBox txtDiscount;
        private readonly RadioButton rdbPercentage;
        private readonly Button btnOk;

        /// <summary>
        /// Stays 0 unless UpdateDiscount accepts the typed value.
        /// </summary>
        public decimal Discount { get; private set; }
        public bool PercentageDiscount => rdbPercentage.Checked;

        public ItemForm(string name, decimal price, decimal quantity, string unit, decimal tax)
        {
            this.price = price;
            var lblItem = new Label
            {
                AutoSize = true,
                Location = new Point(12, 12),
                Text = name + "\n" + quantity.ToString("0.###") + " " + (string.IsNullOrEmpty(unit) ? "ks" : unit) + " × " + price.ToString("C", Program.Config.Locale) + ", DPH " + tax.ToString("0.##") + " %"
            };
            var lblDiscount = new Label { AutoSize = true, Location = new Point(12, 59), Text = "Sleva:" };
            txtDiscount = new TextBox { Location = new Point(70, 56), Width = 90, TextAlign = HorizontalAlignment.Right };
            var rdbAmount = new RadioButton { AutoSize = true, Checked = true, Location = new Point(170, 57), Text = "Kč" };
            rdbPercentage = new RadioButton { AutoSize = true, Location = new Point(220, 57), Text = "%" };
            // OK starts disabled, so the dialog cannot be confirmed before a valid discount is
            // typed.
            btnOk = new Button { DialogResult = DialogResult.OK, Enabled = false, Location = new Point(124, 92), Size = new Size(75, 27), Text = "OK" };
            var btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(205, 92), Size = new Size(75, 27), Text = "&Zrušit" };
            txtDiscount.TextChanged += (s, e) => UpdateDiscount();
            // Both radio buttons share one container, so this also fires when Kč is checked. The
            // check must run again because the limit changes with the mode.
            rdbPercentage.CheckedChanged += (s, e) => UpdateDiscount();

            Controls.AddRange(new Control[] { lblItem, lblDiscount, txtDiscount, rdbAmount, rdbPercentage, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = Color.White;
            ClientSize = new Size(292, 131);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sleva na položku";
        }

        /// <summary>
        /// A discount is positive and at most the whole price (100 %).
        /// </summary>
        private void UpdateDiscount()
        {
            decimal discount;
            // Parsed with the configured locale. Example: with a price of 80, "50" in Kč is valid,
            // and so is 50 %; "120" in % fails, which disables OK and sets Discount to 0.
            btnOk.Enabled = decimal.TryParse(txtDiscount.Text, NumberStyles.Number, Program.Config.Locale, out discount)
                && discount > 0 && discount <= (PercentageDiscount ? 100 : price);
            Discount = btnOk.Enabled ? discount : 0;
        }
    }
}
