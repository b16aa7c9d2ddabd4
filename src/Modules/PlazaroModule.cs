/*
 * Mirrors reservations and open retail sale accounts from a remote HTTP API into local tables and
 * orders, using a self-rearming one-shot timer. The first tick runs after 100 ms and each later
 * tick 5 s after the previous one finishes. A tick fetches both lists, turns them into external
 * tables and asks for a table reload when the set changed. On every other successful tick it also
 * syncs items. For a synced table the local order follows the remote items; for an unsynced table
 * the local differences are posted to the remote side. Every call goes through CreateRequest with
 * the API key header. A 403 triggers one enable-and-retry, and other failures are logged and yield
 * null or false.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Modules.Plazaro;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace SyroFen.CytaVik.Modules
{
    class PlazaroModule : Module
    {
        /// <summary>
        /// Remote item lists per table from the last order-sync pass, used to skip tables whose
        /// items did not change. The whole dictionary is replaced each pass. A table skipped with
        /// continue is missing from it next time, so it then counts as changed.
        /// </summary>
        private Dictionary<Table, List<SimpleOrderItem>> _prevOrdersItems;
        /// <summary>
        /// External tables from the last successful poll. It is null until then, so the first poll
        /// always requests a table reload.
        /// </summary>
        private List<Table> _prevTables;
        private const string ApiKeyHeaderName = "X-Api-Key";
        /// <summary>
        /// Read once when the class is first used; request paths start with '/' and are appended
        /// directly to this base.
        /// </summary>
        internal static string ApiUrl = System.Configuration.ConfigurationManager.AppSettings["plazaroApiUrl"] ?? "https://www.plazaro.com/api/v1";
        /// <summary>
        /// Flipped after each tick in which both lists were fetched, so item sync runs on the first
        /// such tick and on every second one after it.
        /// </summary>
        private bool _syncOrders = true;
        /// <summary>
        /// Null while stopped; Start checks it so that calling Start twice does not attach a second
        /// handler.
        /// </summary>
        private Timer _timer;

        public override string Code { get => "plazaro"; }

        /// <summary>
        /// Read from module config on every CreateRequest, so a new key takes effect on the next
        /// request.
        /// </summary>
        public string ApiKey { get => GetConfig("apiKey"); set => UpdateConfig("apiKey", value); }

        /// <summary>
        /// Unit given to every item built from remote data, because the remote item types carry no
        /// unit.
        /// </summary>
        public static string DefaultUnit = "ks";

        /// <summary>
        /// AutoReset is false, so the timer fires once and the handler re-arms it at its end. Ticks
        /// therefore never overlap, and the 5 s gap is measured from the end of one tick to the
        /// start of the next. Always returns true.
        /// </summary>
        public override bool Start()
        {
            if (_timer == null)
            {
                _timer = new Timer(100) { AutoReset = false };
                _timer.Elapsed += delegate
                {
                    // A null list means the request failed. The whole sync is then skipped and the
                    // timer only rescheduled.
                    var reservations = GetReservations();
                    if (reservations != null)
                    {
                        var retailSaleAccounts = GetRetailSaleAccounts();
                        if (retailSaleAccounts != null)
                        {
                            // Synchronize external tables
                            var externalTables = new List<Table>();
                            // Reservations and retail sale accounts share one table list. Tag
                            // keeps the source record so the later steps know which endpoints to
                            // use.
                            foreach (var reservation in reservations)
                            {
                                externalTables.Add(new Table() { Id = reservation.Id, Name = $"{reservation.RoomName} ({reservation.RoomTypeName})", Tag = reservation });
                            }
                            foreach (var retailSaleAccount in retailSaleAccounts)
                            {
                                externalTables.Add(new Table() { Id = retailSaleAccount.Id, Name = retailSaleAccount.Name, Tag = retailSaleAccount });
                            }
                            TableRepository.SynchronizeExternal(externalTables);

                            // A reload is requested only on the first poll or when the list
                            // differs from the previous one, which avoids refreshing the UI every
                            // 5 s.
                            if (_prevTables == null || !ListExtensions.Equals(externalTables, _prevTables))
                            {
                                RequestReloadTables();
                            }

                            _prevTables = externalTables;

                            // Synchronize orders
                            if (_syncOrders)
                            {
                                // Ids of local orders created, updated or cancelled in this pass;
                                // they are reloaded in one call at the end.
                                var changedOrders = new List<int>();
                                var ordersItems = new Dictionary<Table, List<SimpleOrderItem>>();
                                foreach (var externalTable in externalTables)
                                {
                                    List<SimpleOrderItem> orderItems = null;

                                    // Remote items are converted into SimpleOrderItem so they can
                                    // be compared with local order items and saved.
                                    if (externalTable.Tag is Reservation)
                                    {
                                        var reservationItems = GetReservationItems(((Reservation)externalTable.Tag).Id);
                                        // A failed fetch skips the table for this pass. Because it
                                        // is then absent from ordersItems, the next pass treats
                                        // its items as new.
                                        if (reservationItems == null) continue;

                                        orderItems = new List<SimpleOrderItem>();
                                        foreach (var reservationItem in reservationItems)
                                        {
                                            orderItems.Add(new SimpleOrderItem()
                                            {
                                                Name = reservationItem.Name,
                                                Price = reservationItem.Price,
                                                Quantity = reservationItem.Amount,
                                                Tax = reservationItem.VatRate,
                                                Unit = DefaultUnit
                                            });
                                        }
                                    }
                                    else if (externalTable.Tag is RetailSaleAccount)
                                    {
                                        var retailSaleAccountItems = GetRetailSaleAccountItems(((RetailSaleAccount)externalTable.Tag).Id);
                                        if (retailSaleAccountItems == null) continue;

                                        orderItems = new List<SimpleOrderItem>();
                                        foreach (var retailSaleAccountItem in retailSaleAccountItems)
                                        {
                                            orderItems.Add(new SimpleOrderItem()
                                            {
                                                Name = retailSaleAccountItem.Name,
                                                Price = retailSaleAccountItem.Price,
                                                Quantity = retailSaleAccountItem.Amount,
                                                Tax = retailSaleAccountItem.VatRate,
                                                Unit = DefaultUnit
                                            });
                                        }
                                    }

                                    // Id of the table's latest local order; 0 means the table has
                                    // none.
                                    var orderId = Database.GetTableLastOrderId(externalTable.Id);
                                    // A synced table takes the remote items as the truth and the
                                    // local order is made to match them. An unsynced table has
                                    // local edits that must be posted to the remote side first.
                                    if (externalTable.IsSynced)
                                    {
                                        if (orderId == 0)
                                        {
                                            // No local order yet: one is created only if the
                                            // remote side has items, and the table stays marked
                                            // synced.
                                            if (orderItems.Count > 0)
                                            {
                                                orderId = Database.InsertOrder(orderItems, externalTable, false);
                                                TableRepository.UpdateSynced(externalTable.Id);
                                                changedOrders.Add(orderId);
                                            }
                                        }
                                        else
                                        {
                                            var prevOrderItems = _prevOrdersItems != null && _prevOrdersItems.ContainsKey(externalTable) ? _prevOrdersItems[externalTable] : null;

                                            // Only touches the local order when the remote items
                                            // differ from the previous pass or the table was not
                                            // seen then.
                                            if (prevOrderItems == null || !ListExtensions.Equals(orderItems, prevOrderItems))
                                            {
                                                if (orderItems.Count > 0)
                                                {
                                                    var order = Database.GetOrder(orderId, false);
                                                    // The order id exists but the order can't be loaded,
                                                    // so this table is skipped and not recorded for the
                                                    // next comparison.
                                                    if (order == null) continue;

                                                    // The order counts as changed only if UpdateOrder
                                                    // succeeds and also reports a real change, so an
                                                    // identical update causes no reload.
                                                    if (OrderRepository.UpdateOrder(orderId, orderItems, false, false, out bool changed) && changed)
                                                    {
                                                        changedOrders.Add(orderId);
                                                    }
                                                }
                                                else if (Database.CancelOrder(orderId, false))
                                                {
                                                    // The cancellation comes from the service's side, so the table stays synced.
                                                    TableRepository.UpdateSynced(externalTable.Id);
                                                    changedOrders.Add(orderId);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Items to post to the remote side so that it matches the
                                        // local order.
                                        List<SimpleOrderItem> diff;

                                        if (orderId != 0)
                                        {
                                            var order = Database.GetOrder(orderId, false);
                                            if (order == null) continue;

                                            // Diff runs on a copy of the local list, so
                                            // order.Items itself keeps its entries.
                                            diff = new List<SimpleOrderItem>(order.Items);
                                            diff.Diff(orderItems);
                                        }
                                        else
                                        {
                                            diff = orderItems;
                                            diff.ForEach(i => i.Quantity = -i.Quantity);
                                        }

                                        // Nothing to post means the table stays unsynced and is
                                        // checked again on the next sync pass.
                                        if (diff.Count > 0)
                                        {
                                            if (externalTable.Tag is Reservation reservation)
                                            {
                                                // The table is marked synced only when the post
                                                // returns a non-null list, that is, when the request
                                                // succeeded.
                                                if (CreateReservationItems(reservation.Id, diff) != null)
                                                {
                                                    TableRepository.UpdateSynced(externalTable.Id);
                                                }
                                            }
                                            else if (externalTable.Tag is RetailSaleAccount retailSaleAccount)
                                            {
                                                if (CreateRetailSaleAccountItems(retailSaleAccount.Id, diff) != null)
                                                {
                                                    TableRepository.UpdateSynced(externalTable.Id);
                                                }
                                            }
                                        }
                                    }

                                    // Records this pass's remote items for both branches, so the
                                    // next pass can detect changes.
                                    ordersItems[externalTable] = orderItems;
                                }

                                _prevOrdersItems = ordersItems;

                                if (changedOrders.Count > 0)
                                {
                                    // Orders are reloaded once per pass with all changed ids, not
                                    // once per order.
                                    RequestReloadOrders(changedOrders.ToArray());
                                }
                            }

                            _syncOrders = !_syncOrders;
                        }
                    }

                    // The first tick used 100 ms for a quick start; later ticks wait 5 s,
                    // including after failed fetches.
                    _timer.Interval = 5000;
                    _timer.Start();
                };
                _timer.Start();
            }
	
            return true;
        }

        /// <summary>
        /// Disposing and nulling the timer lets a later Start build a fresh one. Always returns
        /// true.
        /// </summary>
        public override bool Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }

            return true;
        }

        #region API Methods

        /// <summary>
        /// Tests a key other than the stored one. CreateRequest has already added the stored key,
        /// and Set replaces that header value.
        /// </summary>
        public bool ValidateApiKey(string apiKey)
        {
            try
            {
                var request = CreateRequest("/cytavik/test");
                request.Headers.Set(ApiKeyHeaderName, apiKey);

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // Both 200 and 204 count as valid. A 4xx or 5xx makes GetResponse throw, so it
                    // ends in the catch below and returns false.
                    return response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.NoContent;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// POSTs with no body, since data is null and CreateRequest then writes nothing. Only 201
        /// Created counts as success, so any other 2xx returns false.
        /// </summary>
        public bool EnablePlazaroModule()
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest("/cytavik/settings/enable", "POST").GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.Created;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// The API methods below share one pattern. A 403 makes the method call EnablePlazaroModule
        /// and, if that returns true, call itself once with enableModule false, so there is at most
        /// one retry. Any other failure is logged and returns null.
        /// </summary>
        public Property GetProperty(bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest("/cytavik/settings/general").GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var jsonObj = JObject.Parse(reader.ReadToEnd());
                    // If "general" is missing, the indexer returns null and ToObject throws, which
                    // ends in the general catch and returns null. The snake_case serializer maps
                    // company_is_vat_payer onto CompanyIsVatPayer.
                    return jsonObj["general"].ToObject<Property>(serializer);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return GetProperty(false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns the "subdomain" value of the settings response, with the same one-time 403
        /// enable-and-retry as GetProperty.
        /// </summary>
        public string GetSubdomain(bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest("/cytavik/settings/subdomain").GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var jsonObj = JObject.Parse(reader.ReadToEnd());
                    // For a JSON string value, ToString yields the bare text without quotes.
                    return jsonObj["subdomain"].ToString();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return GetSubdomain(false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// One snake_case resolver feeds both the serializer used by ToObject and the settings used
        /// by JsonConvert, so RoomTypeName maps to room_type_name on every path. Static
        /// initializers run in text order, so this field must stay above the two that read it.
        /// Moved below them, they would capture null.
        /// </summary>
        private static DefaultContractResolver contractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() };
        private static JsonSerializer serializer = new JsonSerializer { ContractResolver = contractResolver };
        private static JsonSerializerSettings serializerSettings = new JsonSerializerSettings { ContractResolver = contractResolver };

        /// <summary>
        /// Fetches the open retail sale accounts. An empty body gives an empty list, while a
        /// failure gives null, and Start relies on that difference to decide whether to skip the
        /// tick.
        /// </summary>
        public List<RetailSaleAccount> GetRetailSaleAccounts(bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest("/cytavik/retail-sale-accounts/open").GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var str = reader.ReadToEnd();
                    return str.Length > 0 ? JsonConvert.DeserializeObject<List<RetailSaleAccount>>(str, serializerSettings) : new List<RetailSaleAccount>();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return GetRetailSaleAccounts(false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Fetches one account's items by its remote id. The empty-body and failure results match
        /// GetRetailSaleAccounts.
        /// </summary>
        public List<RetailSaleAccountItem> GetRetailSaleAccountItems(int id, bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest($"/cytavik/retail-sale-accounts/{id}/items").GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var str = reader.ReadToEnd();
                    return str.Length > 0 ? JsonConvert.DeserializeObject<List<RetailSaleAccountItem>>(str, serializerSettings) : new List<RetailSaleAccountItem>();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return GetRetailSaleAccountItems(id, false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Fetches reservations; an empty body gives an empty list and a failure gives null.
        /// </summary>
        public List<Reservation> GetReservations(bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest("/cytavik/reservations").GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var str = reader.ReadToEnd();
                    return str.Length > 0 ? JsonConvert.DeserializeObject<List<Reservation>>(str, serializerSettings) : new List<Reservation>();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return GetReservations(false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Fetches one reservation's items. Start treats null as "skip this table" and an empty
        /// list as "the remote side has no items".
        /// </summary>
        public List<ReservationItem> GetReservationItems(int id, bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest($"/cytavik/reservations/{id}/items").GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var str = reader.ReadToEnd();
                    return str.Length > 0 ? JsonConvert.DeserializeObject<List<ReservationItem>>(str, serializerSettings) : new List<ReservationItem>();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return GetReservationItems(id, false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Posts a form-encoded name escaped with EscapeDataString, so "Bar &amp; Grill" is sent as
        /// name=Bar%20%26%20Grill, and returns the created account.
        /// </summary>
        public RetailSaleAccount CreateRetailSaleAccount(string name, bool enableModule = true)
        {
            try
            {
                using (var response = (HttpWebResponse)CreateRequest("/cytavik/retail-sale-accounts", "POST", "name=" + Uri.EscapeDataString(name)).GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    return JsonConvert.DeserializeObject<RetailSaleAccount>(reader.ReadToEnd(), serializerSettings);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return CreateRetailSaleAccount(name, false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Converts each local item with type "other" and posts the list as a snake_case JSON
        /// array. The returned list, or an empty one for an empty body, marks success. Errors while
        /// building the payload are also caught and give null.
        /// </summary>
        public List<RetailSaleAccountItem> CreateRetailSaleAccountItems(int id, List<SimpleOrderItem> items, bool enableModule = true)
        {
            try
            {
                var data = new List<RetailSaleAccountItem>();
                foreach (var item in items)
                {
                    data.Add(RetailSaleAccountItem.From(item));
                }

                // The JSON content type must be passed here, because CreateRequest defaults to
                // form encoding.
                using (var response = (HttpWebResponse)CreateRequest($"/cytavik/retail-sale-accounts/{id}/items", "POST", JsonConvert.SerializeObject(data, serializerSettings), ContentType.Json).GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var str = reader.ReadToEnd();
                    return str.Length > 0 ? JsonConvert.DeserializeObject<List<RetailSaleAccountItem>>(str, serializerSettings) : new List<RetailSaleAccountItem>();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return CreateRetailSaleAccountItems(id, items, false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Posts local items to a reservation as a snake_case JSON array. Start uses a non-null
        /// result as the signal that marks the table synced.
        /// </summary>
        public List<ReservationItem> CreateReservationItems(int id, List<SimpleOrderItem> items, bool enableModule = true)
        {
            try
            {
                var data = new List<ReservationItem>();
                foreach (var item in items)
                {
                    data.Add(ReservationItem.From(item));
                }

                using (var response = (HttpWebResponse)CreateRequest($"/cytavik/reservations/{id}/items", "POST", JsonConvert.SerializeObject(data, serializerSettings), ContentType.Json).GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    var str = reader.ReadToEnd();
                    return str.Length > 0 ? JsonConvert.DeserializeObject<List<ReservationItem>>(str, serializerSettings) : new List<ReservationItem>();
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;

                if (response != null && response.StatusCode == HttpStatusCode.Forbidden && enableModule && EnablePlazaroModule())
                {
                    return CreateReservationItems(id, items, false);
                }

                Logger.Log(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Builds a request with the Accept, API key and user agent headers and a 5000 ms timeout
        /// for obtaining the request stream and the response. For a POST with data, the body is
        /// written before the request is returned, so the caller only has to call GetResponse. A
        /// GET ignores data.
        /// </summary>
        protected HttpWebRequest CreateRequest(string url, string method = "GET", string data = null, string contentType = ContentType.Query)
        {
            var request = (HttpWebRequest)WebRequest.Create(ApiUrl + url);

            request.Accept = "application/json";
            request.Headers.Add(ApiKeyHeaderName, ApiKey);
            request.Method = method;
            request.Timeout = 5000;
            request.UserAgent = "CytaVik " + Application.ProductVersion;

            // A POST with null data, as in EnablePlazaroModule, is sent without a body or content
            // type.
            if (method == "POST" && data != null)
            {
                var bytes = Encoding.UTF8.GetBytes(data);
                request.ContentType = contentType;
                // The length is the UTF-8 byte count, not the character count: "ä" is 1 character
                // but 2 bytes. It has to be set before the request stream is opened.
                request.ContentLength = bytes.Length;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            return request;
        }
    }
}
