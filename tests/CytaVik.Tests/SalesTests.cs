/*
 * Exercises sales through the shared database helpers: receipts from loose items or from orders,
 * their cancellation into negative storno receipts, customer discounts on partly paid orders, and
 * statements summing the receipts since the previous one. Each test inserts its own rows and reads
 * them back to check totals, rounding, VAT and cash movements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// Tests in this xUnit collection share the database and run one at a time, which keeps the
	/// configuration flag toggled below from leaking into a parallel test.
	/// </summary>
	[Collection("Database")]
	public class SalesTests {
		/// <summary>
		/// Builds a line with unit "ks" and no ProductId.
		/// </summary>
		static SimpleOrderItem Item(string name, decimal price, decimal tax, decimal quantity) {
			return new SimpleOrderItem { Name = name, Price = price, Tax = tax, Quantity = quantity, Unit = "ks" };
		}

		[Fact]
		public void ReceiptIsInsertedAndCancelledWithItsSums() {
			// 10 × 2.90 + 2 × 24.90 = 78.80, paid in cash: rounded to 79.
			var id = Database.InsertReceipt(new List<SimpleOrderItem> { Item("Rohlík", 2.9m, 12, 10), Item("Mléko", 24.9m, 12, 2) }, PaymentMethod.Cash, 100, Currency.Default, null);
			var receipt = Database.GetReceipt(id);
			Assert.Equal(79m, receipt.Price);
			Assert.Equal(0.2m, receipt.Rounding);
			// VAT is taken out of the gross sum at 12 %, from 78.80 rather than the rounded 79,
			// and compared to six decimal places.
			Assert.Equal(78.8m - 78.8m / 1.12m, receipt.TotalVat, 6);
			Assert.Equal(2, receipt.Items.Count);

			// Cancelling returns a new storno receipt with negated price and quantities, while the
			// original stays and is flagged Canceled.
			var stornoId = Database.CancelReceipt(id, PaymentMethod.Cash);
			var storno = Database.GetReceipt(stornoId);
			Assert.True(Database.GetReceipt(id).Canceled);
			Assert.Equal(-79m, storno.Price);
			Assert.Equal(-10m, storno.Items.Single(x => x.Name == "Rohlík").Quantity);
			// Cash movements carry the 79 charged, not the 100 handed over; filtering on both ids
			// ignores movements other tests left today.
			var cash = Database.GetCashRegisterMovements(DateTime.Today).Where(x => x.Receipt != null && (x.Receipt.Id == id || x.Receipt.Id == stornoId));
			Assert.Equal(new[] { -79m, 79m }, cash.Select(x => x.Amount).OrderBy(x => x));
		}

		[Fact]
		public void OrderIsInsertedPaidAndCancelled() {
			var items = new List<SimpleOrderItem> { Item("Pivo", 45, 21, 3), Item("Guláš", 159, 12, 1) };
			items[1].Note = "bez cibule";
			var orderId = Database.InsertOrder(items, (Table)null, false);
			var order = Database.GetOrder(orderId);
			// 3 × 45 + 159 = 294.
			Assert.Equal(294m, order.Price);
			Assert.Equal("bez cibule", order.Items.Single(x => x.Name == "Guláš").Note);
			Assert.False(order.Paid);

			// Paying the whole order on one receipt marks it both Paid and Closed.
			var receiptId = Database.InsertReceipt(order, PaymentMethod.Card, 0, Currency.Default, null);
			Assert.Equal(294m, Database.GetReceipt(receiptId).Price);
			order = Database.GetOrder(orderId);
			Assert.True(order.Paid);
			Assert.True(order.Closed);

			// A separated 10 % discount on a partly paid order takes 10 % of what is left: 2 × 45 less 9.
			var partlyPaidId = Database.InsertOrder(new List<SimpleOrderItem> { Item("Pivo", 45, 21, 3) }, (Table)null, false);
			var beer = Database.GetOrder(partlyPaidId).Items.Single();
			beer.Quantity = 1;
			Database.InsertReceipt(new Order { Items = new List<OrderItem> { beer } }, PaymentMethod.Card, 0, Currency.Default, null);
			var regular = new Customer { Name = "Stálý host", Address = "", IC = "", DIC = "", Discount = 10 };
			// The flag is shared configuration, so finally resets it even if the insert throws.
			Program.Config.CustomerDiscountSeparated = true;
			try {
				receiptId = Database.InsertReceipt(Database.GetOrder(partlyPaidId), PaymentMethod.Card, 0, Currency.Default, regular);
			} finally {
				Program.Config.CustomerDiscountSeparated = false;
			}
			Assert.Equal(81m, Database.GetReceipt(receiptId).Price);

			// Not separated, the discount lowers the unpaid lines alone, and paying them closes the order.
			var goulashPaidId = Database.InsertOrder(new List<SimpleOrderItem> { Item("Pivo", 45, 21, 3), Item("Guláš", 159, 12, 1) }, (Table)null, false);
			Database.InsertReceipt(new Order { Items = Database.GetOrder(goulashPaidId).Items.Where(x => x.Name == "Guláš").ToList() }, PaymentMethod.Card, 0, Currency.Default, null);
			receiptId = Database.InsertReceipt(Database.GetOrder(goulashPaidId), PaymentMethod.Card, 0, Currency.Default, regular);
			// Goulash was paid separately, so 3 × 45 = 135 remains, and 10 % off gives 121.5.
			Assert.Equal(121.5m, Database.GetReceipt(receiptId).Price);
			Assert.True(Database.GetOrder(goulashPaidId).Closed);

			var otherId = Database.InsertOrder(new List<SimpleOrderItem> { Item("Kofola", 35, 21, 2) }, (Table)null, false);
			Assert.True(Database.CancelOrder(otherId));
			Assert.True(Database.GetOrder(otherId).Canceled);
		}

		[Fact]
		public void StatementTakesTheReceiptsSinceTheLastOne() {
			// Closes off receipts earlier tests left, so the next statement covers only the two
			// below.
			Database.InsertStatement();
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Káva", 49, 21, 2) }, PaymentMethod.Cash, 100, Currency.Default, null);
			Database.InsertReceipt(new List<SimpleOrderItem> { Item("Dort", 85.5m, 12, 1) }, PaymentMethod.Card, 0, Currency.Default, null);

			var id = Database.InsertStatement(1);
			var statement = StatementRepository.GetAll(DateTime.Today, DateTime.Today.AddDays(1)).Single(x => x.Id == id);
			// 98 + 85.5 = 183.5 counts cash and card alike.
			Assert.Equal(183.5m, statement.Balance);
			Assert.Equal("admin", statement.Username);
			// The statement's cash register balance holds the cash receipt alone, 2 × 49 = 98.
			Assert.Equal(98m, Database.GetCashRegisterBalance(id));
			Assert.Equal(new[] { "Dort", "Káva" }, Database.GetStatementItems(id).Select(x => x.Name).OrderBy(x => x));
			// Without a statement id the balance is expected to be zero once the statement is
			// taken.
			Assert.Equal(0m, Database.GetCashRegisterBalance());
		}
	}
}
