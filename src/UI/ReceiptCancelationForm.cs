/*
 * Dialog asking how money is returned. Each of the four method buttons stores its PaymentMethod
 * and closes the dialog with OK. Cancel closes it with Cancel and leaves PaymentMethod at its
 * default.
 */
using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI {
    public partial class ReceiptCancelationForm: Form {
        public PaymentMethod PaymentMethod { get; private set; }

        public ReceiptCancelationForm() {
            InitializeComponent();
        } // ReceiptCancelationForm

        private void btnPayWithTickets_Click(object sender, EventArgs e) {
            PaymentMethod = PaymentMethod.Ticket;
            // Setting DialogResult on a modal form closes it, so the caller reads PaymentMethod
            // after ShowDialog returns OK.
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

        private void ReceiptCancelationForm_Shown(object sender, EventArgs e) {
            // Focus is set once the form is shown, so pressing Enter picks cash by default.
            btnPayInCash.Focus();
        } // ReceiptCancelationForm_Shown
    } // partial class ReceiptCancelationForm
} // SyroFen.CytaVik.UI
