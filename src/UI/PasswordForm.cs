/*
 * Builds a fixed-size modal password dialog. Enter runs the OK handler and Escape cancels. The
 * handler looks the typed text up with Database.GetUser and stores the result in User before it
 * decides whether to close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI
{
    /// <summary>
    /// Asks for a password and closes with OK only when it belongs to a user, who is then in User.
    /// A wrong password keeps the dialog open.
    /// </summary>
    public class PasswordForm : Form
    {
        private readonly TextBox txtPassword;
        private readonly Label lblError;

        public User User { get; private set; }

        public PasswordForm(string prompt)
        {
            var lblPrompt = new Label { Size = new Size(300, 45), Location = new Point(12, 12), Text = prompt };
            txtPassword = new TextBox { Location = new Point(12, 60), Width = 300, UseSystemPasswordChar = true };
            lblError = new Label { AutoSize = true, Location = new Point(12, 86), ForeColor = Colors.Danger, Text = "Nesprávné heslo.", Visible = false };
            var btnOk = new Button { Location = new Point(156, 110), Size = new Size(75, 27), Text = "OK" };
            // Closing with Cancel skips the lookup, so User is then null: it was either never set
            // or set by a failed lookup, because a successful one closes the dialog at once.
            var btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(237, 110), Size = new Size(75, 27), Text = "&Zrušit" };
            btnOk.Click += btnOk_Click;

            Controls.AddRange(new Control[] { lblPrompt, txtPassword, lblError, btnOk, btnCancel });
            // btnOk has no DialogResult of its own, so pressing Enter only runs btnOk_Click, and
            // that handler alone decides whether the dialog closes.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = Color.White;
            ClientSize = new Size(324, 149);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Zadejte heslo";
            // Focus is moved on Shown because a control cannot take focus before its form is
            // visible.
            Shown += (s, e) => txtPassword.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // User is assigned before the check, so each failed attempt resets it to null.
            User = Database.GetUser(txtPassword.Text);
            if (User == null)
            {
                lblError.Visible = true;
                // Selecting the wrong password lets the next keystroke replace it instead of
                // appending to it.
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
