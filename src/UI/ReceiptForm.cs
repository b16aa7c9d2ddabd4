/*
 * Displays a receipt looked up by its id. Reload reads it with Database.GetReceipt and refills the
 * header, the item list and the total. The payment-method button asks ReceiptPaymentMethodForm for
 * a new method and writes it with Database.UpdateReceiptPaymentMethod. It then reloads and raises
 * PaymentMethodUpdated so an owner can refresh its own view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI
{
    /// <summary>
    /// Shows one receipt with its items. Its payment method can be changed, which raises
    /// PaymentMethodUpdated.
    /// </summary>
    public class ReceiptForm : Form
    {
        /// <summary>
        /// Only the id is kept, so every Reload shows the receipt as it currently is in the
        /// database.
        /// </summary>
        private readonly int receiptId;
        private readonly Label lblHeader;
        private readonly Label lblTotal;
        private readonly ListView lstItems;

        public event EventHandler PaymentMethodUpdated;

        public ReceiptForm(int receiptId)
        {
            this.receiptId = receiptId;
            lblHeader = new Label { AutoSize = true, Location = new Point(12, 12) };
            lstItems = new ListView { FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable, Location = new Point(12, 50), Size = new Size(420, 260), View = View.Details };
            lstItems.Columns.Add("Množství", 70);
            lstItems.Columns.Add("Položka", 200);
            lstItems.Columns.Add("DPH", 50, HorizontalAlignment.Right);
            lstItems.Columns.Add("Cena", 80, HorizontalAlignment.Right);
            lblTotal = new Label { AutoSize = true, Location = new Point(12, 320) };
            var btnPaymentMethod = new Button { Location = new Point(12, 350), Size = new Size(160, 27), Text = "Změnit způsob &platby" };
            var btnClose = new Button { DialogResult = DialogResult.Cancel, Location = new Point(357, 350), Size = new Size(75, 27), Text = "&Zavřít" };
            btnPaymentMethod.Click += btnPaymentMethod_Click;

            Controls.AddRange(new Control[] { lblHeader, lstItems, lblTotal, btnPaymentMethod, btnClose });
            CancelButton = btnClose;
            BackColor = Color.White;
            ClientSize = new Size(444, 389);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Účtenka";
            // Reload runs in the constructor, so the form is filled before it is shown.
            Reload();
        }

        private void Reload()
        {
            Receipt receipt = Database.GetReceipt(receiptId);
            // The list is cleared before the null check, so a receipt that is not found shows an
            // empty list rather than rows left from an earlier load.
            lstItems.Items.Clear();
            if (receipt == null)
            {
                lblHeader.Text = "Účtenka nenalezena.";
                lblTotal.Text = "";
                return;
            }

            // The date is written with the full month name in the configured locale, on a second
            // line under the number.
            lblHeader.Text = "Účtenka č. " + receipt.Number + (receipt.Canceled ? " (stornována)" : "") + "\n" + receipt.DateTime.ToString("d. MMMM yyyy HH:mm:ss", Program.Config.Locale);
            // Each row shows the quantity with up to three decimals, then "×" for piece units or
            // the unit name. The price column is quantity times unit price, so three pieces at 25
            // show 75 in currency format.
            foreach (ReceiptItem item in receipt.Items)
                lstItems.Items.Add(new ListViewItem(new[] {
                    item.Quantity.ToString("0.###") + (item.IsPieceUnit ? "×" : " " + item.Unit),
                    item.Name,
                    item.Tax.ToString("0.##") + " %",
                    (item.Quantity * item.Price).ToString("C", Program.Config.Locale)
                }));
            // A rounding row is added only when the receipt has a non-zero rounding amount, so the
            // rows sum to the shown total.
            if (receipt.Rounding != 0)
                lstItems.Items.Add(new ListViewItem(new[] { "", "Zaokrouhlení", "", receipt.Rounding.ToString("C", Program.Config.Locale) }));
            lblTotal.Text = "Celkem " + receipt.Price.ToString("C", Program.Config.Locale) + ", placeno: " + Database.PaymentMethodToString(receipt.PaymentMethod);
        }

        private void btnPaymentMethod_Click(object sender, EventArgs e)
        {
            using (var form = new ReceiptPaymentMethodForm())
            {
                // A cancelled choice leaves the receipt untouched and raises no event.
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                Database.UpdateReceiptPaymentMethod(receiptId, form.PaymentMethod);
            }
            // Reload comes before the event, so listeners run while this form already shows the
            // new payment method.
            Reload();
            PaymentMethodUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
