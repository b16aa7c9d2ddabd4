/*
 * Dialog for choosing CZK or EUR. Each currency button stores its Currency and closes the dialog
 * with OK. The designer's cancel button closes it with Cancel and leaves Currency at its default.
 */
using System;
using SyroFen.CytaVik.Data;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI {
    public partial class CurrencyForm: Form {
        public Currency Currency { get; private set; }

        public CurrencyForm() {
            InitializeComponent();
        }

        private void CurrencyForm_Shown(object sender, EventArgs e) {
            CzkButton.Focus();
        } // CurrencyForm_Shown

        private void CzkButton_Click(object sender, EventArgs e) {
            Currency = Currency.CZK;
            DialogResult = DialogResult.OK;
        } // CzkButton_Click

        private void EurButton_Click(object sender, EventArgs e) {
            // The EUR currency is built anew on each click from the configured rate, so it carries
            // the rate current at that moment.
            Currency = new Currency(CurrencyCode.EUR, Program.Config.EurRate);
            DialogResult = DialogResult.OK;
        } // EurButton_Click
    } // CurrencyForm
} // SyroFen.CytaVik.UI
