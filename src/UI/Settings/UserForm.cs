/*
 * Edits an existing User or creates a new one in a dialog. The constructor copies the user's
 * fields into the controls, and each "limited" radio button enables its numeric box. Save checks
 * the inputs, writes the controls back into User and sets DialogResult to OK, so the caller reads
 * User only after an OK result.
 */
using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
    public partial class UserForm : Form
    {
        /// <summary>
        /// Null for a new user until Save succeeds. On cancel it keeps whatever the constructor
        /// received.
        /// </summary>
        public User User { get; private set; }

        public UserForm(User user = null)
        {
            InitializeComponent();

            this.User = user;

            if (user != null)
            {
                this.Text = user.Username;
                this.txtUsername.Text = user.Username;
                this.txtPassword.Text = user.Password;
                // All three radio buttons sit on the form, so checking one clears the others.
                // Their CheckedChanged handlers then enable the matching numeric box.
                this.rbUnlimited.Checked = user.Admin;
                this.rbLimitedDays.Checked = user.Restriction == User.RestrictionType.Days;
                this.rbLimitedStatemets.Checked = user.Restriction == User.RestrictionType.Statements;
                // A negative limit means "not used", as written at Save. It is shown as the
                // control's Minimum, because NumericUpDown throws on values below Minimum.
                this.numDays.Value = user.DaysLimit >= 0 ? user.DaysLimit : this.numDays.Minimum;
                this.numStatements.Value = user.StatementsLimit >= 0 ? user.StatementsLimit : this.numStatements.Minimum;
                this.chkViewCashRegister.Checked = user.ViewCashRegister;
                this.chkViewStock.Checked = user.ViewStock;
                this.chkViewStatements.Checked = user.ViewStatements;
                this.chkViewStatistics.Checked = user.ViewStatistics;
                this.chkEditPricesOnly.Checked = user.EditProducts == User.EditProductsPermission.AllowedOnlyPrices;
            }
        }

        private void UserForm_Shown(object sender, EventArgs e)
        {
            this.txtUsername.Focus();
        }

        private void rbLimitedDays_CheckedChanged(object sender, EventArgs e)
        {
            this.numDays.Enabled = this.rbLimitedDays.Checked;
        }

        private void rbLimitedStatemets_CheckedChanged(object sender, EventArgs e)
        {
            this.numStatements.Enabled = this.rbLimitedStatemets.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!string.Equals(this.txtUsername.Text, ""))
            {
                // The password may be left empty only when editing the user whose ID is 1.
                if (!string.Equals(this.txtPassword.Text, "") || (User != null && User.ID == 1))
                {
                    if (this.User == null)
                    {
                        User = new User();
                    }

                    User.Username = this.txtUsername.Text;
                    User.Password = this.txtPassword.Text;
                    User.Admin = this.rbUnlimited.Checked;
                    // A limit whose radio button is not selected is stored as -1. For example,
                    // with days selected and 3 entered, DaysLimit becomes 3 and StatementsLimit
                    // becomes -1.
                    User.DaysLimit = this.rbLimitedDays.Checked ? (int)this.numDays.Value : -1;
                    User.StatementsLimit = this.rbLimitedStatemets.Checked ? (int)this.numStatements.Value : -1;
                    User.ViewCashRegister = this.chkViewCashRegister.Checked;
                    User.ViewStock = this.chkViewStock.Checked;
                    User.ViewStatements = this.chkViewStatements.Checked;
                    User.ViewStatistics = this.chkViewStatistics.Checked;
                    // When the box is cleared, full product editing (Allowed) is stored rather
                    // than a denial.
                    User.EditProducts = this.chkEditPricesOnly.Checked ?
                        User.EditProductsPermission.AllowedOnlyPrices : User.EditProductsPermission.Allowed;

                    // Setting DialogResult closes the modal dialog and reports OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Zadejte prosím přihlašovací heslo uživatele.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtPassword.Focus();
                }
            }
            else
            {
                MessageBox.Show("Zadejte prosím jméno uživatele.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtUsername.Focus();
            }
        }
    }
}
