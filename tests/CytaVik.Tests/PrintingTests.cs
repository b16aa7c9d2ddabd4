/*
 * Prints receipts, kitchen orders, drawer pulses and queued receipts through the printer service
 * and reads back the spooled job files. Each test sets its own spool folder in the constructor and
 * deletes it in Dispose. Jobs returns one printer's files in name order, decoded in a given code
 * page. Tests share the database and PrinterService.Printers with the rest of the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// Printing through the stand-in spooler (stubs/winspool.c, built beside the tests), which writes
	/// each job to a file in CYTAVIK_SPOOL_DIR: a folder of its own for every test.
	/// </summary>
	[Collection("Database")]
	public class PrintingTests : IDisposable {
		readonly string spool = Path.Combine(Path.GetTempPath(), "cytavik-spool-" + Guid.NewGuid().ToString("N"));

		public PrintingTests() {
			Environment.SetEnvironmentVariable("CYTAVIK_SPOOL_DIR", spool);
			Environment.SetEnvironmentVariable("CYTAVIK_SPOOL_LP", "0");
		}

		public void Dispose() {
			if (Directory.Exists(spool)) Directory.Delete(spool, true);
		}

		List<string> Jobs(string printer, string encoding = "IBM852") {
			// If nothing was printed the folder does not exist, and an empty list comes back.
			return Directory.Exists(spool) ? Directory.GetFiles(spool, printer + "-*").OrderBy(x => x).Select(x => Encoding.GetEncoding(encoding).GetString(File.ReadAllBytes(x))).ToList() : new List<string>();
		}

		static SimpleOrderItem Item(string name, decimal price, decimal tax, decimal quantity) {
			return new SimpleOrderItem { Name = name, Price = price, Tax = tax, Quantity = quantity, Unit = "ks" };
		}

		static OrderItem Ordered(string name, int categoryId) {
			// Only the product's category id matters for sending a kitchen line to a printer.
			return new OrderItem { Name = name, Quantity = 1, Price = 10, Unit = "ks", Product = new Product { Category = new Category { Id = categoryId } } };
		}

		[Fact]
		public void StoredReceiptComesOutWithItemsVatTotalAndCutInThePrintersCodePage() {
			var id = Database.InsertReceipt(new List<SimpleOrderItem> { Item("Káva", 49, 21, 2), Item("Šťáva", 85.5m, 12, 1) }, PaymentMethod.Card, 0, Currency.Default, null);

			var vatPayer = Program.Config.CompanyIsVatPayer;
			Program.Config.CompanyIsVatPayer = true;
			try {
				// CharacterCodeTable 45 is sent as ESC t 0x2D, and text is encoded in
				// Windows-1250, so Jobs must decode with the same code page.
				new Printer("Pokladna") { CharacterCodeTable = 45, Encoding = Encoding.GetEncoding("WINDOWS-1250") }.PrintReceipt(Database.GetReceipt(id));
			} finally {
				Program.Config.CompanyIsVatPayer = vatPayer;
			}

			var job = Assert.Single(Jobs("Pokladna", "WINDOWS-1250"));
			Assert.StartsWith("\u001B@\u001Bt\u002D", job);
			Assert.Contains("Káva", job);
			Assert.Contains("Šťáva", job);
			// Prices include VAT: 2 × 49 = 98.00 splits into 98 / 1.21 = 80.99 and 17.01; 85.50 /
			// 1.12 = 76.34 plus 9.16; together 183.50.
			Assert.Matches(@"21 %\s+80,99\s+17,01\s+98,00", job);
			Assert.Matches(@"12 %\s+76,34\s+9,16\s+85,50", job);
			Assert.Matches(@"CELKEM\s+183,50 Kč", job);
			// The job ends with the GS V cut command.
			Assert.EndsWith("\u001DVB\u0000", job);
		}

		[Fact]
		public void KitchenOrderGoesOnlyToThePrintersOfItsCategories() {
			PrinterService.Printers = new List<Printer> {
				new Printer("Kuchyne") { CategoryIds = new[] { 1 } },
				new Printer("Bar") { CategoryIds = new[] { 2 } },
				new Printer("Pokladna") { PrintReceipts = true },
			};
			var order = new Order { Number = "5", DateTime = DateTime.Now, Items = { Ordered("Guláš", 1), Ordered("Pivo", 2) } };

			// Pokladna has no categories, so it gets no kitchen job although it prints receipts.
			Assert.True(PrinterService.PrintKitchen(order));

			var kitchen = Assert.Single(Jobs("Kuchyne"));
			Assert.Contains("Guláš", kitchen);
			Assert.DoesNotContain("Pivo", kitchen);
			var bar = Assert.Single(Jobs("Bar"));
			Assert.Contains("Pivo", bar);
			Assert.DoesNotContain("Guláš", bar);
			Assert.Empty(Jobs("Pokladna"));
		}

		[Fact]
		public void CashDrawerOpensOnlyOnPrintersWithADrawer() {
			PrinterService.Printers = new List<Printer> { new Printer("Zasuvka") { CashDrawer = 1 }, new Printer("Bez") };

			PrinterService.OpenCashDrawers();

			// ESC p is followed by the drawer number, here 1.
			Assert.Contains(Jobs("Zasuvka"), x => x.Contains("\u001Bp\u0001"));
			Assert.Empty(Jobs("Bez"));
		}

		[Fact]
		public void QueuedReceiptIsPrintedOnceAndMarkedPrinted() {
			PrinterService.Printers = new List<Printer> { new Printer("Fronta") { PrintReceipts = true } };
			var id = Database.InsertReceipt(new List<SimpleOrderItem> { Item("Čaj", 39, 21, 1) }, PaymentMethod.Cash, 39, Currency.Default, null);
			var number = Database.GetReceipt(id).Number;

			// Receipts of other tests may stand before it in the queue.
			for (int i = 0; i < 50 && !Database.GetReceipt(id).Printed; i++) PrinterService.PrintQueued();
			// One more run must not print the receipt again, so exactly one job holds its number.
			PrinterService.PrintQueued();

			Assert.True(Database.GetReceipt(id).Printed);
			Assert.Single(Jobs("Fronta"), x => x.Contains(number) && x.Contains("Čaj"));
		}
	}
}
