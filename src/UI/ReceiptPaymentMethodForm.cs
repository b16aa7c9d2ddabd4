/*
 * Dialog for changing a receipt's payment method, laid out like the refund dialog. Each button
 * records a PaymentMethod and closes the dialog with OK, and cash gets focus when the dialog is
 * shown. The constructor can relabel the ticket button from configuration.
 */
using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI {
    public partial class ReceiptPaymentMethodForm: Form {
        public PaymentMethod PaymentMethod { get; private set; }

        public ReceiptPaymentMethodForm() {
            InitializeComponent();

            // When a custom name is configured, the ticket button shows that text centered with no
            // image. The choice it records is still PaymentMethod.Ticket.
            if(Program.Config.CustomPaymentMethodName != null) {
                btnPayWithTickets.Image = null;
                btnPayWithTickets.Text = Program.Config.CustomPaymentMethodName;
                btnPayWithTickets.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            } // if(Program.Config.CustomPaymentMethodName != null)
        } // ReceiptPaymentMethodForm

        private void btnPayWithTickets_Click(object sender, EventArgs e) {
            PaymentMethod = PaymentMethod.Ticket;
            // Setting DialogResult closes the modal form; on cancel, PaymentMethod keeps its
            // default.
            DialogResult = DialogResult.OK;
        } // btnPayWithTickets_Click

        private void btnPayWithCard_Click(object sender, EventArgs e) {
            PaymentMethod = PaymentMethod.Card;
            DialogResult = DialogResult.OK;
        } // btnPayWithCard_Click

        private void btnPayInCash_Click(object sender, EventArgs e) {
            PaymentMethod = PaymentMethod.Cash;
            DialogResult = DialogResult.OK;
        } // btnPayInCash_Click

        private void btnPayCombined_Click(object sender, EventArgs e) {
            PaymentMethod = PaymentMethod.Combined;
            DialogResult = DialogResult.OK;
        } // btnPayCombined_Click

        private void ReceiptPaymentMethodForm_Shown(object sender, EventArgs e) {
            // Focus goes to cash after the form appears, so Enter selects it.
            btnPayInCash.Focus();
        } // ReceiptPaymentMethodForm_Shown
    } // partial class ReceiptPaymentMethodForm
} // SyroFen.CytaVik.UI
