/*
 * Runs one card payment against a terminal's HTTP API while the dialog is open. Showing the form
 * starts Charge, which makes each call through Send: it posts the payment, polls the status every
 * 500 ms, fetches the result and posts the confirmation. FormClosed sets the closed flag, which
 * lets a running Charge stop without touching a form that is already closed. The caller gets OK,
 * with PaymentData set, only after a confirmed approval; otherwise the dialog ends through
 * Zrušit/Zavřít. The HttpClient belongs to the form and is disposed with it.
 */
using Newtonsoft.Json;
using SyroFen.CytaVik.Data.Terminal;
using SyroFen.CytaVik.Services;
using System;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI
{
	/// <summary>
	/// Charges the card terminal at Config.TerminalAddress (HTTP, JSON, basic authentication with
	/// Config.TerminalPassword): starts a payment of the total in haléře, follows its status until
	/// it is finished, reads the result and confirms an approved one. PaymentData then holds the
	/// result as JSON, stored with the receipt. A decline or an error is shown and the dialog stays
	/// open until it is closed.
	/// </summary>
	public class TerminalForm : Form
	{
		/// <summary>
		/// ISO 4217 numeric code of the Czech koruna.
		/// </summary>
		private const int CurrencyCzk = 203;

		private readonly decimal total;
		/// <summary>
		/// The 15-second timeout applies to each request separately; polling as a whole runs until
		/// the status is "Finished" or the form closes.
		/// </summary>
		private readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
		private readonly Label lblStatus;
		private readonly Button btnCancel;
		private bool closed;

		public string PaymentData { get; private set; }

		public TerminalForm(decimal total)
		{
			this.total = total;

			var lblPrice = new Label
			{
				Dock = DockStyle.Top,
				Font = new Font("Segoe UI Semibold", 24F, FontStyle.Bold),
				Height = 60,
				Text = total.ToString("C", Program.Config.Locale),
				TextAlign = ContentAlignment.MiddleCenter
			};
			lblStatus = new Label { Dock = DockStyle.Fill, Name = "lblStatus", TextAlign = ContentAlignment.MiddleCenter };
			btnCancel = new Button { DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom, Height = 40, Text = "Zrušit" };
			Controls.AddRange(new Control[] { lblStatus, lblPrice, btnCancel });
			CancelButton = btnCancel;
			ClientSize = new Size(380, 190);
			Font = new Font("Segoe UI", 11F);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Platba kartou";

			var address = Program.Config.TerminalAddress ?? "";
			client.BaseAddress = new Uri((address.Contains("://") ? address : "http://" + address).TrimEnd('/') + "/");
			// Basic credentials are "user:password" in Base64; here the user name is empty.
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(":" + Program.Config.TerminalPassword)));

			// Charge catches its own exceptions, so none escapes this async event handler.
			Shown += async (s, e) => await Charge();
			FormClosed += (s, e) => closed = true;
		}

		private async Task Charge()
		{
			try
			{
				lblStatus.Text = "Přiložte nebo vložte kartu do terminálu…";
				// The total is sent in hundredths. Math.Round rounds midpoints to even, so 10.005
				// gives 1000.5, which becomes 1000.
				var payment = await Send<Payment>(HttpMethod.Post, "payment", new { Amount = (int)Math.Round(total * 100), Currency = CurrencyCzk });
				if (!payment.IsStarted) throw new InvalidOperationException("terminál platbu nezahájil (" + payment.Status + ")");

				var path = "transaction/" + payment.TransactionId + "/";
				while ((await Send<TransactionStatus>(HttpMethod.Get, path + "status")).Status != "Finished")
				{
					await Task.Delay(500);
					if (closed) return;
				}

				var result = await Send<TransactionResult>(HttpMethod.Get, path + "result");
				// The dialog may have been closed while the result request was pending.
				if (closed) return;
				// Only response code "00" counts as approved; any other code is logged and shown
				// as a decline.
				if (result.ResponseCode != "00")
				{
					Logger.Log("Platba kartou zamítnuta: " + result.ResponseCode + " " + result.ResponseMessage);
					lblStatus.Text = "Platba byla zamítnuta: " + result.ResponseMessage;
					btnCancel.Text = "Zavřít";
					return;
				}

				var confirm = await Send<TransactionConfirm>(HttpMethod.Post, path + "confirm", new TransactionConfirm { TransactionId = payment.TransactionId, IsConfirmed = true });
				if (!confirm.IsConfirmed) throw new InvalidOperationException("terminál platbu nepotvrdil");

				// The transaction result is stored, not the payment start reply.
				PaymentData = JsonConvert.SerializeObject(result);
				if (!closed) DialogResult = DialogResult.OK;
			}
			catch (Exception exception)
			{
				Logger.Log(exception);
				// A closed form gets no status update; the error is only logged.
				if (closed) return;
				lblStatus.Text = "Chyba komunikace s terminálem: " + exception.Message;
				btnCancel.Text = "Zavřít";
			}
		}

		private async Task<T> Send<T>(HttpMethod method, string path, object body = null)
		{
			using (var request = new HttpRequestMessage(method, path))
			{
				if (body != null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
				using (var response = await client.SendAsync(request))
				{
					// A non-success HTTP status throws here and ends in Charge's error message.
					response.EnsureSuccessStatusCode();
					return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The HTTP client is owned by this form alone and is released with it.
			if (disposing) client.Dispose();
			base.Dispose(disposing);
		}
	}
}
