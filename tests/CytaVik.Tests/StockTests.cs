/*
 * Checks that stock quantities follow product recipes: a delivery invoice adds stock, each sold
 * piece deducts its recipe quantity, a cancellation puts it back, and stock movements keep links
 * to the receipts behind them. Both tests read movements back by item name within ten minutes
 * around now, so they expect to run quickly and to meet no other item of that name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroFen.CytaVik.Data;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	[Collection("Database")]
	public class StockTests {
		[Fact]
		public void StockMovesWithDeliveriesSalesAndCancellations() {
			var flour = new StockItem { Name = "Mouka hladká", Unit = "kg", Category = "" };
			// The id is stored back on the object because the invoice movement and the recipe
			// below refer to the item through it.
			flour.Id = Database.InsertStockItem(flour);
			Assert.True(Database.InsertStockInvoice(new List<StockMovement> { new StockMovement { Item = flour, Amount = 10 } }));
			var productId = Database.InsertProduct(new Product { Name = "Chléb", Price = 45, Tax = 12, Unit = "ks", Valid = true });
			Assert.True(Database.UpdateProductRecipe(productId, new List<RecipeItem> { new RecipeItem { StockItemId = flour.Id, Quantity = 0.5m } }));

			var sale = new SimpleOrderItem { ProductId = productId, Name = "Chléb", Price = 45, Tax = 12, Quantity = 4, Unit = "ks" };
			var receiptId = Database.InsertReceipt(new List<SimpleOrderItem> { sale }, PaymentMethod.Cash, 0, Currency.Default, null);
			// 4 pieces × 0.5 kg = 2 kg taken from the 10 delivered.
			Assert.Equal(8m, Database.GetStockItem(flour.Id).Quantity);
			Database.CancelReceipt(receiptId, PaymentMethod.Cash);
			Assert.Equal(10m, Database.GetStockItem(flour.Id).Quantity);

			var movements = Database.GetStockMovements(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), "Mouka hladká");
			// Delivery +10, sale −2 and storno +2; two of these three movements link exactly one
			// receipt each.
			Assert.Equal(new[] { -2m, 2m, 10m }, movements.Select(x => x.Amount).OrderBy(x => x));
			Assert.Equal(2, movements.Count(x => x.Receipts.Count == 1));
		}

		[Fact]
		public void OrderedStockListsEveryReceiptThatPaidItsLine() {
			var malt = new StockItem { Name = "Slad", Unit = "kg", Category = "" };
			malt.Id = Database.InsertStockItem(malt);
			var productId = Database.InsertProduct(new Product { Name = "Pivo", Price = 45, Tax = 21, Unit = "ks", Valid = true });
			Assert.True(Database.UpdateProductRecipe(productId, new List<RecipeItem> { new RecipeItem { StockItemId = malt.Id, Quantity = 0.5m } }));
			var orderId = Database.InsertOrder(new List<SimpleOrderItem> { new SimpleOrderItem { ProductId = productId, Name = "Pivo", Price = 45, Tax = 21, Quantity = 4, Unit = "ks" } }, (Table)null, false);

			// One beer is paid first, the other three on a second receipt.
			var beer = Database.GetOrder(orderId).Items.Single();
			beer.Quantity = 1;
			var first = Database.InsertReceipt(new Order { Items = new List<OrderItem> { beer } }, PaymentMethod.Cash, 0, Currency.Default, null);
			var second = Database.InsertReceipt(Database.GetOrder(orderId), PaymentMethod.Cash, 0, Currency.Default, null);

			var movement = Database.GetStockMovements(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), "Slad").Single();
			// The four beers move stock once, 4 × 0.5 = 2 kg, and that single movement lists both
			// receipts that paid parts of the line.
			Assert.Equal(-2m, movement.Amount);
			Assert.Equal(new[] { first, second }, movement.Receipts.Select(x => x.Id).OrderBy(x => x));
		}
	}
}
