using System;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik.UI
{
    /// <summary>
    /// The cash dialog: the customer hands over an amount in the chosen currency and the change is
    /// shown in CZK. PerformPayment runs a whole payment.
    /// </summary>
    public class PaymentForm : Form
    {
        private readonly decimal total;
        private readonly Currency currency;
        private readonly TextBox txtReceived;
        private readonly Label lblChange;
        private readonly Button btnOk;

        /// <summary>
        /// The amount handed over, in the dialog's currency.
        /// </summary>
        public decimal Received { get; private set; }

        /// <summary>
        /// total is in CZK; it is asked for in currency, rounded to whole CZK as a cash receipt is.
        /// </summary>
        public PaymentForm(decimal total, Currency currency)
        {
            this.total = Math.Round(total);
            this.currency = currency;
            decimal due = Math.Ceiling(this.total / currency.Rate * 100) / 100;

            var font = new Font(Font.FontFamily, 14f);
            var lblDue = new Label { AutoSize = true, Font = font, Location = new Point(12, 12), Text = "K zaplacení: " + due.FormatPrice(currency) };
            var lblReceived = new Label { AutoSize = true, Location = new Point(12, 56), Text = "Přijato (" + currency.Code + "):" };
            txtReceived = new TextBox { Font = font, Location = new Point(120, 48), Width = 160, TextAlign = HorizontalAlignment.Right, Text = due.ToString("0.##", Program.Config.Locale) };
            lblChange = new Label { AutoSize = true, Font = font, Location = new Point(12, 92) };
            btnOk = new Button { Location = new Point(124, 136), Size = new Size(75, 27), Text = "&Zaplatit" };
            var btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(205, 136), Size = new Size(75, 27), Text = "Z&rušit" };
            txtReceived.TextChanged += (s, e) => UpdateChange();
            btnOk.Click += (s, e) => DialogResult = DialogResult.OK;

            Controls.AddRange(new Control[] { lblDue, lblReceived, txtReceived, lblChange, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = Color.White;
            ClientSize = new Size(292, 175);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Platba v hotovosti";
            Shown += (s, e) => { txtReceived.Focus(); txtReceived.SelectAll(); };
            UpdateChange();
        }

        /// <summary>
        /// The change is what Database.InsertReceipt books: the amount handed over at the
        /// currency's rate less the rounded total. Paying is possible only when it covers the total.
        /// </summary>
        private void UpdateChange()
        {
            decimal received;
            bool valid = decimal.TryParse(txtReceived.Text, System.Globalization.NumberStyles.Number, Program.Config.Locale, out received) && received * currency.Rate >= total;
            Received = valid ? received : 0;
            btnOk.Enabled = valid;
            lblChange.Text = valid ? "Vrátit: " + Math.Round(received * currency.Rate - total).FormatPrice(Currency.Default) : "Vrátit: –";
        }

        /// <summary>
        /// Asks how the price is paid: the payment method, customer and handed-out flag in
        /// PaymentMethodForm (skipped when a payment method is forced by the settings), the
        /// currency for cash when currencies are on, and the amount handed over when the settings
        /// ask for the change dialog. Without it, or for other methods, the amount received is the
        /// amount due. paymentData holds what the card terminal reported. False when cancelled.
        /// </summary>
        public static bool PerformPayment(decimal price, out PaymentMethod paymentMethod, out decimal receivedAmount, out Currency currency, out Customer customer, out bool read, out string paymentData)
        {
            paymentMethod = Program.Config.ForcePaymentMethod;
            currency = Currency.Default;
            customer = null;
            read = false;
            paymentData = null;
            receivedAmount = price;

            if (paymentMethod == PaymentMethod.None)
            {
                using (var form = new PaymentMethodForm(price))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return false;
                    paymentMethod = form.PaymentMethod;
                    customer = form.Customer;
                    read = form.Read;
                    paymentData = form.PaymentData;
                    receivedAmount = form.TotalPrice;
                }
            }
            else if (paymentMethod == PaymentMethod.Card && Program.Config.TerminalEnabled)
            {
                using (var form = new TerminalForm(price))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return false;
                    paymentData = form.PaymentData;
                }
            }

            if (paymentMethod != PaymentMethod.Cash)
                return true;

            if (Program.Config.Currencies)
            {
                using (var form = new CurrencyForm())
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return false;
                    currency = form.Currency;
                }
            }

            decimal total = receivedAmount;
            receivedAmount = Math.Ceiling(Math.Round(total) / currency.Rate * 100) / 100;
            if (Program.Config.PaymentForm)
            {
                using (var form = new PaymentForm(total, currency))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return false;
                    receivedAmount = form.Received;
                }
            }
            return true;
        }
    }
}
