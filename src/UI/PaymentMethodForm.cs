/*
 * Shows a dialog where the cashier picks how an order of a given price is paid. Choosing a method
 * closes it with OK and leaves the result in PaymentMethod, plus optional extras for the caller:
 * terminal payment data, the chosen Customer and the Read flag. The constructor shows the customer
 * row and the read toggle depending on configuration and whether any customers exist, and makes
 * the form taller when either is shown. Picking a customer recomputes TotalPrice from that
 * customer's discount. Paying by card may first run a terminal dialog for TotalPrice.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI
{
	public partial class PaymentMethodForm : Form
	{
		/// <summary>
		/// discount is a fraction of the price, not a percent; 0 means full price.
		/// </summary>
		private decimal originalPrice, discount = 0;
		private bool extended;
		public PaymentMethod PaymentMethod { get; private set; }
		public string PaymentData { get; private set; }
		public bool Read { get; private set; }
		/// <summary>
		/// Example: price 200 with a customer Discount of 10 gives discount 0.1, so TotalPrice is
		/// 200 - 20 = 180.
		/// </summary>
		public decimal TotalPrice { get { return originalPrice - (originalPrice * discount); } }
		public Customer Customer { get; private set; }

		public PaymentMethodForm(decimal price)
		{
			InitializeComponent();

			lblPrice.Text = price.ToString("C", Program.Config.Locale);
			originalPrice = price;

			if (Program.Config.CustomPaymentMethodName != null)
			{
				btnPayWithTickets.Image = null;
				btnPayWithTickets.Text = Program.Config.CustomPaymentMethodName;
				btnPayWithTickets.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (Database.GetCustomers().Count > 0)
			{
				lblCustomer.Visible = lblSelectedCustomer.Visible = true;
				extended = true;
			}

			if (Program.Config.ScreenOrders)
			{
				picRead.Visible = lblRead.Visible = true;
				extended = true;
			}

			// The customer row and the read row share one line at the same height, so a single
			// extra row (picture height plus its vertical margins) is added once, even when both
			// are shown.
			if (extended)
				Height += picRead.Height + picRead.Margin.Vertical;
		}

		private void btnPayWithTickets_Click(object sender, EventArgs e)
		{
			PaymentMethod = PaymentMethod.Ticket;
			DialogResult = DialogResult.OK;
		}

		private void btnPayWithCard_Click(object sender, EventArgs e)
		{
			// If the terminal dialog is cancelled, the method returns without closing the form, so
			// the cashier can choose again.
			if (Program.Config.TerminalEnabled)
			{
				using (var frm = new TerminalForm(TotalPrice))
				{
					if (frm.ShowDialog() != DialogResult.OK)
						return;

					if (frm.PaymentData != null)
						PaymentData = frm.PaymentData;
				}
			}

			PaymentMethod = PaymentMethod.Card;
			DialogResult = DialogResult.OK;
		}

		private void btnPayInCash_Click(object sender, EventArgs e)
		{
			PaymentMethod = PaymentMethod.Cash;
			DialogResult = DialogResult.OK;
		}

		private void btnPayCombined_Click(object sender, EventArgs e)
		{
			PaymentMethod = PaymentMethod.Combined;
			DialogResult = DialogResult.OK;
		}

		private void btnInvoice_Click(object sender, EventArgs e)
		{
			var result = MessageBox.Show("Chystáte se zvolit platbu na fakturu, která má oproti zbylým platebním metodám " +
				"tyto odlišnosti:\n- pokladní systém CytaVik nevystaví žádný doklad, fakturu je potřeba vystavit manuálně" +
				"\n- dojde k vytištění informativního lístku, který bude obsahovat seznam prodaných položek a to včetně cen " +
				"a rozpisu DPH\n\nOpravdu chcete na objednávku vystavit fakturu?", "Potvrzení", MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Yes)
			{
				PaymentMethod = PaymentMethod.Invoice;
				DialogResult = DialogResult.OK;
			}
		}

		private void PaymentMethodForm_Shown(object sender, EventArgs e)
		{
			btnPayInCash.Focus();
		}

		private void lblSelectedCustomer_Click(object sender, EventArgs e)
		{
			using (var frm = new CustomerForm(Customer))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					Customer = frm.Customer;
					lblSelectedCustomer.Text = Customer == null ? "není vybrán" : Customer.ToString();
					// Customer.Discount is divided by 100 to turn a percent into the fraction
					// TotalPrice uses; clearing the customer resets it to 0.
					discount = Customer != null ? Customer.Discount / 100 : 0;
					lblPrice.Text = TotalPrice.ToString("C", Program.Config.Locale);
				}
			}
		}

		private void PaymentMethodForm_Paint(object sender, PaintEventArgs e)
		{
			// Only when the extra row was added, a separator is drawn at that row's top margin,
			// from the left padding to the cash button's right edge.
			if (extended)
			{
				using (var tmpPen = new Pen(Brushes.WhiteSmoke))
					e.Graphics.DrawLine(tmpPen, Padding.Left, picRead.Top - picRead.Margin.Top, btnPayInCash.Right, picRead.Top - picRead.Margin.Top);
			}
		}

		/// <summary>
		/// Both picRead and lblRead use this handler; each click flips Read and swaps the text and
		/// icon together.
		/// </summary>
		private void lblRead_Click(object sender, EventArgs e)
		{
			Read = !Read;
			lblRead.Text = Read ? "Vydaná" : "Nevydaná";
			picRead.Image = (Read ? Properties.Resources.success_64x64 : Properties.Resources.error_64x64);
		}
	}
}
