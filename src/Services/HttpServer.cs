/*
 * Runs an embedded HTTP server that serves static files from a "web" folder next to the
 * executable, answers JSON API calls about orders, receipts, tables, products and kitchen
 * statistics, and answers text-protocol events from CrsTerminal devices that arrive on port 5000.
 * Start registers listener prefixes, then starts one dispatcher thread that accepts connections
 * asynchronously into a locked queue, and two worker threads that drain that queue. HandleRequest
 * routes each request by port, then by file extension, and otherwise by reflection to a private
 * method named after the HTTP verb and the first path segment. Terminal events are also dispatched
 * by reflection, on their "event" parameter. A static list of recent tracking strings is shared by
 * all instances and workers and rejects repeated dose confirmations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Statistics;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.UI;
using Category = SyroFen.CytaVik.Data.Category;
using Table = SyroFen.CytaVik.Data.Table;
using Newtonsoft.Json;

namespace SyroFen.CytaVik.Services {
	internal class HttpServer : IDisposable {
		/// <summary>
		/// Number of worker threads created in Start, so at most this many requests are handled at
		/// the same time.
		/// </summary>
		private const int MaxWorkers = 2;

		/// <summary>
		/// Maps a path's final extension to its Content-Type. It also decides routing: only paths
		/// ending in "." plus one of these keys are served as files, and every other path goes to
		/// API dispatch. ".woff2" does not end with ".woff", so the two font entries never collide.
		/// </summary>
		private static Dictionary <string, string> ContentTypesByExtension = new Dictionary <string, string> ( ) {
			{ "css", "text/css" },
			{ "js", "application/javascript" },
			{ "html", "text/html; charset=utf-8" },
			{ "xml", "text/xml; charset=utf-8" },
			{ "gif", "image/gif" },
			{ "jpg", "image/jpeg" },
			{ "jpeg", "image/jpeg" },
			{ "png", "image/png" },
			{ "svg", "image/svg+xml" },
			{ "ico", "image/x-icon" },
			{ "eot", "application/vnd.ms-fontobject" },
			{ "ttf", "application/font-sfnt" },
			{ "woff", "application/font-woff" },
			{ "woff2", "font/woff2" },
			{ "webmanifest", "application/manifest+json; charset=utf-8" }
		};

		/// <summary>
		/// Dispatcher thread running HandleRequests. It is created once in the constructor and
		/// started once in Start, and a Thread object cannot be started a second time.
		/// </summary>
		private readonly Thread thread;
		/// <summary>
		/// Worker threads. The entries stay null until Start fills them, which is why Stop checks
		/// for null before joining.
		/// </summary>
		private readonly Thread[] workers;
		/// <summary>
		/// Accepted contexts waiting for a worker. ContextReady adds to it on thread-pool callbacks
		/// and Worker removes from it. Both do so only while holding a lock on the queue object
		/// itself.
		/// </summary>
		private Queue <HttpListenerContext> queue;
		/// <summary>
		/// Manual-reset event that stays signaled once set, so every thread waiting on it wakes and
		/// exits. It is index 0 in the dispatcher's wait array and index 1 in each worker's.
		/// </summary>
		private readonly ManualResetEvent stop;
		/// <summary>
		/// Signaled whenever the queue may hold work. Because it is manual-reset, all idle workers
		/// wake at once. The first worker to find the queue empty resets it under the queue lock.
		/// </summary>
		private readonly ManualResetEvent ready;

		protected HttpListener listener = new HttpListener ( );

		/// <summary>
		/// Last tracking strings accepted by event 203, kept to at most ten entries with the oldest
		/// removed first. The field is static, so every server instance and worker thread sees the
		/// same list.
		/// </summary>
		private static List <string> _lastTracking = new List <string> ( 10 );

		/// <summary>
		/// Allocates threads, events and the queue but starts nothing. The listener does not listen
		/// until Start is called.
		/// </summary>
		public HttpServer ( ) {
			this.workers = new Thread [MaxWorkers];
			this.queue = new Queue <HttpListenerContext> ( );
			this.stop = new ManualResetEvent ( false );
			this.ready = new ManualResetEvent ( false );
			this.thread = new Thread ( HandleRequests );
		}

		/// <summary>
		/// Delegates to Stop, which blocks until the dispatcher and every worker have exited.
		/// </summary>
		public void Dispose ( ) {
			this.Stop ( );
		}

		/// <summary>
		/// Returns false and logs the exception if anything throws, for example a malformed prefix
		/// or a listener that cannot bind. The listener is started before any thread, so the
		/// dispatcher's IsListening loop condition is already true when it runs.
		/// </summary>
		public bool Start ( ) {
			Logger.Log ("Spouštím HTTP server ...");
			try {
				this.listener.Prefixes.Clear ( );
				if (Program.Config.HttpServerAddresses.Length == 0) {
					Logger.Log ("Spouštím naslouchání na adrese *:8181");
					this.listener.Prefixes.Add ("http://+:8181/");
				}
				else {
					foreach (string address in Program.Config.HttpServerAddresses) {
						Logger.Log ("Spouštím naslouchání na adrese " + address.Trim ( ));
						this.listener.Prefixes.Add ("http://" + address.Trim ( ) + "/");
					}
				}
				this.listener.Start ( );
				this.thread.Start ( );
				for (int i = 0; i < this.workers.Length; i++) {
					this.workers [i] = new Thread (Worker);
					this.workers [i].Start ( );
				}
			}
			catch (Exception exception) {
				Logger.Log (exception);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets stop, joins the dispatcher, joins each started worker, and only then stops the
		/// listener. Joining waits for in-flight and already queued requests to finish. Exceptions
		/// are logged, not rethrown, so Dispose never throws from here.
		/// </summary>
		public void Stop ( ) {
			Logger.Log ("Ukončuji HTTP server ...");
			try {
				// Must come before the joins. The dispatcher and workers leave their loops only
				// when this event is signaled, so without it Join would block forever.
				this.stop.Set ( );
				if (this.thread.IsAlive) {
					this.thread.Join ( );
				}
				foreach (var worker in this.workers) {
					if (worker != null && worker.IsAlive) {
						worker.Join ( );
					}
				}
				// The listener is stopped last, after no thread can still be writing a response
				// through it.
				if (this.listener.IsListening) {
					this.listener.Stop ( );
				}
			}
			catch (Exception exception) {
				Logger.Log (exception);
			}
		}

		/// <summary>
		/// Keeps exactly one accept pending at a time. It begins an accept, then waits until either
		/// stop fires or that accept completes, and loops to begin the next one. Any exception is
		/// written to the console and the loop retries while the listener is still listening.
		/// </summary>
		private void HandleRequests ( ) {
			while (this.listener.IsListening) {
				try {
					var context = this.listener.BeginGetContext (ContextReady, null);
					// WaitAny returns the lowest index among signaled handles. Because stop is
					// listed first, shutdown wins even when a connection completes at the same
					// moment.
					if (0 == WaitHandle.WaitAny (new WaitHandle [] { stop, context.AsyncWaitHandle })) {
						return;
					}
				}
				catch (Exception e) {
					Console.WriteLine (e.ToString ( ));
				}
			}
		}

		/// <summary>
		/// Completion callback for BeginGetContext, run on a thread-pool thread. Any exception from
		/// EndGetContext, such as one raised after the listener stops, is swallowed so the callback
		/// does not fault its thread.
		/// </summary>
		private void ContextReady (IAsyncResult ar) {
			try {
				lock (this.queue) {
					this.queue.Enqueue (this.listener.EndGetContext (ar));
					// Set while the lock is still held, so a worker's Reset, which happens under
					// the same lock, cannot fall between the enqueue and this signal and leave an
					// item stranded.
					this.ready.Set ( );
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Loops while WaitAny returns 0, meaning ready. Ready is index 0 here, so after stop is
		/// set, workers keep draining queued contexts until one finds the queue empty, resets
		/// ready, and its next wait returns 1 and ends the loop.
		/// </summary>
		private void Worker ( ) {
			var wait = new WaitHandle [] { this.ready, this.stop };
			while (0 == WaitHandle.WaitAny (wait)) {
				HttpListenerContext context;
				lock (this.queue) {
					if (this.queue.Count > 0) {
						context = this.queue.Dequeue ( );
					}
					else {
						// An empty queue means another worker took the item. Resetting puts this
						// worker back to sleep instead of spinning on a signaled event.
						this.ready.Reset ( );
						continue;
					}
				}

				try {
					// Called outside the lock so other workers can dequeue while this request
					// runs. Exceptions are logged to keep the worker thread alive.
					this.HandleRequest (context);
				}
				catch (Exception e) {
					Logger.Log (e);
				}
			}
		}

		/// <summary>
		/// Steps in order: reject verbs other than GET and POST, hand port 5000 to the terminal
		/// handler, set shared headers, then serve a static file or invoke an API method by name.
		/// HttpException, thrown directly or wrapped by reflection, becomes the response status.
		/// Other exceptions are only logged. The response is closed at the end.
		/// </summary>
		private void HandleRequest (Object state) {
			var context = state as HttpListenerContext;
			if (context == null) {
				return;
			}
			try {
				// Validität požadavku
				if (context.Request.HttpMethod != "GET" && context.Request.HttpMethod != "POST") {
					// Any other verb gets 405 with an Allow header listing the two accepted verbs.
					context.Response.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
					context.Response.AddHeader ("Allow", "GET, POST");
					context.Response.Close ( );
					return;
				}

				// Externí zařízení
				if (context.Request.Url.Port == 5000) {
					// Terminal requests bypass the file and API routing entirely. If the handler
					// throws, the catch below still maps the status and closes the response.
					this.HandleCrsTerminalRequest (context);
					context.Response.Close ( );
					return;
				}

				// Segmenty URL
				var segments = context.Request.Url.AbsolutePath.Split ('/');
				// URL je nevalidní, pokud neobsahuje ani jeden segment
				if (segments.Length < 2) {
					// For "/order/5" the split gives ["", "order", "5"]: segments[1] names the
					// command and segments[2] the first argument. That is why handlers test for
					// lengths 3 or 4.
					context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
					return;
				}

				// Chunked transfer lets handlers write bodies without setting a content length.
				// The terminal path sets this back to false.
				context.Response.SendChunked = true;
				// Every file and API response allows any origin and forbids framing by pages from
				// other origins.
				context.Response.AddHeader ("Access-Control-Allow-Origin", "*")
					;
				context.Response.AddHeader ("X-Frame-Options", "sameorigin");

				string filePath = null;
				string fileExtension = null;
				string webDir = Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "web");
				// The bare root path serves index.html from the web folder.
				if (context.Request.Url.AbsolutePath == "/") {
					filePath = Path.Combine (webDir, "index.html");
					fileExtension = "html";
				}
				else {
					// The first key whose "." form ends the path decides the file route.
					// "/css/app.css" gives "css". A path with no listed extension leaves
					// fileExtension null and falls through to API dispatch.
					foreach (var extension in HttpServer.ContentTypesByExtension) {
						if (context.Request.Url.AbsolutePath.EndsWith ("." + extension.Key)) {
							fileExtension = extension.Key;
							break;
						}
					}
					if (fileExtension != null) {
						// The web root is normalised to end in exactly one separator. That way a
						// sibling folder such as "web2" cannot pass the StartsWith test below by
						// sharing the prefix "web".
						string webRoot = Path.GetFullPath (webDir).TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
						// The leading "/" is dropped first, because Path.Combine discards its
						// first argument when the second is rooted. GetFullPath then collapses any
						// dot segments.
						string fullPath = Path.GetFullPath (Path.Combine (webRoot, context.Request.Url.AbsolutePath.Substring (1)));
						// A resolved path outside the web root gets 404, the same answer as a
						// missing file. The comparison ignores case.
						if (!fullPath.StartsWith (webRoot, StringComparison.OrdinalIgnoreCase)) {
							throw new HttpException ("File not found", HttpStatusCode.NotFound);
						}
						filePath = fullPath;
					}
				}
				if (filePath != null) {
					if (File.Exists (filePath)) {
						context.Response.ContentType = HttpServer.ContentTypesByExtension [fileExtension];

						Byte [] buffer = null;
						// The whole file is read into a single buffer sized from the stream length
						// and written out in one call.
						using (FileStream stream = new FileStream (filePath, FileMode.Open, FileAccess.Read)) {
							buffer = new Byte [stream.Length];
							stream.Read (buffer, 0, buffer.Length);
						}
						if (buffer != null) {
							context.Response.StatusCode = (int)HttpStatusCode.OK;
							context.Response.OutputStream.Write (buffer, 0, buffer.Length);
						}
					}
					else {
						throw new HttpException ("File not found", HttpStatusCode.NotFound);
					}
				}
				else {
					context.Response.ContentType = "application/json; charset=utf-8";

					// The handler name is the verb with only its first letter capitalised,
					// followed by each hyphen-separated part of segments[1] with FirstCharToUpper
					// applied. "POST /last-receipt-payment-method" gives
					// "PostLastReceiptPaymentMethod", and "GET /order/5" gives "GetOrder".
					string method = context.Request.HttpMethod.ToLower ( ).FirstCharToUpper ( );
					foreach (var segment in segments [1].Split ('-')) {
						method += segment.FirstCharToUpper ( );
					}
					// Any private instance method whose name starts with Get or Post and takes one
					// HttpListenerContext becomes reachable this way. Adding such a method exposes
					// a new endpoint. The lookup is case-sensitive, so "/ORDER" builds "GetORDER"
					// and gets 400.
					var info = GetType ( ).GetMethod (method, BindingFlags.NonPublic | BindingFlags.Instance);
					if (info == null) {
						throw new HttpException ("Invalid command", HttpStatusCode.BadRequest);
					}
					// Invoke wraps any exception the handler throws in TargetInvocationException,
					// which is why the catch below unwraps InnerException.
					info.Invoke (this, new [] { context });
				}
			
			}
			catch (Exception e) {
				// Only HttpException, direct or wrapped, changes the status. Any other exception
				// is logged and the response keeps whatever status was already set.
				if (e is HttpException || e is TargetInvocationException && e.InnerException is HttpException) {
					try {
						var httpE = e as HttpException ?? e.InnerException as HttpException;
						// Setting the status fails once headers have gone out, for example after a
						// handler has started writing a chunked body. That failure is logged
						// instead of propagated.
						context.Response.StatusCode = (int)httpE.Code;
					}
					catch (Exception ex) {
						Logger.Log (ex);
					}					
				}
				else {
					Logger.Log (e);
				}
			}
			if (context != null) {
				try {
					// Closing sends the response. A failure here, such as a disconnected client,
					// is only logged.
					context.Response.Close ( );
				}
				catch (Exception ex) {
					Logger.Log (ex);
				}
			}
		}

		/// <summary>
		/// "/order/{id}" returns one order with its items, giving 400 for a non-numeric id and 404
		/// for an unknown one. Any other segment count returns the items currently held by
		/// MainForm.Items. Each JSON document is built in a StringWriter and written out as UTF-8.
		/// </summary>
		private void GetOrder (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length == 3) {
				int id;
				if (!Int32.TryParse (segments [2], out id)) {
					throw new HttpException (HttpStatusCode.BadRequest);
				}
				Order order = Database.GetOrder (id, false);
				if (order == null) {
					throw new HttpException (HttpStatusCode.NotFound);
				}

				var textWriter = new StringWriter ( );
				using (var writer = new JsonTextWriter (textWriter)) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (order.Id);
					writer.WritePropertyName ("number"); writer.WriteValue (order.Number);
					writer.WritePropertyName ("datetime"); writer.WriteValue (order.DateTime);
					writer.WritePropertyName ("canceled"); writer.WriteValue (order.Canceled);
					writer.WritePropertyName ("items");
					writer.WriteStartArray ( );
					foreach (var item in order.Items) {
						writer.WriteStartObject ( );
						writer.WritePropertyName ("id"); writer.WriteValue (item.Id);
						writer.WritePropertyName ("name"); writer.WriteValue (item.Name);
						writer.WritePropertyName ("quantity"); writer.WriteValue (item.Quantity);
						writer.WritePropertyName ("price"); writer.WriteValue (item.Price);
						writer.WritePropertyName ("tax"); writer.WriteValue (item.Tax);
						writer.WritePropertyName ("unit"); writer.WriteValue (item.Unit);
						writer.WritePropertyName ("paid"); writer.WriteValue (item.PaidPrice);						
						writer.WriteEndObject ( );
					}
					writer.WriteEndArray ( );
					writer.WriteEndObject ( );
				}

				Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
				context.Response.StatusCode = (int)HttpStatusCode.OK;
				context.Response.OutputStream.Write (buffer, 0, buffer.Length);
			}
			else {
				// get list of current items
				var textWriter = new StringWriter ( );
				using (var writer = new JsonTextWriter (textWriter)) {
					writer.WriteStartArray ( );
					// MainForm.Items is read directly from this worker thread.
					foreach (var o in MainForm.Items) {
						writer.WriteStartObject ( );
						writer.WritePropertyName ("name"); writer.WriteValue (o.Name);
						writer.WritePropertyName ("quantity"); writer.WriteValue (o.Quantity);
						writer.WritePropertyName ("price"); writer.WriteValue (o.Price);
						writer.WritePropertyName ("tax"); writer.WriteValue (o.Tax);
						writer.WritePropertyName ("unit"); writer.WriteValue (o.Unit);
						writer.WriteEndObject ( );
					}
					writer.WriteEndArray ( );
				}

				Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
				context.Response.StatusCode = (int)HttpStatusCode.OK;
				context.Response.OutputStream.Write (buffer, 0, buffer.Length);
			}
		}

		/// <summary>
		/// The body is form data such as
		/// "items[0][name]=Tea&amp;items[0][price]=40&amp;table_id=3". Fields are grouped per item
		/// index into SimpleOrderItem objects. The items are appended to the table's open order if
		/// it has one; otherwise a new order is created. The JSON status reflects whether an order
		/// id was obtained.
		/// </summary>
		private void PostOrder (HttpListenerContext context) {
			string requestString = null;
			using (StreamReader reader = new StreamReader (context.Request.InputStream, context.Request.ContentEncoding)) {
				requestString = reader.ReadToEnd ( );
			}
			var parameters = requestString.ParseQueryString ( );
			var items = new Dictionary <string, SimpleOrderItem> ( );
			// Parameters whose keys do not start with "items[" are ignored here and read by key
			// below.
			foreach (var item in parameters) {
				if (item.Key.StartsWith ("items[")) {
					int pos1 = item.Key.IndexOf (']');
					int pos2 = item.Key.LastIndexOf ('[');
					// For "items[0][price]" (length 15): the first "]" is at 7 and the last "[" is
					// at 8. The index is Substring(6, 1) = "0" and the field is Substring(9,
					// 15-8-2) = "price". The index string only groups fields, so "a" works as well
					// as "0".
					string index = item.Key.Substring (6, pos1 - 6);
					if (!items.ContainsKey (index)) {
						items.Add (index, new SimpleOrderItem ( ));
					}
					SimpleOrderItem orderItem = items [index];
					// Unknown field names are ignored. Int32.TryParse sets ProductId to 0 when the
					// text is not a number.
					switch (item.Key.Substring (pos2 + 1, item.Key.Length - pos2 - 2)) {
						case "id":
							Int32.TryParse (item.Value, out orderItem.ProductId);
							break;
						case "name":
							orderItem.Name = item.Value;
							break;
						case "price":
							item.Value.TryParseDecimal (out orderItem.Price);
							break;
						case "tax":
							item.Value.TryParseDecimal (out orderItem.Tax);
							break;
						case "quantity":
							item.Value.TryParseDecimal (out orderItem.Quantity);
							break;
						case "unit":
							orderItem.Unit = item.Value;
							break;
						case "note":
							orderItem.Note = item.Value;
							break;
					}
				}
			}
			int? printerId = null;
			if (parameters.ContainsKey ("printer_id")) {
				int pid;
				// A printer_id of 0 or non-numeric text means no printer for orders.
				if (Int32.TryParse (parameters ["printer_id"], out pid) && pid != 0) {
					printerId = pid;
				}
			}
			int? tableId = null;
			if (parameters.ContainsKey ("table_id")) {
				int tid;
				if (Int32.TryParse (parameters ["table_id"], out tid)) {
					tableId = tid;
				}
			}
			int orderId = 0;
			// GetTableLastOrderId returning 0 is treated as "no open order", which leads to a new
			// order below.
			if (tableId != null) {
				orderId = Database.GetTableLastOrderId (tableId.Value);
			}
			if (orderId == 0) {
				orderId = Database.InsertOrder (new List <SimpleOrderItem> (items.Values), printerId, tableId);
			}
			else {
				Database.AppendOrder (orderId, new List <SimpleOrderItem> (items.Values));
			}

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				// The status code is always 201. Failure is reported only as "error" in the body
				// when the order id is not positive.
				writer.WritePropertyName ("status"); writer.WriteValue (orderId > 0 ? "ok" : "error");
				writer.WriteEndObject ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.Created;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Requires a numeric table_id in the form body and cancels that table's order. The result
		/// is 204 when CancelTableOrder reports success and 500 otherwise.
		/// </summary>
		private void PostCancelOrder (HttpListenerContext context) {
			string requestString = null;
			using (StreamReader reader = new StreamReader (context.Request.InputStream, context.Request.ContentEncoding)) {
				requestString = reader.ReadToEnd ( );
			}
			var parameters = requestString.ParseQueryString ( );
			if (!parameters.ContainsKey ("table_id")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int tableId;
			if (!Int32.TryParse (parameters ["table_id"], out tableId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			if (Database.CancelTableOrder (tableId)) {
				context.Response.StatusCode = (int)HttpStatusCode.NoContent;
			}
			else {
				context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
			}
		}

		/// <summary>
		/// Requires numeric order_id and payment_method_id, and an existing order, otherwise 400.
		/// With no item fields, a receipt covers every item of the order. With item fields, the
		/// receipt covers only those items, and the order is closed once every item's paid quantity
		/// equals its quantity.
		/// </summary>
		private void PostPayment (HttpListenerContext context) {
			string requestString = null;
			using (StreamReader reader = new StreamReader (context.Request.InputStream, context.Request.ContentEncoding)) {
				requestString = reader.ReadToEnd ( );
			}
			var parameters = requestString.ParseQueryString ( );
			if (!parameters.ContainsKey ("order_id")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int orderId;
			if (!Int32.TryParse (parameters ["order_id"], out orderId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			if (!parameters.ContainsKey ("payment_method_id")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int method;
			if (!Int32.TryParse (parameters ["payment_method_id"], out method)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			var order = Database.GetOrder (orderId, false);
			if (order == null) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			// Same "items[N][field]" parsing as PostOrder, but it fills full OrderItem objects and
			// also reads "product_id", with "id" meaning the order item's own id.
			var items = new Dictionary <string, OrderItem> ( );
			foreach (var item in parameters) {
				if (item.Key.StartsWith ("items[")) {
					int pos1 = item.Key.IndexOf (']');
					int pos2 = item.Key.LastIndexOf ('[');
					string index = item.Key.Substring (6, pos1 - 6);
					if (!items.ContainsKey (index)) {
						items.Add (index, new OrderItem ( ));
					}
					OrderItem orderItem = items [index];
					switch (item.Key.Substring (pos2 + 1, item.Key.Length - pos2 - 2)) {
						case "id":
							Int32.TryParse (item.Value, out orderItem.Id);
							break;
						case "product_id":
							Int32.TryParse (item.Value, out orderItem.ProductId);
							break;
						case "name":
							orderItem.Name = item.Value;
							break;
						case "price":
							item.Value.TryParseDecimal (out orderItem.Price);
							break;
						case "tax":
							item.Value.TryParseDecimal (out orderItem.Tax);
							break;
						case "quantity":
							item.Value.TryParseDecimal (out orderItem.Quantity);
							break;
						case "unit":
							orderItem.Unit = item.Value;
							break;
					}
				}
			}
			int? printerId = null;
			if (parameters.ContainsKey ("printer_id")) {
				int pid;
				// Unlike PostOrder, a printer_id of 0 is passed through as printer 0.
				if (Int32.TryParse (parameters ["printer_id"], out pid)) {
					printerId = pid;
				}
			}
			int receiptId = 0;
			if (items.Count == 0) {
				// The total is the sum of price times quantity over all items; two items at 50 x 2
				// and 30 x 1 give 130. The integer is cast straight to PaymentMethod, so it must
				// follow that enum's numbering.
				receiptId = Database.InsertReceipt (order, (PaymentMethod)method, order.Items.Sum (x => x.Price * x.Quantity), Currency.Default, null, false, printerId);
			}
			else {				
				// A throwaway Order holding only the posted items carries them into the receipt.
				// Its amount is the same price-times-quantity sum over just those items.
				receiptId = Database.InsertReceipt (new Order {
					Items = items.Values.ToList ( )
				}, (PaymentMethod)method, items.Values.Sum (x => x.Price * x.Quantity), Currency.Default, null, false, printerId);
				// Reloaded after the receipt is inserted, so the closing check below sees the
				// state at that moment.
				order = Database.GetOrder (orderId, false);
				if (order != null) {
					if (order.Items.Where (x => x.Quantity != x.PaidQuantity).Count ( ) == 0) {
						Database.CloseOrder (order.Id);
					}
				}
			}

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WritePropertyName ("status"); writer.WriteValue (receiptId > 0 ? "ok" : "error");
				writer.WriteEndObject ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.Created;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Requires a numeric payment_method_id and applies it to the most recent receipt. The
		/// result is 204, or 404 when there is no receipt.
		/// </summary>
		private void PostLastReceiptPaymentMethod (HttpListenerContext context) {
			string requestString = null;
			using (StreamReader reader = new StreamReader (context.Request.InputStream, context.Request.ContentEncoding)) {
				requestString = reader.ReadToEnd ( );
			}
			var parameters = requestString.ParseQueryString ( );
			if (!parameters.ContainsKey ("payment_method_id")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int method;
			if (!Int32.TryParse (parameters ["payment_method_id"], out method)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			var receipt = Database.GetLastReceipt ( );
			if (receipt != null) {
				Database.UpdateReceiptPaymentMethod (receipt.Id, (PaymentMethod)method);
				context.Response.StatusCode = (int)HttpStatusCode.NoContent;
			}
			else {
				context.Response.StatusCode = (int)HttpStatusCode.NotFound;
			}
		}

		/// <summary>
		/// Prints the most recent receipt again without reading the request body. The result is
		/// 204, or 404 when no receipt exists.
		/// </summary>
		private void PostPrintLastReceipt (HttpListenerContext context) {
			var receipt = Database.GetLastReceipt ( );
			if (receipt != null) {
				PrinterService.PrintReceipt (receipt, true);
				context.Response.StatusCode = (int)HttpStatusCode.NoContent;
			}
			else {
				context.Response.StatusCode = (int)HttpStatusCode.NotFound;
			}			
		}

		/// <summary>
		/// Creates a cash receipt straight from posted items, with no order involved. It uses the
		/// same "items[N][field]" parsing as PostOrder minus the note field, and the amount is the
		/// sum of price times quantity.
		/// </summary>
		private void PostReceipt (HttpListenerContext context) {
			string requestString = null;
			using (StreamReader reader = new StreamReader (context.Request.InputStream, context.Request.ContentEncoding)) {
				requestString = reader.ReadToEnd ( );
			}
			var parameters = requestString.ParseQueryString ( );
			var items = new Dictionary <string, SimpleOrderItem> ( );
			foreach (var item in parameters) {
				if (item.Key.StartsWith ("items[")) {
					int pos1 = item.Key.IndexOf (']');
					int pos2 = item.Key.LastIndexOf ('[');
					string index = item.Key.Substring (6, pos1 - 6);
					if (!items.ContainsKey (index)) {
						items.Add (index, new SimpleOrderItem ( ));
					}
					SimpleOrderItem orderItem = items [index];
					switch (item.Key.Substring (pos2 + 1, item.Key.Length - pos2 - 2)) {
						case "id":
							Int32.TryParse (item.Value, out orderItem.ProductId);
							break;
						case "name":
							orderItem.Name = item.Value;
							break;
						case "price":
							item.Value.TryParseDecimal (out orderItem.Price);
							break;
						case "tax":
							item.Value.TryParseDecimal (out orderItem.Tax);
							break;
						case "quantity":
							item.Value.TryParseDecimal (out orderItem.Quantity);
							break;
						case "unit":
							orderItem.Unit = item.Value;
							break;
					}
				}
			}
			int? printerId = null;
			if (parameters.ContainsKey ("printer_id")) {
				int pid;
				if (Int32.TryParse (parameters ["printer_id"], out pid)) {
					printerId = pid;
				}
			}
			// A printer_id of 0 is passed through here too, and a non-numeric one becomes null.
			int receiptId = Database.InsertReceipt (new List <SimpleOrderItem> (items.Values), PaymentMethod.Cash, items.Values.Sum (x => x.Price * x.Quantity), Currency.Default, null, null, false, printerId);

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WritePropertyName ("status"); writer.WriteValue (receiptId > 0 ? "ok" : "error");
				writer.WriteEndObject ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.Created;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// "/order-pay/{orderId}" or "/order-pay/{orderId}/{printerId}" records a cash receipt for
		/// the whole order.Price. A non-numeric printer segment is ignored, not rejected. The
		/// response is an empty JSON object with 200, and the value returned by InsertReceipt is
		/// not checked.
		/// </summary>
		private void GetOrderPay (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3 && segments.Length != 4) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int orderId;
			if (!Int32.TryParse (segments [2], out orderId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int? printerId = null;
			if (segments.Length == 4) {
				int pid;
				if (Int32.TryParse (segments [3], out pid)) {
					printerId = pid;
				}
			}

			var order = Database.GetOrder (orderId, false);
			if (order == null) {
				throw new HttpException (HttpStatusCode.NotFound);
			}

			Database.InsertReceipt (order, PaymentMethod.Cash, order.Price, Currency.Default, null, false, printerId);

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WriteEndObject ( );
			}

			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// "/order-cancel/{orderId}" cancels that order and answers with an empty JSON object.
		/// </summary>
		private void GetOrderCancel (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int orderId;
			if (!Int32.TryParse (segments [2], out orderId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			Database.CancelOrder (orderId);

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WriteEndObject ( );
			}

			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// "/move-order/{fromTableId}/{toTableId}" moves the source table's last order to the
		/// target table. Both ids must parse as integers, otherwise 400.
		/// </summary>
		private void GetMoveOrder (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 4) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int tableId;
			if (!Int32.TryParse (segments [2], out tableId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int newTableId;
			if (!Int32.TryParse (segments [3], out newTableId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			Database.MoveOrder (Database.GetTableLastOrderId (tableId), newTableId);

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WriteEndObject ( );
			}

			context.SendResponse (textWriter.ToString ( ), HttpStatusCode.OK);
		}

		/// <summary>
		/// "/receipt/{id}" loads a receipt by id. "/receipt/{n}/keyboard" instead passes n as text
		/// to GetTodayReceipt. Either path gives 404 when nothing is found.
		/// </summary>
		private void GetReceipt (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3 && segments.Length != 4) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int id;
			if (!Int32.TryParse (segments [2], out id)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			Receipt receipt = segments.Length == 4 && segments [3] == "keyboard" ? Database.GetTodayReceipt (id.ToString ( )) : Database.GetReceipt (id);
			if (receipt == null) {
				throw new HttpException (HttpStatusCode.NotFound);
			}

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WritePropertyName ("id"); writer.WriteValue (receipt.Id);
				writer.WritePropertyName ("number"); writer.WriteValue (receipt.Number);
				writer.WritePropertyName ("datetime"); writer.WriteValue (receipt.DateTime);
				writer.WritePropertyName ("read"); writer.WriteValue (receipt.Read);
				writer.WritePropertyName ("items");
				writer.WriteStartArray ( );
				foreach (var item in receipt.Items) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("name"); writer.WriteValue (item.Name);
					writer.WritePropertyName ("price"); writer.WriteValue (item.Price);
					writer.WritePropertyName ("tax"); writer.WriteValue (item.Tax);
					writer.WritePropertyName ("quantity"); writer.WriteValue (item.Quantity);
					writer.WritePropertyName ("unit"); writer.WriteValue (item.Unit);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );
				writer.WriteEndObject ( );
			}

			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// "/receipt-read/{id}" marks an existing receipt as read and returns 200 with no body. It
		/// gives 404 for an unknown id.
		/// </summary>
		private void GetReceiptRead (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int id;
			if (!Int32.TryParse (segments [2], out id)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			Receipt receipt = Database.GetReceipt (id);
			if (receipt == null) {
				throw new HttpException (HttpStatusCode.NotFound);
			}
			Database.SetReceiptRead (receipt.Id);
			context.Response.StatusCode = (int)HttpStatusCode.OK;
		}

		/// <summary>
		/// Counterpart of GetReceiptRead: clears the read flag on an existing receipt.
		/// </summary>
		private void GetReceiptUnread (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int id;
			if (!Int32.TryParse (segments [2], out id)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			Receipt receipt = Database.GetReceipt (id);
			if (receipt == null) {
				throw new HttpException (HttpStatusCode.NotFound);
			}
			Database.SetReceiptUnread (receipt.Id);
			context.Response.StatusCode = (int)HttpStatusCode.OK;
		}

		private void GetKitchenStatistics (HttpListenerContext context) {
			int minutes = 15;
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			// TryParse writes 0 into minutes when it fails, so the window is reset to 15.
			// "/kitchen-statistics/30" uses 30, while "/kitchen-statistics/x" and
			// "/kitchen-statistics" both use 15.
			if (segments.Length == 3 && !Int32.TryParse (segments [2], out minutes)) {
				minutes = 15;
			}
			// The statistics hold three lists of name and quantity pairs (Item1, Item2), written
			// out as all_items, new_items and paid_items.
			KitchenStatistics ks = Database.GetKitchenStatistics (minutes);
			if (ks == null) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );

				writer.WritePropertyName ("all_items");
				writer.WriteStartArray ( );
				foreach (var item in ks.AllItems) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("name"); writer.WriteValue (item.Item1);
					writer.WritePropertyName ("quantity"); writer.WriteValue (item.Item2);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );

				writer.WritePropertyName ("new_items");
				writer.WriteStartArray ( );
				foreach (var item in ks.NewItems) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("name"); writer.WriteValue (item.Item1);
					writer.WritePropertyName ("quantity"); writer.WriteValue (item.Item2);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );

				writer.WritePropertyName ("paid_items");
				writer.WriteStartArray ( );
				foreach (var item in ks.PaidItems) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("name"); writer.WriteValue (item.Item1);
					writer.WritePropertyName ("quantity"); writer.WriteValue (item.Item2);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );

				writer.WriteEndObject ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		private void GetCategoryGroups (HttpListenerContext context) {
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartArray ( );
				foreach (Category category in Database.GetCategoryGroups ( )) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (category.Id);
					writer.WritePropertyName ("name"); writer.WriteValue (category.Name);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Lists only enabled printers that print orders, receipts or both. Others are skipped.
		/// </summary>
		private void GetOrderPrinters (HttpListenerContext context) {
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartArray ( );
				foreach (Printer printer in Database.GetAllPrinters ( )) {
					if (printer.Enabled && (printer.PrintOrders || printer.PrintReceipts)) {
						writer.WriteStartObject ( );
						writer.WritePropertyName ("id"); writer.WriteValue (printer.Id);
						writer.WritePropertyName ("name"); writer.WriteValue (printer.Name);
						writer.WriteEndObject ( );
					}
				}
				writer.WriteEndArray ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		private void GetTables (HttpListenerContext context) {
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartArray ( );
				foreach (Table table in TableRepository.GetAll ( )) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (table.Id);
					writer.WritePropertyName ("name"); writer.WriteValue (table.Name);
					writer.WritePropertyName ("allow_payments"); writer.WriteValue (table.AllowPayments);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );
			}
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// "/table-order/{tableId}" returns the table's last order with only the still-unpaid part
		/// of each item. If no unpaid item remains, the order is closed as a side effect, and it is
		/// still returned, with an empty items array.
		/// </summary>
		private void GetTableOrder (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int tableId;
			if (!Int32.TryParse (segments [2], out tableId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int orderId = Database.GetTableLastOrderId (tableId);
			Order order = orderId != 0 ? Database.GetOrder (orderId, false) : null;
			if (order != null) {
				if (order.Items.Where (x => x.Quantity != x.PaidQuantity).Count ( ) == 0) {
					Database.CloseOrder (order.Id);
				}
			}
			if (order == null) {
				throw new HttpException (HttpStatusCode.NotFound);
			}

			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WritePropertyName ("id"); writer.WriteValue (order.Id);
				writer.WritePropertyName ("number"); writer.WriteValue (order.Number);
				writer.WritePropertyName ("datetime"); writer.WriteValue (order.DateTime);
				writer.WritePropertyName ("canceled"); writer.WriteValue (order.Canceled);
				writer.WritePropertyName ("items");
				writer.WriteStartArray ( );
				foreach (var item in order.Items) {
					// A line with quantity 3 and paid quantity 1 is sent with quantity 2. Fully
					// paid lines are left out.
					if (item.Quantity - item.PaidQuantity <= 0) {
						continue;
					}
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (item.Id);
					writer.WritePropertyName ("product_id"); writer.WriteValue (item.ProductId);
					writer.WritePropertyName ("name"); writer.WriteValue (item.Name);
					writer.WritePropertyName ("quantity"); writer.WriteValue (item.Quantity - item.PaidQuantity);
					writer.WritePropertyName ("price"); writer.WriteValue (item.Price);
					writer.WritePropertyName ("tax"); writer.WriteValue (item.Tax);
					writer.WritePropertyName ("unit"); writer.WriteValue (item.Unit);
					writer.WritePropertyName ("note"); writer.WriteValue (item.Note);
					writer.WritePropertyName ("paid"); writer.WriteValue (item.PaidPrice);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );
				writer.WriteEndObject ( );
			}

			context.SendResponse (textWriter.ToString ( ), HttpStatusCode.OK);
		}

		/// <summary>
		/// Returns a flat array of products. The walk goes three category levels below segment,
		/// emitting each category's products before its subcategories, and then adds products that
		/// sit directly in segment. Segment is 0 when the path has no id or a non-numeric one.
		/// Products deeper than the third level are not reached.
		/// </summary>
		[Obsolete]
		private void GetProducts (HttpListenerContext context) {			
			int segment = 0;
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length == 3) {
				Int32.TryParse (segments[2], out segment);
			}
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartArray ( );
				foreach (var category in Database.GetSimpleCategories (segment)) {
					foreach (var product in Database.GetSimpleProducts (category.Id)) {
						writer.WriteSimpleProduct (product);
					}
					foreach (var subcategory in Database.GetSimpleCategories (category.Id)) {
						foreach (var product in Database.GetSimpleProducts (subcategory.Id)) {
							writer.WriteSimpleProduct (product);
						}
						foreach (var subsubcategory in Database.GetSimpleCategories (subcategory.Id)) {
							foreach (var product in Database.GetSimpleProducts (subsubcategory.Id)) {
								writer.WriteSimpleProduct (product);
							}
						}
					}
				}
				foreach (var product in Database.GetSimpleProducts (segment)) {
					writer.WriteSimpleProduct (product);
				}
				writer.WriteEndArray ( );
			}			
			
			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// "/product-notes/{productId}" returns that product's notes as a JSON array of strings.
		/// </summary>
		private void GetProductNotes (HttpListenerContext context) {
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length != 3) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int productId;
			if (!Int32.TryParse (segments [2], out productId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			var notes = Database.GetProductNotes (productId);
			
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartArray ( );
				foreach (var note in notes) {
					writer.WriteValue (note);
				}
				writer.WriteEndArray ( );
			}

			context.SendResponse (textWriter.ToString ( ), HttpStatusCode.OK);
		}

		/// <summary>
		/// Builds one document for the client with four parts. "categories" is a tree three levels
		/// deep below segment, where each node lists its subcategories and then its own products.
		/// "groups" holds the table groups, "tables" the tables with an open-order flag, and "hot"
		/// the products from GetHotProducts. Each category node and each table issues its own
		/// database queries.
		/// </summary>
		private void GetItems (HttpListenerContext context) {
			int segment = 0;
			var segments = context.Request.Url.AbsolutePath.Split ('/');
			if (segments.Length == 3) {
				Int32.TryParse (segments [2], out segment);
			}
			var textWriter = new StringWriter ( );
			using (var writer = new JsonTextWriter (textWriter)) {
				writer.WriteStartObject ( );
				writer.WritePropertyName ("categories");
				writer.WriteStartArray ( );
				foreach (var category in Database.GetSimpleCategories (segment)) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (category.Id);
					writer.WritePropertyName ("name"); writer.WriteValue (category.Name);

					writer.WritePropertyName ("subcategories");
					writer.WriteStartArray ( );
					foreach (var subcategory in Database.GetSimpleCategories (category.Id)) {
						writer.WriteStartObject ( );
						writer.WritePropertyName ("id"); writer.WriteValue (subcategory.Id);
						writer.WritePropertyName ("name"); writer.WriteValue (subcategory.Name);

						writer.WritePropertyName ("subcategories");
						writer.WriteStartArray ( );
						foreach (var subsubcategory in Database.GetSimpleCategories (subcategory.Id)) {
							writer.WriteStartObject ( );
							writer.WritePropertyName ("id"); writer.WriteValue (subsubcategory.Id);
							writer.WritePropertyName ("name"); writer.WriteValue (subsubcategory.Name);

							writer.WritePropertyName ("products");
							writer.WriteStartArray ( );
							foreach (var product in Database.GetSimpleProducts (subsubcategory.Id)) {
								writer.WriteSimpleProduct (product);
							}
							writer.WriteEndArray ( );

							writer.WriteEndObject ( );
						}
						writer.WriteEndArray ( );

						writer.WritePropertyName ("products");
						writer.WriteStartArray ( );
						foreach (var product in Database.GetSimpleProducts (subcategory.Id)) {
							writer.WriteSimpleProduct (product);
						}
						writer.WriteEndArray ( );

						writer.WriteEndObject ( );
					}
					writer.WriteEndArray ( );

					writer.WritePropertyName ("products");
					writer.WriteStartArray ( );
					foreach (var product in Database.GetSimpleProducts (category.Id)) {
						writer.WriteSimpleProduct (product);
					}
					writer.WriteEndArray ( );

					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );

				writer.WritePropertyName ("groups");
				writer.WriteStartArray ( );
				foreach (var group in TableGroupRepository.GetAll ( )) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (group.Id);
					writer.WritePropertyName ("name"); writer.WriteValue (group.Name);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );

				writer.WritePropertyName ("tables");
				writer.WriteStartArray ( );
				foreach (var table in TableRepository.GetAll ( )) {
					writer.WriteStartObject ( );
					writer.WritePropertyName ("id"); writer.WriteValue (table.Id);
					// Written as null when the table has no group.
					writer.WritePropertyName ("group_id"); writer.WriteValue (table.Group?.Id);
					writer.WritePropertyName ("name"); writer.WriteValue (table.Name);
					// True when the table has an open order, meaning GetTableLastOrderId is not 0.
					writer.WritePropertyName ("order"); writer.WriteValue (Database.GetTableLastOrderId (table.Id) != 0);
					writer.WritePropertyName ("allow_payments"); writer.WriteValue (table.AllowPayments);
					writer.WriteEndObject ( );
				}
				writer.WriteEndArray ( );

				writer.WritePropertyName ("hot");
				writer.WriteStartArray ( );
				foreach (var product in Database.GetHotProducts ( )) {
					writer.WriteSimpleProduct (product);
				}
				writer.WriteEndArray ( );

				writer.WriteEndObject ( );
			}

			Byte [] buffer = Encoding.UTF8.GetBytes (textWriter.ToString ( ));
			context.Response.StatusCode = (int)HttpStatusCode.OK;
			context.Response.OutputStream.Write (buffer, 0, buffer.Length);
		}

		/// <summary>
		/// The body is split on "&amp;" and "=" into a dictionary without URL-decoding. "sn" and
		/// "event" are required, and the handler is chosen by event number. "a=b=c" keeps only "b",
		/// and a key without "=" maps to null. A repeated key makes Dictionary.Add throw, which
		/// HandleRequest logs without setting a status.
		/// </summary>
		private void HandleCrsTerminalRequest (HttpListenerContext context) {
			// Přečtení těla požadavku
			string body = "";
			using (StreamReader reader = new StreamReader (context.Request.InputStream, context.Request.ContentEncoding)) {
				body = reader.ReadToEnd ( );
			}
			// The method, path and full body are logged for every terminal request.
			Logger.Log (context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body);

			// Parsování query stringu
			var parameters = new Dictionary <string, string> ( );
			foreach (var item in body.Split (new char [] { '&' })) {
				var data = item.Split (new char [] { '=' });
				parameters.Add (data [0], data.Length > 1 ? data [1] : null);
			}

			// Validace dodatečných parametrů
			if (!parameters.ContainsKey ("sn")) {
				throw new HttpException ("Serial number not specified", HttpStatusCode.BadRequest);
			}
			if (!parameters.ContainsKey ("event")) {
				throw new HttpException ("Event not specified", HttpStatusCode.BadRequest);
			}

			// Zpracování požadavku
			string handlerName = "ProcessCrsTerminalEvent" + parameters ["event"];
			// The event value is appended to "ProcessCrsTerminalEvent", so event=201 calls
			// ProcessCrsTerminalEvent201. Only 100, 200, 201, 202 and 203 have handlers here; any
			// other value gets 400.
			var info = GetType ( ).GetMethod (handlerName, BindingFlags.NonPublic | BindingFlags.Instance);
			if (info == null) {
				throw new HttpException ("Invalid event", HttpStatusCode.BadRequest);
			}
			string result = (string)info.Invoke (this, new object [] { parameters });

			// Odpověď
			context.Response.SendChunked = false;
			// The body is sent with a fixed length, not chunked. That length is the UTF-8 byte
			// count of result, the same string passed to SendResponse.
			context.Response.ContentLength64 = Encoding.UTF8.GetBytes (result).Length;
			context.Response.ContentType = "text/xml";
			context.SendResponse (result, HttpStatusCode.OK);
		}

		/// <summary>
		/// Answers a request for position data. type "1" lists every position from 1 to
		/// terminal.Positions. Any other type lists only positions flagged as updated, and all
		/// update flags are cleared afterwards. Each record is "|pos=...&amp;id=...", appended
		/// after "result=ok&amp;event=100". Prices are in hundredths: Price x dose volume /
		/// UnitVolume, rounded to two places, then x100.
		/// </summary>
		private string ProcessCrsTerminalEvent100 (Dictionary <string, string> parameters) {
			// Validace povinných parametrů
			if (!parameters.ContainsKey ("type")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			// Získání stanice
			CrsTerminal terminal = CrsTerminalRepository.Get (parameters ["sn"]);

			if (terminal == null) {
				throw new HttpException ("Invalid serial number", HttpStatusCode.BadRequest);
			}

			string result = "result=ok&event=" + parameters ["event"];

			// Výpočet pozic
			var positions = parameters ["type"] == "1" ? CrsTerminalPositionRepository.GetAll (terminal.Id) : CrsTerminalPositionRepository.GetAllUpdated (terminal.Id);
			// Cleared after the positions were fetched, so the list in hand still contains the
			// updated ones. The next non-full request sees none until something marks positions
			// updated again.
			CrsTerminalPositionRepository.SetAllNotUpdated (terminal.Id);
			for (int i = 1; i <= terminal.Positions; i++) {
				var current = positions.Where ((x) => x.Position == i).FirstOrDefault ( );
				if (current != null && current.Product != null) {
					var recipe = Database.GetRecipe (current.Product.Id);
					// A volume is sent only when the product's recipe has exactly one entry;
					// otherwise it is 0.
					int volume = recipe.Count == 1 ? recipe [0].Volume : 0;
					// Example price field: Price 300, UnitVolume 750 and VolumeS 100 give 300 x
					// 100 / 750 = 40.00, sent as sprice=4000. A product with UnitVolume 0 gets all
					// three prices as 0.
					result += String.Format ("|" +
						"pos={0}" +
						"&id={1}" +
						"&name={2}" +
						"&grower={3}" +
						"&country={4}" +
						"&attr={5}" +
						"&vintage={6}" +
						"&volume={7}" +
						"&svolume={8}" +
						"&mvolume={9}" +
						"&lvolume={10}" +
						"&sprice={11}" +
						"&mprice={12}" +
						"&lprice={13}"
					, current.Position
					, current.Product.Id
					, current.Product.Name.RemoveDiacritics ( )
					, current.Product.GetAttribute ("grower", "").RemoveDiacritics ( )
					, current.Product.GetAttribute ("country", "").RemoveDiacritics ( )
					, current.Product.GetAttribute ("attr", "").RemoveDiacritics ( )
					, current.Product.GetAttribute ("vintage", "").RemoveDiacritics ( )
					, volume
					, terminal.VolumeS
					, terminal.VolumeM
					, terminal.VolumeL
					, current.Product.UnitVolume > 0 ? (int)(Math.Round (current.Product.Price * terminal.VolumeS / current.Product.UnitVolume, 2) * 100) : 0			// Cena v haléřích
					, current.Product.UnitVolume > 0 ? (int)(Math.Round (current.Product.Price * terminal.VolumeM / current.Product.UnitVolume, 2) * 100) : 0			// Cena v haléřích
					, current.Product.UnitVolume > 0 ? (int)(Math.Round (current.Product.Price * terminal.VolumeL / current.Product.UnitVolume, 2) * 100) : 0			// Cena v haléřích
					);
				}
				else if (parameters ["type"] == "1" || current != null) {
					// An empty slot is sent on a full listing, or when an updated position now has
					// no product, so the terminal clears it. On a partial listing, positions that
					// were not updated are omitted.
					result += String.Format ("|" +
						"pos={0}" +
						"&id=0" +
						"&name=" +
						"&grower=" +
						"&country=" +
						"&attr=" +
						"&vintage=" +
						"&volume=0" +
						"&svolume=0" +
						"&mvolume=0" +
						"&lvolume=0" +
						"&sprice=0" +
						"&mprice=0" +
						"&lprice=0"
					, i);
				}
			}
			return result;
		}

		/// <summary>
		/// Answers a card identification. It resolves the terminal and card, inserting an unknown
		/// card first when InsertNewCards is enabled. It returns customer name and category,
		/// discount, balance, and the open amount in hundredths. A missing terminal or card gives a
		/// "result=error" text, not an HTTP error.
		/// </summary>
		private string ProcessCrsTerminalEvent200 (Dictionary <string, string> parameters) {
			// Validace povinných parametrů
			if (!parameters.ContainsKey ("card")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			// Získání stanice
			CrsTerminal terminal = CrsTerminalRepository.Get (parameters ["sn"]);
			if (terminal == null) {
				return String.Format ("result=error&event={0}&exception={1}", parameters ["event"], "Automat neni nastaven");
			}
			
			// Získání identifikační karty
			var card = CrsTerminalCardRepository.GetByUid (parameters ["card"]);
			if (card == null && Program.Modules.CrsTerminal.InsertNewCards) {
				CrsTerminalCardRepository.Insert (parameters ["card"]);
				card = CrsTerminalCardRepository.GetByUid (parameters ["card"]);
			}			
			if (card == null) {
				return String.Format ("result=error&event={0}&exception={1}", parameters ["event"], "Identifikacni medium neexistuje");
			}

			// Rozpracovaná objednávka
			Order order = card.Order != null ? Database.GetOrder (card.Order.Id, false) : null;

			// Stůl
			Table table = card.Customer != null ? TableRepository.GetFirstByName (card.Customer.Name) : null;

			// Rozpracovaná objednávka
			Order tableOrder = null;
			int tableOrderId = table != null ? Database.GetTableLastOrderId (table.Id) : 0;
			if (tableOrderId != 0) {
				tableOrder = Database.GetOrder (tableOrderId, false);
			}
			// The card's own order takes precedence over the table's open order. An order price of
			// 125.50 is sent as 12550 in both limit and spending, and an amount of 0 is sent when
			// neither order exists.
			return String.Format ("result=ok&event={0}&card={1}&fname={2}&lname={3}&discount={4}&saldo={5}&limit={6}&spending={7}&role={8}"
				, parameters ["event"]
				, card.UID
				, card.Customer?.Name?.RemoveDiacritics ( )
				, card.Customer?.Category?.RemoveDiacritics ( )
				, (int)(card.Customer?.Discount ?? 0)
				, (int)(card.Saldo * 100)
				, (int)(((order != null ? order.Price : tableOrder?.Price) ?? 0) * 100) // Cena v haléřích
				, (int)(((order != null ? order.Price : tableOrder?.Price) ?? 0) * 100) // Cena v haléřích
				, (int)card.Role
			);			
		}

		/// <summary>
		/// Approves or refuses a dose request. It checks card, position and remaining volume and
		/// returns the dose volume, the price in hundredths and a tracking string. Nothing is
		/// ordered here: the tracking string comes back in event 203, which books the item.
		/// </summary>
		private string ProcessCrsTerminalEvent201 (Dictionary <string, string> parameters) {
			// Validace povinných parametrů
			if (!parameters.ContainsKey ("card")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int position;
			if (!parameters.ContainsKey ("pos") || !Int32.TryParse (parameters ["pos"], out position)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int residue;
			if (!parameters.ContainsKey ("residue") || !Int32.TryParse (parameters ["residue"], out residue)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int choice;
			if (!parameters.ContainsKey ("choice") || !Int32.TryParse (parameters ["choice"], out choice)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			// Získání stanice
			CrsTerminal terminal = CrsTerminalRepository.Get (parameters ["sn"]);
			if (terminal == null) {
				throw new HttpException ("Invalid serial number", HttpStatusCode.BadRequest);
			}
			// Získání identifikační karty
			var card = CrsTerminalCardRepository.GetByUid (parameters ["card"]);
			if (card == null) {
				return String.Format ("result=error&event={0}", parameters ["event"]);
			}
			// Získání pozice
			var terminalPosition = CrsTerminalPositionRepository.Get (terminal.Sn, position);
			if (terminalPosition == null) {
				return String.Format ("result=error&event={0}", parameters ["event"]);
			}
			// A position still flagged as updated has not yet been picked up by an event 100, so
			// dispensing from it is refused.
			if (terminalPosition.Updated) {
				return String.Format ("result=error&event={0}", parameters ["event"]);
			}
			if (terminalPosition.Product == null) {
				return String.Format ("result=error&event={0}", parameters ["event"]);
			}
			// Kontrol dostatku zbývající vína
			int volume = terminal.GetVolumeByChoice (choice);
			// Refused when the residue is below the chosen dose or not above the small dose. With
			// VolumeS 50 and a 100 dose, residue 120 passes, while residue 100 and residue 50 are
			// both refused.
			if (residue < volume || residue <= terminal.VolumeS) {
				return String.Format ("result=error&event={0}&exception=Nedostatecne mnozstvi vina", parameters ["event"]);
			}

			// Chystanná položka a množství dle ceny
			var item = SimpleOrderItem.From (terminalPosition.Product);
			// Quantity is measured in bottles. A 150 dose of a product with UnitVolume 750 gives
			// 0.2, and at Price 300 the doseprice is 0.2 x 300 x 100 = 6000. The cast to int
			// truncates any fraction.
			item.Quantity = (decimal)volume / (decimal)terminalPosition.Product.UnitVolume;									// Množství v lahvích

			if (card.Customer != null) {
				TableRepository.GetFirstByName (card.Customer.Name);
			}

			// Tracking
			string tracking = String.Format ("{0}-{1}-{2}-{3}",
				Math.Round (DateTime.Now.Subtract (new DateTime (2019, 1, 1, 0, 0, 0)).TotalSeconds * 100),				// Čas v sekundách / 100 od 2019-01-01 00:00:00
				card.Id, // Identifikace karty
				item.ProductId, // Identifikace nápoje
				item.Quantity // Množství v lahvích
			);

			// The tracking string has the form "time-cardId-productId-quantity", for example
			// "...-12-34-0.2". Event 203 splits it on "-" and expects exactly four parts, with the
			// quantity written and parsed in the current culture.
			return String.Format ("result=ok&event={0}&dosevolume={1}&doseprice={2}&tracking={3}"
				, parameters ["event"]
				, volume
				, (int)(item.Quantity * item.Price * 100) // Cena v haléřích
				, tracking);
		}

		/// <summary>
		/// Requires numeric pos, residue and value and replies ok. The parsed values are not used
		/// further.
		/// </summary>
		private string ProcessCrsTerminalEvent202 (Dictionary <string, string> parameters) {
			int position;
			if (!parameters.ContainsKey ("pos") || !Int32.TryParse (parameters ["pos"], out position)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int residue;
			if (!parameters.ContainsKey ("residue") || !Int32.TryParse (parameters ["residue"], out residue)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int value;
			if (!parameters.ContainsKey ("value") || !Int32.TryParse (parameters ["value"], out value)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			return String.Format ("result=ok&event={0}", parameters ["event"]);
		}

		/// <summary>
		/// Books a confirmed dose. A tracking string already in the recent list gets "result=nok".
		/// A code other than 1 gets ok without ordering. Otherwise the card and product ids and the
		/// quantity are read from the tracking string, and one item is added to the card's order,
		/// the customer table's open order, or a new order.
		/// </summary>
		private string ProcessCrsTerminalEvent203 (Dictionary <string, string> parameters) {
			// Validace povinných parametrů
			if (!parameters.ContainsKey ("tracking")) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int code;
			if (!parameters.ContainsKey ("code") || !Int32.TryParse (parameters ["code"], out code)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}

			// Již zpracovaný tracking k odmítnutí
			string tracking = parameters ["tracking"];
			// Checked before the code, so a repeated tracking string is refused whatever code it
			// carries. Only trackings that reached the end of a successful booking are in the
			// list.
			if (HttpServer._lastTracking.Contains (tracking)) {
				return String.Format ("result=nok&event={0}", parameters ["event"]);
			}

			if (code != 1) {
				return String.Format ("result=ok&event={0}", parameters ["event"]);
			}

			// Zpracování informací z trackingu
			string [] trackingParts = tracking.Split (new [] { '-' });
			if (trackingParts.Length != 4) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int cardId;
			if (!Int32.TryParse (trackingParts [1], out cardId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			int productId;
			if (!Int32.TryParse (trackingParts [2], out productId)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			decimal quantity;
			if (!Decimal.TryParse (trackingParts [3], out quantity)) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}			

			// Získání identifikační karty
			var card = CrsTerminalCardRepository.Get (cardId);
			if (card == null) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			// Získání produktu
			var product = Database.GetSimpleProduct (productId);
			if (product == null) {
				throw new HttpException (HttpStatusCode.BadRequest);
			}
			// Příprava položky
			var item = SimpleOrderItem.From (product);
			item.Quantity = quantity;
			var items = new List <SimpleOrderItem> (1) { item };

			// Namapování identifikační karty zákazníka na stůl
			Table table = null;
			if (card.Customer != null) {
				table = TableRepository.GetFirstByName (card.Customer.Name);
			}
			// Zjištění posledního čísla objednávky stolu
			int tableOrderId = 0;
			// The table's order is looked up only when the card holds no order of its own, so an
			// order stored on the card always takes precedence.
			if (table != null && card.Order == null) {
				tableOrderId = Database.GetTableLastOrderId (table.Id);
			}

			// Objednání
			if (card.Order == null && tableOrderId == 0) {
				// Nová objednávka
				int orderId = Database.InsertOrder (items, table, false);
				if (table == null && orderId != 0) {
					// Uložení rozpracované objednávky na kartu
					CrsTerminalCardRepository.SetOrder (card.Id, orderId);
				}
			}
			else {
				// Dojztání objednávky ke stolu nebo na kartu
				Database.AppendOrder (card.Order != null ? card.Order.Id : tableOrderId, items, false);
			}

			// Uložení trackingu
			if (HttpServer._lastTracking.Count > 9) {
				// Trims the list to the nine newest entries before adding, so it never exceeds
				// ten. With ten entries, RemoveRange(0, 1) drops the oldest and the add restores
				// ten.
				HttpServer._lastTracking.RemoveRange (0, HttpServer._lastTracking.Count - 9);
			}
			// Recorded only after the order was written. If anything above throws, the same
			// tracking string can be submitted again.
			HttpServer._lastTracking.Add (tracking);

			return String.Format ("result=ok&event={0}", parameters ["event"]);
		}
	}
}
