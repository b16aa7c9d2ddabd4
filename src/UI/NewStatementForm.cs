/*
 * Handover dialog that shows the handing-over user name and the cash balance, offers the database
 * users as receiver and keeps the dialog open on OK until a receiver is picked.
 */
using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik.UI
{
	public partial class NewStatementForm : Form
	{
		public User User { get; private set; }
		public User ReferUser { get { return ReferUserComboBox.SelectedItem as User; } }

		public NewStatementForm(string username, System.Collections.Generic.Dictionary<CurrencyCode, decimal> balance)
		{
			InitializeComponent();

			ReferUserComboBox.Items.AddRange(Database.GetUsers().ToArray());

			UsernameLabel.Text = username;
			// The CZK amount comes first and other currencies follow, joined by " + "; without CZK
			// there is no leading separator, and an empty balance leaves the label blank.
			string formattedBalance = string.Empty;
			if (balance.ContainsKey(CurrencyCode.CZK))
				formattedBalance = balance[CurrencyCode.CZK].FormatPrice(Currency.GetByCode(CurrencyCode.CZK));
			foreach (var balanceTuple in balance)
			{
				if (balanceTuple.Key != CurrencyCode.CZK)
				{
					if (formattedBalance.Length > 0)
						formattedBalance += " + ";
					formattedBalance += balanceTuple.Value.FormatPrice(Currency.GetByCode(balanceTuple.Key));
				}
			}
			BalanceLabel.Text = formattedBalance;
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			if (ReferUserComboBox.SelectedIndex < 0)
			{
				MessageBox.Show("Vyberte prosím přebírajícího uživatele.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// The save button's DialogResult is OK, so resetting it to None keeps the dialog
				// open.
				DialogResult = DialogResult.None;
				return;
			}
		}
	}
}
