using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Modules;
using SyroFen.CytaVik.Repositories;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// The stand-in Plazaro service (stubs/plazaro_service.py) on a free port of 127.0.0.1, with
	/// the module's URL pointed at it.
	/// </summary>
	public class PlazaroServiceFixture : IDisposable {
		public const string Key = "test-key";
		readonly Process process;
		readonly string url;

		public PlazaroServiceFixture() {
			var dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "plazaro_service.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
			// With port 0 the service picks its own port; the first line it prints is the API URL.
			process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "plazaro_service.py") + "\" --port 0 --key " + Key) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			// Reading stderr asynchronously keeps the child from blocking on a full pipe.
			process.BeginErrorReadLine();
			PlazaroModule.ApiUrl = process.StandardOutput.ReadLine();
			// The admin routes sit outside /api/v1, so Call works from the base without it.
			url = PlazaroModule.ApiUrl.Replace("/api/v1", "");
		}

		public JToken Call(string method, string path, object body = null) {
			using (var client = new WebClient { Encoding = Encoding.UTF8 }) {
				client.Headers["X-Api-Key"] = Key;
				client.Headers[HttpRequestHeader.ContentType] = "application/json";
				// GET downloads the text; any other method uploads the body as JSON, with the key
				// header in both cases.
				var text = method == "GET" ? client.DownloadString(url + path) : client.UploadString(url + path, method, JsonConvert.SerializeObject(body));
				return JToken.Parse(text);
			}
		}

		public void Dispose() {
			process.Kill();
			process.Dispose();
		}
	}

	[Collection("Database")]
	public class PlazaroTests : IClassFixture<PlazaroServiceFixture>, IDisposable {
		readonly PlazaroServiceFixture service;
		readonly PlazaroModule module = new PlazaroModule();

		public PlazaroTests(PlazaroServiceFixture service) {
			this.service = service;
			module.ApiKey = PlazaroServiceFixture.Key;
		}

		public void Dispose() {
			module.Stop();
		}

		static object Item(string name, decimal price, int amount, int vatRate) {
			// The anonymous fields serialize to name, price, amount and vat_rate.
			return new { name, price, amount, vat_rate = vatRate };
		}

		static void WaitFor(Func<bool> done) {
			// Polls every 200 ms for up to 30 s and returns either way; the assertions after it
			// fail if the state never arrived.
			for (var end = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < end;) Thread.Sleep(200);
		}

		/// <summary>Makes a reservation on the service, starts the module and waits for the table's order.</summary>
		int StartWithReservation(string room, out int orderId, params object[] items) {
			var id = (int)service.Call("POST", "/admin/reservations", new { room_name = room, room_type_name = "Double", items })["id"];
			module.Start();
			// The module names a reservation's table as the room followed by " (Double)".
			Func<Table> table = () => TableRepository.GetFirstByName(room + " (Double)");
			// GetTableLastOrderId gives 0 while the table has no order yet.
			WaitFor(() => table() != null && Database.GetTableLastOrderId(table().Id) != 0);
			orderId = Database.GetTableLastOrderId(table().Id);
			return id;
		}

		List<(string, int)> RemoteItems(int id) {
			return service.Call("GET", $"/api/v1/cytavik/reservations/{id}/items").Select(x => ((string)x["name"], (int)x["amount"])).ToList();
		}

		[Fact]
		public void ReservationWithTwoItemsBecomesTableWithThatOrder() {
			StartWithReservation("101", out var orderId, Item("Pivo", 45.5m, 2, 21), Item("Snídaně", 150, 1, 12));
			var order = Database.GetOrder(orderId);
			Assert.Equal(TableRepository.GetFirstByName("101 (Double)").Id, order.TableId);
			Assert.Equal(new[] { ("Pivo", 45.5m, 21m, 2m), ("Snídaně", 150m, 12m, 1m) }, order.Items.Select(x => (x.Name, x.Price, x.Tax, x.Quantity)));
		}

		[Fact]
		public void ItemAddedAtTheTillIsSentBack() {
			var id = StartWithReservation("102", out var orderId, Item("Pivo", 45.5m, 2, 21), Item("Snídaně", 150, 1, 12));
			var wine = new StockItem { Name = "Víno sudové", Unit = "l", Category = "" };
			wine.Id = Database.InsertStockItem(wine);
			var productId = Database.InsertProduct(new Product { Name = "Víno", Price = 90, Tax = 21, Unit = "ks", Valid = true });
			Assert.True(Database.UpdateProductRecipe(productId, new List<RecipeItem> { new RecipeItem { StockItemId = wine.Id, Quantity = 0.2m } }));
			Database.AppendOrder(orderId, new List<SimpleOrderItem> { new SimpleOrderItem { ProductId = productId, Name = "Víno", Price = 90, Tax = 21, Quantity = 1, Unit = "ks" } }, false);
			// The line appended at the till must reach the service as a third item.
			WaitFor(() => RemoteItems(id).Count == 3);
			Assert.Equal(new[] { ("Pivo", 2), ("Snídaně", 1), ("Víno", 1) }, RemoteItems(id));

			// Víno taken off and one Pivo less on the service: Víno's line leaves the till's order and its stock comes back.
			service.Call("POST", $"/api/v1/cytavik/reservations/{id}/items", new[] { Item("Víno", 90, -1, 21), Item("Pivo", 45.5m, -1, 21) });
			WaitFor(() => Database.GetOrder(orderId).Items.Count == 2);
			Assert.Equal(new[] { ("Pivo", 1m), ("Snídaně", 1m) }, Database.GetOrder(orderId).Items.Select(x => (x.Name, x.Quantity)));
			Assert.Equal(0m, Database.GetStockItem(wine.Id).Quantity);
		}

		[Fact]
		public void MoreOfAnItemOnTheServiceReachesTheTillsOrder() {
			// The table stays synced after the module made its order, and a change of quantity alone counts as a change.
			var id = StartWithReservation("103", out var orderId, Item("Snídaně", 150, 1, 12));
			// An amount of 1 adds to the existing line, 1 + 1 = 2 on one line, and the service
			// must not get it back as a duplicate.
			service.Call("POST", $"/api/v1/cytavik/reservations/{id}/items", new[] { Item("Snídaně", 150, 1, 12) });
			WaitFor(() => Database.GetOrder(orderId).Items.Sum(x => x.Quantity) == 2);
			Assert.Equal(2m, Database.GetOrder(orderId).Items.Single().Quantity);
			Assert.Equal(new[] { ("Snídaně", 2) }, RemoteItems(id));
		}

		[Fact]
		public void ItemOfAReservationEmptiedOnTheServiceReachesTheTill() {
			// The module cancels the order of an emptied reservation; the table stays synced, so the next line is taken, not sent back.
			var id = StartWithReservation("104", out var orderId, Item("Wellness", 500, 1, 21));
			var table = TableRepository.GetFirstByName("104 (Double)");
			service.Call("POST", $"/api/v1/cytavik/reservations/{id}/items", new[] { Item("Wellness", 500, -1, 21) });
			// 0 here means the emptied reservation's order was cancelled.
			WaitFor(() => Database.GetTableLastOrderId(table.Id) == 0);
			service.Call("POST", $"/api/v1/cytavik/reservations/{id}/items", new[] { Item("Sauna", 200, 2, 21) });
			WaitFor(() => Database.GetTableLastOrderId(table.Id) != 0);
			Assert.Equal(new[] { ("Sauna", 2m) }, Database.GetOrder(Database.GetTableLastOrderId(table.Id))?.Items.Select(x => (x.Name, x.Quantity)));
			// The service holds only Sauna 2, so the till did not send the line back as new.
			Assert.Equal(new[] { ("Sauna", 2) }, RemoteItems(id));
		}

		[Fact]
		public void WrongApiKeyIsRefused() {
			Assert.False(module.ValidateApiKey("wrong-key"));
			// The key is checked against the service, which takes only the key it was started
			// with.
			Assert.True(module.ValidateApiKey(PlazaroServiceFixture.Key));
		}
	}
}
