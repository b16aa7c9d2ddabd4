using System;
using System.IO;
using System.Net.Mail;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Services
{
	/// <summary>
	/// Sends closings by e-mail to Config.StatementEmail, as an XLSX attachment made by
	/// ExportService. The SMTP server and the sender come from system.net/mailSettings in the
	/// application's config file. False when no address is set or the sending fails.
	/// </summary>
	public static class MailService
	{
		public static bool SendStatement(int id)
		{
			string date = Database.GetStatementDateTime(id).ToString("d. M. yyyy H:mm", Program.Config.Locale);
			return Send("Uzávěrka pokladny " + date, "V příloze je uzávěrka pokladny ze dne " + date + ".", file => ExportService.ExportStatementXlsx(id, file));
		}

		public static bool SendStatement(GroupedStatements statements)
		{
			string range = statements.DateRange.Start.ToString("d. M. yyyy", Program.Config.Locale) + " – " + statements.DateRange.End.AddSeconds(-1).ToString("d. M. yyyy", Program.Config.Locale);
			return Send("Uzávěrky pokladny " + range, "V příloze jsou uzávěrky pokladny za období " + range + ".", file => ExportService.ExportStatementXlsx(statements, file));
		}

		private static bool Send(string subject, string body, Action<string> export)
		{
			string address = Program.Config.StatementEmail;
			if (string.IsNullOrEmpty(address))
				return false;

			string file = Path.Combine(Path.GetTempPath(), "CytaVik-" + Guid.NewGuid().ToString("N") + ".xlsx");
			try
			{
				export(file);
				using (var message = new MailMessage())
				using (var client = new SmtpClient())
				{
					message.To.Add(address);
					message.Subject = subject + (string.IsNullOrEmpty(Program.Config.Name) ? "" : " – " + Program.Config.Name);
					message.Body = body;
					message.Attachments.Add(new Attachment(file) { Name = "uzaverka.xlsx" });
					client.Send(message);
				}
				return true;
			}
			catch (Exception exception)
			{
				Logger.Log(exception);
				return false;
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
