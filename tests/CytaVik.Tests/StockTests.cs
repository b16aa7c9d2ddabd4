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
			flour.Id = Database.InsertStockItem(flour);
			Assert.True(Database.InsertStockInvoice(new List<StockMovement> { new StockMovement { Item = flour, Amount = 10 } }));
			var productId = Database.InsertProduct(new Product { Name = "Chléb", Price = 45, Tax = 12, Unit = "ks", Valid = true });
			Assert.True(Database.UpdateProductRecipe(productId, new List<RecipeItem> { new RecipeItem { StockItemId = flour.Id, Quantity = 0.5m } }));

			var sale = new SimpleOrderItem { ProductId = productId, Name = "Chléb", Price = 45, Tax = 12, Quantity = 4, Unit = "ks" };
			var receiptId = Database.InsertReceipt(new List<SimpleOrderItem> { sale }, PaymentMethod.Cash, 0, Currency.Default, null);
			Assert.Equal(8m, Database.GetStockItem(flour.Id).Quantity);
			Database.CancelReceipt(receiptId, PaymentMethod.Cash);
			Assert.Equal(10m, Database.GetStockItem(flour.Id).Quantity);

			var movements = Database.GetStockMovements(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), "Mouka hladká");
			Assert.Equal(new[] { -2m, 2m, 10m }, movements.Select(x => x.Amount).OrderBy(x => x));
			Assert.Equal(2, movements.Count(x => x.Receipts.Count == 1));
		}
	}
}
