/*
 * Shows cash register movements with running and per-payment-method takings, and handles deposits,
 * cash-outs, statements and receipt cancel, print and view. Every data change calls Invalidate,
 * and the Invalidated handler runs Reload, which queries the database again and rebuilds the list,
 * the totals and the cash-by-currency map. Screen_Paint then draws those totals from the fields
 * Reload filled; Reload must run before painting. The cash figure is not painted by the screen:
 * Screen_Paint moves CounterButton into its slot and stores the text in its Tag, and
 * CounterButton_Paint draws it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Screens
{
	[System.ComponentModel.DesignerCategory("Designer")]
	public partial class CashScreen : BaseScreen, IScreen
	{
		/// <summary>
		/// Sum of Amount × Currency.Rate over the loaded movements that have a receipt; deposits
		/// and cash-outs without a receipt are left out.
		/// </summary>
		private decimal balance;
		/// <summary>
		/// Same sum, limited to movements from the start of today; it is drawn only when the last
		/// statement was not made today.
		/// </summary>
		private decimal todaysBalance;

		/// <summary>
		/// Null means unfiltered. It is cleared whenever the screen's visibility changes, so a
		/// filter does not outlive leaving the screen.
		/// </summary>
		private SyroFen.CytaVik.Data.Cash.FilterValues filter;

		public CashScreen()
			: base()
		{
			InitializeComponent();
			// The shift by the scroll bar width keeps the filter button clear of the list's
			// vertical scroll bar.
			FilterButton.BackColor = this.BackColor;
			FilterButton.ForeColor = Color.WhiteSmoke;
			FilterButton.Left -= SystemInformation.VerticalScrollBarWidth;
			// A 1×20 small image list is set so that its 20-pixel height gives the rows in details
			// view their height.
			MovementsListView.SmallImageList = new ImageList() { ImageSize = new Size(1, 20) };

			Title = "Kasa";
			Description = "Přehled příjmů a výdajů od poslední uzávěrky. Veškeré částky jsou včetně DPH.";

			Invalidated += Screen_Invalidated;
			Paint += Screen_Paint;
			// A null LoggedUser counts as full access, so the statistics button shows when nobody
			// is logged in.
			VisibleChanged += (s, e) => { filter = null; StatisticsButton.Visible = LoggedUser == null || LoggedUser.Admin || LoggedUser.ViewStatistics; };
			StatisticsButton.Visible = LoggedUser == null || LoggedUser.Admin || LoggedUser.ViewStatistics;
		}

		/// <summary>
		/// Adds the caller's handler to Close after the normal setup.
		/// </summary>
		public CashScreen(EventHandler onClose)
			: this()
		{
			this.Close += onClose;
		}

		protected void Reload()
		{
			FilterButton.Image = filter == null ? Properties.Resources.filter_16x16_FFFFFF : Properties.Resources.filter_16x16_F6A821;
			var movements = filter == null ? Database.GetCashRegisterMovements() : Database.GetCashRegisterMovements(filter.From, filter.To, filter.TableName);
			// The local copy becomes the running balance for the rows below, and the field keeps
			// the full total.
			decimal balance = this.balance = movements.Where(x => x.Receipt != null).Sum(x => x.Amount * x.Currency.Rate);
			// The year is left out of row dates only when the current year matches the years of
			// the first and last movement in the list.
			var format = movements.Count > 0 && DateTime.Now.Year == movements[0].Date.Year && movements[0].Date.Year == movements[movements.Count - 1].Date.Year ? "ddd, d. MMMM HH:mm" : "ddd, d. MMMM y HH:mm";

			this.todaysBalance = Database.GetCashRegisterMovements(DateTime.Now.Date).Where(x => x.Receipt != null).Sum(x => x.Amount * x.Currency.Rate);

			int i = 0;
			var movementItems = new ListViewItem[movements.Count];
			foreach (CashRegisterMovement item in movements)
			{
				// The running balance is read before this row's amount is subtracted. For receipt
				// rows of 100, 50 and 30 in list order, the column reads 180, 80, 30. Because i is
				// incremented first, the first row takes PanelListBackgroundColors[1].
				movementItems[i++] = new ListViewItem(new string[] {
					item.Date.ToString(format),
					item.Amount.FormatPrice(item.Currency),
					balance.FormatPrice(Currency.Default),
					Database.PaymentMethodToString(item.PaymentMethod),
					item.Receipt != null ? "Účtenka č. " + item.Receipt.Number : item.Note
				}) { BackColor = Colors.PanelListBackgroundColors[i % 2], Tag = item };
				if (item.Receipt != null)
					balance -= item.Amount * item.Currency.Rate;
			}

			MovementsListView.BeginUpdate();
			// Removing the sorter keeps the rows in the order built above.
			MovementsListView.ListViewItemSorter = null;
			MovementsListView.Items.Clear();
			MovementsListView.Items.AddRange(movementItems);
			// A width of -2 lets the last column fill the remaining width of the list.
			MovementsListView.Columns[MovementsListView.Columns.Count - 1].Width = -2;
			MovementsListView.Visible = MovementsListView.Items.Count > 0;
			MovementsListView.EndUpdate();

			CancelReceiptButton.Visible = PrintReceiptButton.Visible = ShowReceiptButton.Visible = false;
			FilterButton.Visible = MovementsListView.Items.Count > 0;
			// Cash-only amounts in their own currency, not converted, keyed by currency code for
			// the multi-currency cash figure.
			cash = (from x in movements where x.PaymentMethod == PaymentMethod.Cash group x.Amount by x.Currency.Code into @group select new { CurrencyCode = @group.Key, Total = @group.Sum(x => x) }).ToDictionary(x => x.CurrencyCode, x => x.Total);
			// Converted totals per payment method, placed by descending total; Screen_Paint draws
			// one figure per entry.
			totals = (from x in movements group x.Amount * x.Currency.Rate by x.PaymentMethod into @group select new { PaymentMethod = @group.Key, Total = @group.Sum(x => x) }).OrderByDescending(x => x.Total).ToDictionary(x => x.PaymentMethod, x => x.Total);
		}

		private void Screen_Invalidated(object sender, System.Windows.Forms.InvalidateEventArgs e)
		{
			// Every Invalidate, whether from this screen or from dialog callbacks, reloads from
			// the database.
			Reload();
		}

		private void Screen_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			int x = 2;
			int y = DepositButton.Bottom + 22;
			DateTime date = Database.GetLastStatementDateTime();
			g.DrawString("Poslední uzávěrka", this.Font, Brushes.Title, new PointF(Padding.Left + x, y));
			g.DrawString(date == DateTime.MinValue ? "Nikdy" : date.ToString("ddd, d. MMMM HH:mm"), numberFont, Brushes.White, new PointF(Padding.Left + x, y + 14));
			x += 240;
			// Today's takings take a 150-pixel slot only when the last statement was not today,
			// and the columns after it shift accordingly.
			if (date.Date != DateTime.Now.Date)
			{
				g.DrawString("Dnešní tržba", this.Font, Brushes.Title, new PointF(Padding.Left + x, y));
				g.DrawString(todaysBalance.ToString("C", Program.Config.Locale), numberFont, Brushes.White, new PointF(Padding.Left + x, y + 14));
				x += 150;
			}
			g.DrawString("Celková tržba", this.Font, Brushes.Title, new PointF(Padding.Left + x, y));
			g.DrawString(balance.ToString("C", Program.Config.Locale), numberFont, Brushes.White, new PointF(Padding.Left + x, y + 14));

			// Set once, not hidden and shown again on every paint: under Mono that toggle invalidates
			// the screen, whose Invalidated reloads and repaints it without end.
			CounterButton.Visible = totals.ContainsKey(PaymentMethod.Cash);
			foreach (var kv in totals)
			{
				string name;
				switch (kv.Key)
				{
					case PaymentMethod.Card: name = "Platební karty"; break;
					case PaymentMethod.Cash: name = "Hotovost"; break;
					case PaymentMethod.Combined: name = "Kombinovaně"; break;
					case PaymentMethod.Invoice: name = "Na fakturu"; break;
					case PaymentMethod.Ticket: name = Program.Config.CustomPaymentMethodName == null ? "Stravenky" : Program.Config.CustomPaymentMethodName; break;
					// Payment methods not listed here are skipped before x advances, so they leave
					// no gap.
					default:
						continue;
				}

				x += 150;
				string value = string.Empty;
				// With currencies on, the cash text lists the CZK amount first and then each other
				// currency joined by " + ". For CZK and EUR that gives "<CZK> + <EUR>"; otherwise
				// the converted total is shown in the configured locale.
				if (Program.Config.Currencies && kv.Key == PaymentMethod.Cash)
				{
					if (cash.ContainsKey(CurrencyCode.CZK))
						value = cash[CurrencyCode.CZK].FormatPrice(Currency.CZK);

					foreach (var currency in cash)
					{
						if (currency.Key != CurrencyCode.CZK)
						{
							if (value.Length > 0)
								value += " + ";
							value += currency.Value.FormatPrice(Currency.GetByCode(currency.Key));
						}
					}
				}
				else
					value = kv.Value.ToString("C", Program.Config.Locale);

				if (kv.Key == PaymentMethod.Cash)
				{
					// The button is offset by its own padding so the text it draws lines up with
					// the figures drawn directly on the screen.
					CounterButton.Location = new Point(Padding.Left + x - CounterButton.Padding.Left, y - CounterButton.Padding.Top);
					CounterButton.Size = new Size(150, 48);
					CounterButton.Tag = value;
				}
				else
				{
					e.Graphics.DrawString(name, this.Font, Brushes.Title, new PointF(Padding.Left + x, y));
					e.Graphics.DrawString(value, numberFont, Brushes.White, new PointF(Padding.Left + x, y + 14));
				}

				// Each extra cash currency widens every method's slot by 75 pixels. With three
				// currencies, each slot grows by 150.
				x += Math.Max(0, cash.Count - 1) * 75;
			}

			if (MovementsListView.Items.Count == 0)
			{
				e.Graphics.DrawString("Od poslední uzávěrky nejsou zaznamenány žádné příjmy nebo výdaje.", this.Font, Brushes.Text, new PointF(this.Padding.Left + 2, MovementsListView.Top));
			}

			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
		}

		#region AccessControl

		/// <summary>
		/// Set after the first successful password dialog; later cancellations in this screen
		/// instance only ask for a yes/no confirmation.
		/// </summary>
		private bool cancelReceiptPasswordTyped = false;

		#endregion

		private void CancelReceiptButton_Click(object sender, EventArgs e)
		{
			if (MovementsListView.SelectedItems.Count == 0) return;

			CashRegisterMovement cashRegisterMovement = (CashRegisterMovement)MovementsListView.SelectedItems[0].Tag;
			SimpleReceipt orig_receipt = cashRegisterMovement.Receipt;
			// Only movements linked to a receipt can be cancelled.
			if (orig_receipt == null) return;

			SyroFen.CytaVik.Data.Receipt receipt = Database.GetReceipt(orig_receipt.Id);

			if (receipt == null)
			{
				MessageBox.Show("Účtenka nenalezena.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (!cancelReceiptPasswordTyped)
			{
				using (var form = new PasswordForm("Stornování účtenek je chráněné heslem. Prosím zadejte heslo pro přístup."))
				{
					if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
				}
			}
			else
			{
				if (MessageBox.Show("Opravdu si přejete tuto účtenku stornovat?", "Potvrzení storna", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
					return;
			}
			cancelReceiptPasswordTyped = true;

			// A receipt whose items sum to zero or less counts as already cancelled, just like one
			// flagged Canceled.
			if (receipt.Canceled || receipt.Items.Sum(x => x.Price) <= 0M)
			{
				MessageBox.Show("Účtenka již byla stornována.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// This default is replaced by the payment method chosen in the cancellation form.
			PaymentMethod paymentMethod = PaymentMethod.Cash;
			using (ReceiptCancelationForm form2 = new ReceiptCancelationForm())
			{
				if (form2.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return;
				paymentMethod = form2.PaymentMethod;
			}

			// Stays null when currencies are disabled.
			Currency currency = null;
			if (Program.Config.Currencies)
			{
				using (CurrencyForm form = new CurrencyForm())
				{
					if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						return;
					currency = form.Currency;
				}
			}

			// A return value of 0 means the cancellation failed; otherwise it is the new record's
			// id, which is logged.
			int id = Database.CancelReceipt(receipt.Id, paymentMethod, currency);
			if (id != 0)
			{
				// The reload runs before the message box, so the list already shows the
				// cancellation behind the dialog.
				this.Invalidate();
				MessageBox.Show("Účtenka byla úspěšně stornována.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Logger.Log($"Storno účtenky {receipt.Id}/{receipt.Number} -> {id}");
			}
			else
			{
				MessageBox.Show("Chyba při stornování účtenky.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void CashoutButton_Click(object sender, EventArgs e)
		{
			using (AddMovementForm form = new AddMovementForm(false))
			{
				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// A cash-out is stored as a negative cash amount. It has no receipt, so it
					// does not change the takings balance.
					Database.InsertCashRegisterMovement(new CashRegisterMovement() { Date = DateTime.Now, Amount = -form.Amount, Note = form.Note, Balance = 0, PaymentMethod = PaymentMethod.Cash });
					this.Invalidate();
				}
			}
		}

		private void DepositButton_Click(object sender, EventArgs e)
		{
			using (AddMovementForm form = new AddMovementForm(true))
			{
				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					Database.InsertCashRegisterMovement(new CashRegisterMovement() { Date = DateTime.Now, Amount = form.Amount, Note = form.Note, Balance = 0, PaymentMethod = PaymentMethod.Cash });
					this.Invalidate();
				}
			}
		}

		private void MovementsListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click on empty space does nothing; on an item, the click has already
			// selected it for ShowReceiptDialog.
			if (MovementsListView.HitTest(e.Location).Item != null)
				ShowReceiptDialog();
		}

		private void MovementsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (MovementsListView.SelectedItems.Count == 0)
			{
				CancelReceiptButton.Visible = PrintReceiptButton.Visible = ShowReceiptButton.Visible = false;
				return;
			}
			// The receipt buttons appear only for movements that carry a receipt.
			CancelReceiptButton.Visible = PrintReceiptButton.Visible = ShowReceiptButton.Visible =
				((CashRegisterMovement)MovementsListView.SelectedItems[0].Tag).Receipt != null;
		}

		private void PrintReceiptButton_Click(object sender, EventArgs e)
		{
			if (MovementsListView.SelectedItems.Count == 0) return;

			CashRegisterMovement cashRegisterMovement = (CashRegisterMovement)MovementsListView.SelectedItems[0].Tag;
			SimpleReceipt receipt = cashRegisterMovement.Receipt;
			if (receipt != null)
			{
				Receipt r = Database.GetReceipt(receipt.Id);
				if (r != null)
					PrinterService.PrintReceipt(r, true);
			}
		}

		private void ShowReceiptButton_Click(object sender, EventArgs e)
		{
			ShowReceiptDialog();
		}

		private void ShowReceiptDialog()
		{
			if (MovementsListView.SelectedItems.Count == 0) return;

			CashRegisterMovement cashRegisterMovement = (CashRegisterMovement)MovementsListView.SelectedItems[0].Tag;
			SimpleReceipt receipt = cashRegisterMovement.Receipt;
			if (receipt != null)
			{
				using (ReceiptForm form = new ReceiptForm(receipt.Id))
				{
					// A payment method change in the dialog moves takings between methods, so the
					// screen reloads.
					form.PaymentMethodUpdated += (s, e) => { this.Invalidate(); };
					form.ShowDialog();
				}
			}
		}

		private void StatementButton_Click(object sender, EventArgs e)
		{
			int? referUserId = null;

			if (Program.Config.RequireLogin)
			{
				// With login required, LoggedUser is dereferenced here, and the form also picks
				// the user the statement refers to.
				using (NewStatementForm form = new NewStatementForm(LoggedUser.Username, Database.GetCashRegisterCurrenciesBalance()))
				{
					if (form.ShowDialog() == DialogResult.OK)
						referUserId = form.ReferUser.ID;
					else
						return;
				}
			}
			else
			{
				if (MessageBox.Show(
					"Opravdu chcete provést uzávěrku pokladny?", "Potvrzení",
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;
			}

			int statementId = Database.InsertStatement(LoggedUser?.ID, referUserId);
			// A missing config value does not equal "0", so the statement is printed unless
			// printing is explicitly off.
			if (Database.GetConfigValue("printStatement") != "0")
				PrinterService.PrintStatement(statementId);
			// Mail is sent on a thread-pool thread, so the confirmation below does not wait for
			// it.
			System.Threading.ThreadPool.QueueUserWorkItem(a => MailService.SendStatement(statementId));

			MessageBox.Show("Uzávěrka pokladny byla úspěšně provedena.", "Uzávěrka provedena", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			this.Invalidate();
		}

		private void CounterButton_Click(object sender, EventArgs e)
		{
			using (var form = new CounterForm())
			{
				form.ShowDialog();
			}
		}

		private void CounterButton_Paint(object sender, PaintEventArgs e)
		{
			Button b = sender as Button;
			// Tag stays null until Screen_Paint has filled it, so nothing is drawn before then.
			if (b.Tag == null)
				return;

			Graphics g = e.Graphics;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			var v = b.Tag.ToString();
			var size = g.MeasureString(v, numberFont);
			g.DrawString("Hotovost", this.Font, Brushes.Title, new PointF(b.Padding.Left, b.Padding.Top));
			g.DrawString(v, numberFont, Brushes.White, new PointF(b.Padding.Left, b.Padding.Top + 14));
			// The calculator icon sits right after the measured width of the amount text.
			g.DrawImage(Properties.Resources.calculator_16x16_FFFFFF, new Point(b.Padding.Left + (int)size.Width, 24));

			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
		}

		private void FilterButton_Click(object sender, EventArgs e)
		{
			Point screenPoint = this.Parent.PointToScreen(this.Location);
			// With no filter active, the dialog opens preset to today through tomorrow with no
			// table.
			using (CashScreenFilterForm form = new CashScreenFilterForm(filter != null ? filter : new SyroFen.CytaVik.Data.Cash.FilterValues(DateTime.Today, DateTime.Today.AddDays(1), null)))
			{
				// The dialog opens just below the filter button, right-aligned to it, in screen
				// coordinates.
				form.Location = new Point(screenPoint.X + FilterButton.Right - form.Width, screenPoint.Y + FilterButton.Bottom + 12);
				if (form.ShowDialog() == DialogResult.OK)
					filter = new SyroFen.CytaVik.Data.Cash.FilterValues(form.From, form.To, form.Table?.Name);
				else
					filter = null;
				this.Invalidate();
			}
		}

		private void StatisticsButton_Click(object sender, EventArgs e)
		{
			using (var form = new StatisticsForm())
			{
				form.ShowDialog();
			}
		}
	}
}
