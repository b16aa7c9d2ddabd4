using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI
{
    /// <summary>
    /// Asks for the amount and note of a cash deposit or withdrawal. Amount is always positive;
    /// the caller books a withdrawal as a negative amount.
    /// </summary>
    public class AddMovementForm : Form
    {
        private readonly TextBox txtAmount;
        private readonly TextBox txtNote;
        private readonly Button btnOk;

        public decimal Amount { get; private set; }
        public string Note => txtNote.Text.Trim();

        public AddMovementForm(bool deposit)
        {
            var lblAmount = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Částka (Kč):" };
            txtAmount = new TextBox { Location = new Point(100, 12), Width = 120, TextAlign = HorizontalAlignment.Right };
            var lblNote = new Label { AutoSize = true, Location = new Point(12, 44), Text = "Poznámka:" };
            txtNote = new TextBox { Location = new Point(100, 41), Width = 220, MaxLength = 255 };
            btnOk = new Button { DialogResult = DialogResult.OK, Enabled = false, Location = new Point(164, 76), Size = new Size(75, 27), Text = "&Zapsat" };
            var btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(245, 76), Size = new Size(75, 27), Text = "Z&rušit" };
            txtAmount.TextChanged += (s, e) =>
            {
                decimal amount;
                btnOk.Enabled = decimal.TryParse(txtAmount.Text, NumberStyles.Number, Program.Config.Locale, out amount) && amount > 0;
                Amount = btnOk.Enabled ? amount : 0;
            };

            Controls.AddRange(new Control[] { lblAmount, txtAmount, lblNote, txtNote, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = Color.White;
            ClientSize = new Size(332, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = deposit ? "Vklad do kasy" : "Výběr z kasy";
        }
    }
}
