using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// The HTTP server over real HTTP on 127.0.0.1: a free port for the routes and port 5000, where
	/// the code expects the CRS dispenser. It runs in Czech, as the till does.
	/// </summary>
	[Collection("Database")]
	public class HttpServerTests : IDisposable {
		/// <summary>
		/// One client serves all tests; the 10 s timeout makes a hung route fail its test instead
		/// of stalling the run.
		/// </summary>
		static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly HttpServer server = new HttpServer();
		readonly string url;
		/// <summary>
		/// Read before the constructor changes it, so Dispose can put the previous default back.
		/// </summary>
		readonly CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;

		public HttpServerTests() {
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("cs-CZ");
			// Port 0 lets the OS pick a free port; the listener is stopped at once so the server
			// can bind that port.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
			listener.Stop();
			Program.Config.HttpServerAddresses = new[] { url.Substring(7).TrimEnd('/'), "127.0.0.1:5000" };
			Assert.True(server.Start());
		}

		public void Dispose() {
			server.Stop();
			CultureInfo.DefaultThreadCurrentCulture = culture;
		}

		/// <summary>
		/// root sends the request to another base address, as the dispenser test does with port
		/// 5000; a body goes as form-encoded UTF-8.
		/// </summary>
		HttpResponseMessage Send(string method, string path, string body = null, string root = null) {
			var request = new HttpRequestMessage(new HttpMethod(method), (root ?? url) + path);
			if (body != null) request.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
			return Client.SendAsync(request).Result;
		}

		string Text(string method, string path, string body = null, HttpStatusCode status = HttpStatusCode.OK, string root = null) {
			var response = Send(method, path, body, root);
			Assert.Equal(status, response.StatusCode);
			return response.Content.ReadAsStringAsync().Result;
		}

		JToken Json(string path) {
			return JToken.Parse(Text("GET", path));
		}

		static int NewTable() {
			return Database.InsertTable(new Table { Name = "Stůl " + Guid.NewGuid().ToString("N").Substring(0, 8) });
		}

		/// <summary>
		/// Each result starts with '&amp;' so it can follow table_id=; Item(0, "Pivo", "45", 2)
		/// gives items[0][name]=Pivo with price 45, tax 21, quantity 2 and unit ks.
		/// </summary>
		static string Item(int i, string name, string price, decimal quantity) {
			return string.Format("&items[{0}][name]={1}&items[{0}][price]={2}&items[{0}][tax]=21&items[{0}][quantity]={3}&items[{0}][unit]=ks", i, name, price, quantity);
		}

		static string[] Lines(JToken items) {
			// Quantities are formatted invariantly with "0.##", so 2.000 becomes "Pivo 2" whatever
			// form the server uses.
			return items.Select(x => (string)x["name"] + " " + ((decimal)x["quantity"]).ToString("0.##", CultureInfo.InvariantCulture)).ToArray();
		}

		[Fact]
		public void OrdersArePostedToATableAppendedAndShown() {
			var table = NewTable();
			Assert.Equal("{\"status\":\"ok\"}", Text("POST", "order", "table_id=" + table + Item(0, "Pivo", "45", 2), HttpStatusCode.Created));
			Text("POST", "order", "table_id=" + table + Item(0, "Guláš", "159.5", 1) + "&items[0][note]=bez%20cibule", HttpStatusCode.Created);

			var order = Json("table-order/" + table);
			Assert.Equal(new[] { "Pivo 2", "Guláš 1" }, Lines(order["items"]));
			Assert.Equal("bez cibule", (string)order["items"][1]["note"]);
			// The second post appended to the same order, so its price is 45 × 2 + 159.5 = 249.5.
			Assert.Equal(249.5m, Database.GetOrder((int)order["id"]).Price);
			Assert.Equal(new[] { "Pivo 2", "Guláš 1" }, Lines(Json("order/" + order["id"])["items"]));

			// Items is a static property set through reflection; GET order with no id must return
			// these items rather than a stored order.
			typeof(MainForm).GetProperty("Items").SetValue(null, new[] { new SimpleOrderItem { Name = "Káva", Price = 49, Tax = 21, Quantity = 2, Unit = "ks" } });
			Assert.Equal(new[] { "Káva 2" }, Lines(Json("order")));
		}

		[Fact]
		public void OrderIsPaidInPartThenInFull() {
			var table = NewTable();
			Text("POST", "order", "table_id=" + table + Item(0, "Pivo", "45", 3) + Item(1, "Kofola", "35", 1), HttpStatusCode.Created);
			var order = Json("table-order/" + table);
			var beer = order["items"][0];

			// The item with the beer line's id and quantity 2 pays two of the three beers: 2 × 45
			// = 90, leaving one Pivo and the Kofola.
			Assert.Equal("{\"status\":\"ok\"}", Text("POST", "payment", "order_id=" + order["id"] + "&payment_method_id=1&items[0][id]=" + beer["id"] + Item(0, "Pivo", "45", 2), HttpStatusCode.Created));
			Assert.Equal(90m, Database.GetLastReceipt().Price);
			Assert.Equal(new[] { "Pivo 1", "Kofola 1" }, Lines(Json("table-order/" + table)["items"]));

			// With no items listed, the rest is paid: 45 + 35 = 80, by method 2, which must read
			// back as Card; the order then closes and the table has none.
			Text("POST", "payment", "order_id=" + order["id"] + "&payment_method_id=2", HttpStatusCode.Created);
			var receipt = Database.GetLastReceipt();
			Assert.Equal(80m, receipt.Price);
			Assert.Equal(PaymentMethod.Card, receipt.PaymentMethod);
			Assert.True(Database.GetOrder((int)order["id"]).Closed);
			Text("GET", "table-order/" + table, status: HttpStatusCode.NotFound);

			// Rewrites the payment method of the last receipt; id 1 must read back as Cash.
			Text("POST", "last-receipt-payment-method", "payment_method_id=1", HttpStatusCode.NoContent);
			Assert.Equal(PaymentMethod.Cash, Database.GetReceipt(receipt.Id).PaymentMethod);
		}

		[Fact]
		public void OrdersAreMovedCancelledAndPaidByLink() {
			var items = new List<SimpleOrderItem> { new SimpleOrderItem { Name = "Kofola", Price = 35, Tax = 21, Quantity = 2, Unit = "ks" } };
			// An order with no table first, so that the tables' order ids differ from their table ids.
			int other = Database.InsertOrder(items, (Table)null, false), from = NewTable(), to = NewTable();
			Text("POST", "order", "table_id=" + from + Item(0, "Pivo", "45", 2), HttpStatusCode.Created);
			Text("POST", "order", "table_id=" + to + Item(0, "Rum", "60", 1), HttpStatusCode.Created);
			// With prices entered without VAT, the stored prices already hold it and move as they are.
			Program.Config.PricesWithoutVat = true;
			try {
				// The move must succeed with PricesWithoutVat on; finally puts the shared config
				// back even if the request fails.
				Text("GET", "move-order/" + from + "/" + to);
			} finally {
				Program.Config.PricesWithoutVat = false;
			}
			Text("GET", "table-order/" + from, status: HttpStatusCode.NotFound);
			// The moved lines come after the target table's own, so Rum stands before Pivo.
			Assert.Equal(new[] { "Rum 1", "Pivo 2" }, Lines(Json("table-order/" + to)["items"]));
			Assert.Equal(45m, (decimal)Json("table-order/" + to)["items"][1]["price"]);
			// The order with no table must not be touched by the move.
			Assert.False(Database.GetOrder(other).Canceled);

			Text("POST", "cancel-order", "table_id=" + to, HttpStatusCode.NoContent);
			// A second cancel finds no order on the table and answers 500.
			Text("POST", "cancel-order", "table_id=" + to, HttpStatusCode.InternalServerError);
			Text("GET", "table-order/" + to, status: HttpStatusCode.NotFound);

			int canceled = Database.InsertOrder(items, (Table)null, false), paid = Database.InsertOrder(items, (Table)null, false);
			// These routes take an order id and answer with an empty JSON object; paying creates a
			// receipt of 2 × 35 = 70.
			Assert.Equal("{}", Text("GET", "order-cancel/" + canceled));
			Assert.True(Database.GetOrder(canceled).Canceled);
			Assert.Equal("{}", Text("GET", "order-pay/" + paid));
			Assert.True(Database.GetOrder(paid).Closed);
			Assert.Equal(70m, Database.GetLastReceipt().Price);
		}

		[Fact]
		public void ReceiptIsPostedReadBackFlaggedAndPrinted() {
			// Substring(1) drops the leading '&', since no other field comes before the item.
			Assert.Equal("{\"status\":\"ok\"}", Text("POST", "receipt", Item(0, "Lungo", "49.5", 2).Substring(1), HttpStatusCode.Created));
			var id = Database.GetLastReceipt().Id;
			var receipt = Json("receipt/" + id);
			Assert.Equal(new[] { "Lungo 2" }, Lines(receipt["items"]));
			Assert.Equal(49.5m, (decimal)receipt["items"][0]["price"]);
			Assert.False((bool)receipt["read"]);
			// The characters from index 8 of the receipt number are read as an int; the keyboard
			// route, asked with that int, must return a number ending in the same digits.
			Assert.EndsWith(int.Parse(((string)receipt["number"]).Substring(8)).ToString(), (string)Json("receipt/" + int.Parse(((string)receipt["number"]).Substring(8)) + "/keyboard")["number"]);

			// Paid items wait on the pickup screen until their receipt is handed out (read).
			Assert.Contains("Lungo", Json("kitchen-statistics")["paid_items"].Select(x => (string)x["name"]));
			// Marking the receipt read takes its items off paid_items; marking it unread sets the
			// flag back.
			Text("GET", "receipt-read/" + id);
			Assert.True((bool)Json("receipt/" + id)["read"]);
			Assert.DoesNotContain("Lungo", Json("kitchen-statistics/30")["paid_items"].Select(x => (string)x["name"]));
			Text("GET", "receipt-unread/" + id);
			Assert.False((bool)Json("receipt/" + id)["read"]);

			// A new spool folder keeps this job alone in it for Assert.Single; the environment
			// variables hold for the whole process.
			var spool = Path.Combine(Path.GetTempPath(), "cytavik-spool-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("CYTAVIK_SPOOL_DIR", spool);
			Environment.SetEnvironmentVariable("CYTAVIK_SPOOL_LP", "0");
			// Replaces the printer list, so print-last-receipt writes to one receipt printer,
			// whose job is decoded here as IBM852.
			PrinterService.Printers = new List<Printer> { new Printer("Pokladna") { PrintReceipts = true } };
			Text("POST", "print-last-receipt", "", HttpStatusCode.NoContent);
			Assert.Contains("Lungo", Encoding.GetEncoding("IBM852").GetString(File.ReadAllBytes(Assert.Single(Directory.GetFiles(spool)))));
		}

		[Fact]
		public void CatalogueTablesAndPrintersAreRead() {
			// The names end in " H" so that Single finds just these rows, although other tests
			// share the database.
			Database.InsertCategory(new Category { Name = "Nápoje H", Group = true });
			var wines = Database.InsertCategory(new Category { Name = "Vína H" });
			// Builds Vína H > Bílá H > Ryzlink H beside the group Nápoje H, and items must return
			// the nested form.
			var white = Database.InsertCategory(new Category { Name = "Bílá H", Parent = new Category(wines) });
			var wine = Database.InsertProduct(new Product { Name = "Ryzlink H", Category = new Category(white), Price = 300, Tax = 21, Unit = "0,75 l", Valid = true });
			var table = NewTable();
			Database.InsertOrder(new List<SimpleOrderItem> { new SimpleOrderItem { ProductId = wine, Name = "Ryzlink H", Price = 300, Tax = 21, Quantity = 1, Unit = "0,75 l", Note = "vychlazené" } }, (int?)table, false);
			Database.InsertPrinter(new Printer("Bar H") { Enabled = true, PrintReceipts = true });

			Assert.Contains("Nápoje H", Json("category-groups").Select(x => (string)x["name"]));
			var items = Json("items");
			var sub = items["categories"].Single(x => (string)x["name"] == "Vína H")["subcategories"].Single();
			Assert.Equal("Bílá H", (string)sub["name"]);
			Assert.Equal("Ryzlink H", (string)sub["products"].Single()["name"]);
			// The table has an open order, so its order flag must be true.
			Assert.True((bool)items["tables"].Single(x => (int)x["id"] == table)["order"]);
			// Products of Vína H must include the product of its subcategory Bílá H.
			Assert.Contains("Ryzlink H", Json("products/" + wines).Select(x => (string)x["name"]));
			// Product notes come from earlier order lines, here the one inserted above.
			Assert.Equal(new[] { "vychlazené" }, Json("product-notes/" + wine).Select(x => (string)x));
			Assert.True((bool)Json("tables").Single(x => (int)x["id"] == table)["allow_payments"]);
			Assert.Contains("Bar H", Json("order-printers").Select(x => (string)x["name"]));
		}

		[Fact]
		public void CrsDispenserDoseIsChargedToTheCardsOrderOnce() {
			var category = Database.InsertCategory(new Category { Name = "Automat" });
			var wine = Database.InsertProduct(new Product { Name = "Frankovka", Category = new Category(category), Price = 300, Tax = 21, Unit = "0,75 l", Valid = true });
			// The terminal offers 100, 150 and 200 ml as volume_s, volume_m and volume_l, and
			// position 1 holds Frankovka.
			DatabaseFixture.Execute("INSERT INTO crs_terminal (name, sn, positions, volume_s, volume_m, volume_l) VALUES ('Automat 2', 'SN-H', 2, 100, 150, 200); "
				+ "INSERT INTO crs_terminal_position (terminal_id, position, product_id) SELECT id, 1, " + wine + " FROM crs_terminal WHERE sn = 'SN-H'");
			CrsTerminalCardRepository.Insert("CARD-H");
			// Dispenser messages go as form bodies to the root on port 5000 and come back as query
			// strings.
			Func<string, string> crs = body => Text("POST", "", body, root: "http://127.0.0.1:5000/");

			// Event 200 for a known card answers ok and echoes the card.
			Assert.StartsWith("result=ok&event=200&card=CARD-H&", crs("sn=SN-H&event=200&card=CARD-H"));
			// 150 ml of a 0.75 l bottle at 300 is 0.2 bottle for 60.00.
			var dose = crs("sn=SN-H&event=201&card=CARD-H&pos=1&residue=700&choice=2").ParseQueryString();
			// choice=2 gives volume_m, 150 ml; doseprice is in hundredths, so 6000 is 60.00.
			Assert.Equal("150", dose["dosevolume"]);
			Assert.Equal("6000", dose["doseprice"]);
			var confirm = "sn=SN-H&event=203&code=1&tracking=" + dose["tracking"];
			// The first confirmation of a tracking code is taken and a repeat is refused, so the
			// dose is charged once.
			Assert.Equal("result=ok&event=203", crs(confirm));
			Assert.Equal("result=nok&event=203", crs(confirm));

			var order = Database.GetOrder(CrsTerminalCardRepository.GetByUid("CARD-H").Order.Id);
			// The card's order holds the dose as 0,2 of the product, formatted in Czech.
			Assert.Equal("Frankovka 0,2", string.Join(",", order.Items.Select(x => x.Name + " " + x.Quantity.ToString("0.#", CultureInfo.GetCultureInfo("cs-CZ")))));
			// The next card check must report a limit of 6000.
			Assert.Contains("&limit=6000&", crs("sn=SN-H&event=200&card=CARD-H"));
		}

		[Fact]
		public void StaticFilesUnknownRoutesAndMethodsAnswerAsTheCodeSays() {
			Assert.Contains("<html", Text("GET", ""));
			Text("GET", "missing.css", status: HttpStatusCode.NotFound);
			Text("GET", "no-such-route", status: HttpStatusCode.BadRequest);
			// An id with no order gives 404, while an unknown route gives 400.
			Text("GET", "order/999999", status: HttpStatusCode.NotFound);
			var response = Send("PUT", "order", "");
			Assert.Equal(HttpStatusCode.MethodNotAllowed, response.StatusCode);
			// A 405 lists the methods the route takes in the Allow header.
			Assert.Equal("GET, POST", string.Join(", ", response.Content.Headers.Allow));
		}
	}
}
