/*
 * Reads and writes orders and receipts in MySQL for the Database class. Kitchen printing works as
 * a queue: GetOrderToPrintKitchen picks the oldest order that still has order_item_print rows for
 * this station and loads those queued items. SetOrderPrintedKitchen then deletes the matching
 * queue rows. GetOrders lists orders filtered by number and date range, and can also load their
 * items. InsertReceipt either writes the given items into an order and passes the reloaded order
 * to the InsertReceipt overload that takes an Order, or builds a receipt straight from the items:
 * discount, rounding, cash register rows, receipt lines and stock deduction. Each method that
 * queries the database opens its own connection and logs exceptions through Logger instead of
 * throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using IsolationLevel = System.Data.IsolationLevel;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /// <summary>
        /// Vrací účet k tisku na kuchyňské tiskárny.
        /// </summary>
        public static PartialOrder GetOrderToPrintKitchen()
        {
            // On any exception the error is logged and null is returned, the same value as when no
            // order is waiting. A caller cannot tell a database failure from an empty queue.
            try
            {
                PartialOrder order;
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    // The inner subquery picks one order id: the earliest order by order datetime
                    // that has a queue row for this station, is not canceled, and is either still
                    // open or was created less than a minute ago. Price is the sum of item price
                    // times quantity. Paid is the sum of receipt lines linked through the order's
                    // items. IFNULL turns both to 0 for an order with no items or no receipts. The
                    // table join is LEFT, so an order without a table still appears.
                    using (var command = new MySqlCommand(@"SELECT o.*, t.name AS table_name, t.hash AS table_hash, IFNULL((SELECT SUM(oi.price * oi.quantity) FROM `order_item` oi WHERE oi.order_id = o.id), 0) price, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM `order_item` oi LEFT JOIN `receipt_item` ri ON ri.order_item_id = oi.id WHERE oi.order_id = o.id), 0) paid FROM `order` o LEFT JOIN `table` t ON t.id = o.table_id WHERE o.id = (SELECT oi.order_id FROM order_item_print oip INNER JOIN order_item oi ON oi.id = oip.order_item_id INNER JOIN `order` o ON o.id = oi.order_id WHERE (o.closed = 0 OR o.datetime > NOW() - INTERVAL 1 MINUTE) AND o.canceled = 0 AND oip.station_id = @station_id ORDER BY o.datetime LIMIT 1)", connection))
                    {
                        command.Parameters.AddWithValue("@station_id", Program.Station.Id);
                        using (var reader = command.ExecuteReader())
                        {
                            // When no order qualifies, the method returns here, so the second
                            // query only runs after order has been assigned.
                            if (reader.Read())
                            {
                                // Paid compares the two sums. With price 120 and paid 120 it is
                                // true, and with paid 100 it is false. An order with no items has
                                // price 0 and paid 0, so it also counts as paid. VirtualTable is
                                // true only when the joined table row has a non-null hash. With no
                                // table the hash is NULL and it stays false.
                                order = new PartialOrder
                                {
                                    Id = reader.GetInt32("id"),
                                    Number = reader.GetString("number"),
                                    DateTime = reader.GetDateTime("datetime"),
                                    Printed = reader.GetBoolean("printed"),
                                    Canceled = reader.GetBoolean("canceled"),
                                    Price = reader.GetDecimal("price"),
                                    Paid = reader.GetDecimal("paid") >= reader.GetDecimal("price"),
                                    VirtualTable = !reader.IsDBNull(reader.GetOrdinal("table_hash"))
                                };
                                // These columns can be NULL, so each one is set only when present
                                // and otherwise keeps the PartialOrder default.
                                if (!reader.IsDBNull(reader.GetOrdinal("table_id"))) order.TableId = reader.GetInt32("table_id");
                                if (!reader.IsDBNull(reader.GetOrdinal("table_name"))) order.TableName = reader.GetString("table_name");
                                if (!reader.IsDBNull(reader.GetOrdinal("printer_id"))) order.PrinterId = reader.GetInt32("printer_id");
                            }
                            else return null;
                        }
                    }

                    // This runs on the same connection only after the first reader has been
                    // disposed, because MySql.Data allows one open reader per connection. Rows
                    // come from the print queue, so quantity is the queued quantity oip.quantity,
                    // not the item's total. They are sorted by queue time. Product and category
                    // columns carry the product prefix so that reader.GetProduct("product") can
                    // build the product. Bar codes are joined into one string with a pipe
                    // separator.
                    using (var command = new MySqlCommand("SELECT oi.id, oi.product_id, oi.name, oi.price, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM receipt_item ri WHERE ri.order_item_id = oi.id GROUP BY ri.order_item_id), 0) paid, oi.tax, oip.quantity, oi.unit, oi.note, p.number product_number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) product_bar_codes, p.name product_name, p.price product_price, p.tax product_tax, p.unit product_unit, p.color product_color, c.id product_category_id, c.name product_category_name, c.order product_category_order, c.tax product_category_tax FROM order_item_print oip INNER JOIN order_item oi ON oi.id = oip.order_item_id LEFT JOIN `product` p ON p.id = oi.product_id LEFT JOIN `category` c ON c.id = p.category_id WHERE oip.station_id = @station_id AND oi.order_id = @order_id ORDER BY oip.datetime", connection))
                    {
                        command.Parameters.AddWithValue("@order_id", order.Id);
                        command.Parameters.AddWithValue("@station_id", Program.Station.Id);
                        // Each queue row becomes its own OrderItem. An item queued twice for this
                        // station therefore appears twice, each time with its own queued quantity.
                        // Product is null when the item has no product_id.
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                order.Items.Add(new OrderItem
                                {
                                    Id = reader.GetInt32("id"),
                                    Order = order,
                                    Product = reader.IsDBNull(reader.GetOrdinal("product_id")) ? null : reader.GetProduct("product"),
                                    Name = reader.GetString("name"),
                                    Price = reader.GetDecimal("price"),
                                    Tax = reader.GetDecimal("tax"),
                                    Quantity = reader.GetDecimal("quantity"),
                                    Unit = reader.GetString("unit"),
                                    Note = reader.GetString("note"),
                                    PaidPrice = reader.GetDecimal("paid")
                                });
                    }
                }

                // The returned order holds only the items still queued for this station, not every
                // item of the order.
                return order;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return null;
        }

        /// <summary>
        /// Nastaví účet jako vytištěný.
        /// </summary>
        public static void SetOrderPrinted(Order order)
        {
            // Failures are logged and swallowed, so a caller has no way to learn whether the flag
            // was written.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("UPDATE `order` SET printed = 1 WHERE id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", order.Id);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Nastaví položky účtu jako vytištěné na kuchyňské tiskárně této stanice.
        /// </summary>
        public static void SetOrderPrintedKitchen(Order order)
        {
            try
            {
                // The delete below matches on item id, station and quantity. It relies on Items
                // holding the queued quantities that GetOrderToPrintKitchen loaded.
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    // All the deletes commit together. If one throws, Commit is never reached and
                    // the using block disposes the transaction, which rolls it back. The exception
                    // is then logged.
                    using (var transaction = connection.BeginTransaction())
                    {
                        // LIMIT 1 removes a single queue row per OrderItem. Two identical queue
                        // rows for one item, loaded as two entries, are therefore removed one
                        // each. A row queued after loading with a different quantity does not
                        // match and stays in the queue.
                        foreach (var orderItem in order.Items)
                            using (var command = new MySqlCommand("DELETE FROM order_item_print WHERE order_item_id = @order_item_id AND station_id = @station_id AND quantity = @quantity LIMIT 1", connection))
                            {
                                command.Parameters.AddWithValue("@order_item_id", orderItem.Id);
                                command.Parameters.AddWithValue("@station_id", Program.Station.Id);
                                command.Parameters.AddWithValue("@quantity", orderItem.Quantity);
                                command.ExecuteNonQuery();
                            }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Vrací seznam účtů. Pokud není zadáno datum od a do, tak vrací všechny účty.
        /// </summary>
        /// <param name="withItems">True pokud chce načíst položky účtu, jinak false.</param>
        /// <returns>Seznam účtů.</returns>
        public static List<Order> GetOrders(bool withItems = false)
        {
            // DateTime.MinValue and DateTime.MaxValue act as markers for no lower and no upper
            // bound. A null search means no number filter, so this overload returns every order.
            return GetOrders(null, DateTime.MinValue, DateTime.MaxValue, withItems);
        }

        /// <summary>
        /// Vrací seznam účtů. Pokud není zadáno datum od a do, tak vrací všechny účty.
        /// </summary>
        /// <param name="search">Hladané číslo účtu, velmi jednoduše nalezněte hledaný účet.</param>
        /// <param name="from">Datum od</param>
        /// <param name="to">Datum do</param>
        /// <param name="withItems">True pokud chce načíst položky účtu, jinak false.</param>
        /// <returns>Seznam účtů.</returns>
        public static List<Order> GetOrders(string search, DateTime from, DateTime to, bool withItems = false)
        {
            // The list is returned even after an exception. It may then be empty or hold only the
            // rows read before the failure.
            var orders = new List<Order>();
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // Načteme účty
                    string query = "SELECT *, IFNULL((SELECT SUM(oi.price * oi.quantity) FROM `order_item` oi WHERE oi.order_id = o.id), 0) price, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM `order_item` oi LEFT JOIN `receipt_item` ri ON ri.order_item_id = oi.id WHERE oi.order_id = o.id), 0) paid FROM `order` o WHERE 1=1";
                    // A null or empty search adds no condition.
                    if (search != null && search.Length > 0) query += " AND number LIKE @search";
                    // The from bound is inclusive and the to bound is exclusive. Passing midnight
                    // of one day and midnight of the next selects exactly that day.
                    if (from != DateTime.MinValue) query += " AND datetime >= @from";
                    if (to != DateTime.MaxValue) query += " AND datetime < @to";
                    query += " ORDER BY datetime";
                    using (var command = new MySqlCommand(query, connection))
                    {
                        // Each parameter is added under the same condition as its clause, so the
                        // parameters always match the placeholders in the query. The search text
                        // is wrapped in % signs for a substring match, so "15" matches a number
                        // such as "A150".
                        if (search != null && search.Length > 0) command.Parameters.AddWithValue("@search", "%" + search + "%");
                        if (from != DateTime.MinValue) command.Parameters.AddWithValue("@from", from);
                        if (to != DateTime.MaxValue) command.Parameters.AddWithValue("@to", to);
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                orders.Add(new Order
                                {
                                    Id = reader.GetInt32("id"),
                                    Number = reader.GetString("number"),
                                    DateTime = reader.GetDateTime("datetime"),
                                    Printed = reader.GetBoolean("printed"),
                                    Closed = reader.GetBoolean("closed"),
                                    Canceled = reader.GetBoolean("canceled"),
                                    Price = reader.GetDecimal("price"),
                                    Paid = reader.GetDecimal("paid") >= reader.GetDecimal("price")
                                });
                    }

                    // Items are loaded with one extra query per order, on the same connection
                    // after the order reader has closed. Here items carry only ProductId, set to 0
                    // when product_id is NULL. The kitchen query instead loads a full Product.
                    if (withItems)
                        foreach (var order in orders)
                            using (var command = new MySqlCommand("SELECT oi.*, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM `receipt_item` ri WHERE ri.order_item_id = oi.id GROUP BY ri.order_item_id), 0) paid FROM order_item oi WHERE oi.order_id = @order_id", connection))
                            {
                                command.Parameters.AddWithValue("@order_id", order.Id);
                                using (var reader = command.ExecuteReader())
                                    while (reader.Read())
                                        order.Items.Add(new OrderItem
                                        {
                                            Id = reader.GetInt32("id"),
                                            Order = order,
                                            ProductId = reader.IsDBNull(reader.GetOrdinal("product_id")) ? 0 : reader.GetInt32("product_id"),
                                            Name = reader.GetString("name"),
                                            Price = reader.GetDecimal("price"),
                                            Tax = reader.GetDecimal("tax"),
                                            Quantity = reader.GetDecimal("quantity"),
                                            Unit = reader.GetString("unit"),
                                            Note = reader.GetString("note"),
                                            PaidPrice = reader.GetDecimal("paid")
                                        });
                            }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return orders;
        }

        /// <summary>
        /// Vytvoří z položek účtenku. Pokud je zadán účet, položky se nejprve uloží do účtu.
        /// </summary>
        /// <param name="order">Účet nebo null pokud se účtenka vytváří bez účtu.</param>
        public static int InsertReceipt(List<SimpleOrderItem> items, PaymentMethod paymentMethod, decimal receivedAmount, Currency currency, Customer customer, Order order = null, bool read = false, int? printerId = null, string paymentData = null)
        {
            // A return value of 0 means no receipt was created, either because of an error or
            // because the receipt step failed.
            int receiptId = 0;
            // With an order, the items are first written into that order. The receipt itself is
            // then built by the Order overload from the reloaded order, and the code below this
            // branch is skipped.
            if (order != null)
            {
                // Uložíme položky do účtu
                try
                {
                    using (var connection = new MySqlConnection(connectionString))
                    {
                        connection.Open();
                        // The inserts, the delete and the item count update run in one
                        // transaction, so the order changes as a whole or not at all.
                        var transaction = connection.BeginTransaction();

                        var ids = new List<long>(items.Count);
                        // When an insert hits an existing unique key, ON DUPLICATE KEY UPDATE
                        // overwrites the quantity. LAST_INSERT_ID(id) then makes LastInsertedId
                        // report that existing row's id. So ids gets one id per item, whether the
                        // row was new or updated. category_id is copied from the product, and is
                        // NULL when there is no product.
                        foreach (var item in items)
                            using (var command = new MySqlCommand("INSERT INTO `order_item` (order_id, product_id, category_id, name, price, tax, quantity, unit) VALUES (@order_id, @product_id, (SELECT category_id FROM `product` WHERE id = @product_id), @name, @price, @tax, @quantity, @unit) ON DUPLICATE KEY UPDATE quantity = VALUES(quantity), id=LAST_INSERT_ID(id)", connection))
                            {
                                command.Parameters.AddWithValue("@order_id", order.Id);
                                // ProductId 0 means the item has no product and is stored as NULL.
                                if (item.ProductId != 0) command.Parameters.AddWithValue("@product_id", item.ProductId); else command.Parameters.AddWithValue("@product_id", null);
                                command.Parameters.AddWithValue("@name", item.Name);
                                command.Parameters.AddWithValue("@price", item.Price);
                                command.Parameters.AddWithValue("@tax", item.Tax);
                                command.Parameters.AddWithValue("@quantity", item.Quantity);
                                command.Parameters.AddWithValue("@unit", item.Unit);
                                command.ExecuteNonQuery();
                                ids.Add(command.LastInsertedId);
                            }

                        // Smažeme co se nemá uložit
                        using (var command = new MySqlCommand("DELETE FROM `order_item` WHERE order_id = @order_id AND id NOT IN(" + String.Join(",", Array.ConvertAll(ids.ToArray(), x => x.ToString())) + ")", connection))
                        {
                            command.Parameters.AddWithValue("@order_id", order.Id);
                            command.ExecuteNonQuery();
                        }

                        // Upravíme počet položek v účtu
                        using (var command = new MySqlCommand("UPDATE `order` SET items = @items WHERE id = @id", connection))
                        {
                            command.Parameters.AddWithValue("@id", order.Id);
                            command.Parameters.AddWithValue("@items", items.Count);
                            command.ExecuteNonQuery();
                        }

                        // This commit happens before the receipt is created, so the rewritten
                        // order stays saved even if creating the receipt fails.
                        transaction.Commit();
                    }

                    // Vytvoříme účtenku
                    receiptId = InsertReceipt(GetOrder(order.Id, false), paymentMethod, receivedAmount, currency, customer, read, printerId, paymentData);
                }
                catch (Exception exception)
                {
                    Logger.Log(exception);
                }
            }
            else
            {
                // Sleva zákazníka
                if (customer != null && customer.Discount != 0m)
                {
                    // In separated mode, one negative Sleva line is added per tax rate. For
                    // example, items at tax 21 of 2×50 and 1×100 total 200, so the line has price
                    // -20, tax 21 and quantity 1. The caller's items list itself gets these lines
                    // appended.
                    if (Program.Config.CustomerDiscountSeparated)
                    {
                        var discounts = new List<SimpleOrderItem>();
                        foreach (var tax in items.GroupBy(x => x.Tax))
                            discounts.Add(new SimpleOrderItem
                            {
                                Name = "Sleva",
                                Price = -items.Where(x => x.Tax == tax.Key).Sum(x => x.Quantity * x.Price) * (customer.Discount / 100m),
                                Tax = tax.Key,
                                Quantity = 1m,
                                Unit = ""
                            });
                        items.AddRange(discounts);
                    }
                    else
                        foreach (var item in items)
                            item.Price -= item.Price * (customer.Discount / 100m);
                }

                // The total is taken after the discount, so negative discount lines are included
                // in it.
                decimal totalPrice = items.Sum(x => x.Quantity * x.Price);
                decimal roundingPrice = 0;
                // Only Cash, Ticket and Combined payments are rounded to whole units, and any
                // other method keeps a rounding of 0. Math.Round uses banker's rounding. A total
                // of 123.40 gives -0.40, 124.50 rounds to 124 and gives -0.50, and 123.50 rounds
                // to 124 and gives +0.50.
                switch (paymentMethod)
                {
                    case PaymentMethod.Cash:
                    case PaymentMethod.Ticket:
                    case PaymentMethod.Combined:
                        roundingPrice = Math.Round(totalPrice) - totalPrice;
                        break;
                }

                // In the default currency, the received amount is replaced with the rounded total.
                // The cash register then records the amount due rather than what was handed over.
                if (currency == Currency.Default)
                {
                    receivedAmount = totalPrice + roundingPrice;
                }

                try
                {
                    using (var connection = new MySqlConnection(connectionString))
                    {
                        connection.Open();
                        // Everything that follows commits together at the end.
                        var transaction = connection.BeginTransaction();

                        // Nastavíme slevu na každou položku účtu
                        if (order != null && customer != null && customer.Discount != 0m && !Program.Config.CustomerDiscountSeparated)
                            foreach (var item in order.Items)
                                using (var command = new MySqlCommand("UPDATE `order_item` SET price = @price WHERE id = @id", connection))
                                {
                                    command.Parameters.AddWithValue("@id", item.Id);
                                    command.Parameters.AddWithValue("@price", item.Price);
                                    command.ExecuteNonQuery();
                                }

                        // Vytvoříme účtenku
                        using (var command = new MySqlCommand("INSERT INTO `receipt` (number, custom_number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, items, `read`, printer_id, customer_name, customer_address, customer_ic, customer_dic, payment_data) SELECT IFNULL((SELECT CONCAT(DATE_FORMAT(NOW(), '%Y%m%d'), LPAD((SUBSTR(number, -6) + 1), 6, '0')) FROM `receipt` WHERE DATE(datetime) = CURDATE() ORDER BY datetime DESC LIMIT 1), CONCAT(DATE_FORMAT(NOW(), '%Y%m%d'), '000001')), (SELECT IF(custom_number IS NULL, 1, custom_number + 1) FROM (SELECT MAX(custom_number) custom_number FROM `receipt` WHERE DATE(datetime) = CURDATE()) t), NOW(), @price, @rounding, @payment_method_id, @eet, '', '', @items, @read, @printer_id, @customer_name, @customer_address, @customer_ic, @customer_dic, @payment_data", connection))
                        {
                            // The SQL builds the receipt number from the current date digits plus
                            // a six-digit sequence. It takes the last six characters of today's
                            // most recent receipt by datetime, adds 1 and pads the result with
                            // zeros. If today's last receipt ends in 000041, the new one ends in
                            // 000042. The first receipt of a day ends in 000001. custom_number is
                            // today's maximum plus 1, or 1 when there is none yet.
                            command.Parameters.AddWithValue("@payment_method_id", (int)paymentMethod);
                            // The stored price already includes the rounding, and the rounding is
                            // also stored on its own.
                            command.Parameters.AddWithValue("@price", totalPrice + roundingPrice);
                            command.Parameters.AddWithValue("@rounding", roundingPrice);
                            command.Parameters.AddWithValue("@eet", false);
                            command.Parameters.AddWithValue("@items", items.Count);
                            command.Parameters.AddWithValue("@read", read);
                            // A missing printerId is stored as NULL.
                            if (!printerId.HasValue) command.Parameters.AddWithValue("@printer_id", null);
                            else command.Parameters.AddWithValue("@printer_id", printerId);
                            // Without a customer, all four customer fields are stored as empty
                            // strings.
                            command.Parameters.AddWithValue("@customer_name", customer != null ? customer.Name : "");
                            command.Parameters.AddWithValue("@customer_address", customer != null ? customer.Address : "");
                            command.Parameters.AddWithValue("@customer_ic", customer != null ? customer.IC : "");
                            command.Parameters.AddWithValue("@customer_dic", customer != null ? customer.DIC : "");
                            command.Parameters.AddWithValue("@payment_data", paymentData);
                            command.ExecuteNonQuery();
                            receiptId = (int)command.LastInsertedId;
                        }

                        // Pokladna
                        using (var cmd = new MySqlCommand("INSERT INTO `cash_register` (datetime, amount, currency_id, currency_rate, payment_method_id, comment, receipt_id) SELECT datetime, @amount, @currency_id, @currency_rate, payment_method_id, '', id FROM receipt WHERE id = @receipt_id", connection))
                        {
                            // The row copies datetime and payment method from the receipt just
                            // inserted, so the two always agree. The amount is stored in the
                            // payment currency together with its code and rate.
                            cmd.Parameters.AddWithValue("@amount", receivedAmount);
                            cmd.Parameters.AddWithValue("@currency_id", (int)currency.Code);
                            cmd.Parameters.AddWithValue("@currency_rate", currency.Rate);
                            cmd.Parameters.AddWithValue("@receipt_id", receiptId);
                            cmd.ExecuteNonQuery();
                        }
                        // When a foreign-currency payment, converted at its rate, exceeds the
                        // amount due, a second row records the change as a negative amount. For
                        // example, 500 due paid with 25 at rate 24 gives 600, so this row holds
                        // -100 at currency id 1 and rate 1.
                        if (currency != Currency.Default && totalPrice + roundingPrice < receivedAmount * currency.Rate)
                        {
                            using (var cmd = new MySqlCommand("INSERT INTO `cash_register` (datetime, amount, currency_id, currency_rate, payment_method_id, comment, receipt_id) SELECT datetime, @amount, @currency_id, @currency_rate, payment_method_id, '', id FROM receipt WHERE id = @receipt_id", connection))
                            {
                                // The change is rounded to whole units with Math.Round.
                                cmd.Parameters.AddWithValue("@amount", Math.Round(totalPrice + roundingPrice - receivedAmount * currency.Rate));
                                cmd.Parameters.AddWithValue("@currency_id", 1);
                                cmd.Parameters.AddWithValue("@currency_rate", 1m);
                                cmd.Parameters.AddWithValue("@receipt_id", receiptId);
                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Uložíme položky účtenky
                        foreach (var item in items)
                            using (var command = new MySqlCommand("INSERT INTO `receipt_item` (receipt_id, product_id, category_id, name, price, tax, quantity, unit) VALUES (@receipt_id, @product_id, (SELECT category_id FROM `product` WHERE id = @product_id), @name, @price, @tax, @quantity, @unit)", connection))
                            {
                                // The receipt lines use the same items as the order lines, with
                                // prices already discounted and any discount lines included.
                                // Category is taken from the product, and is NULL without one.
                                command.Parameters.AddWithValue("@receipt_id", receiptId);
                                if (item.ProductId != 0) command.Parameters.AddWithValue("@product_id", item.ProductId); else command.Parameters.AddWithValue("@product_id", null);
                                command.Parameters.AddWithValue("@name", item.Name);
                                command.Parameters.AddWithValue("@price", item.Price);
                                command.Parameters.AddWithValue("@tax", item.Tax);
                                command.Parameters.AddWithValue("@quantity", item.Quantity);
                                command.Parameters.AddWithValue("@unit", item.Unit);
                                command.ExecuteNonQuery();
                            }

                        // Skladové hospodářství

                        // Upravíme stav skladových zásob.
                        using (var command = new MySqlCommand("UPDATE `stock_item` si, `receipt_item` ri, `product_recipe` pr SET si.quantity = si.quantity - (SELECT IFNULL(SUM(_ri.quantity * _pr.quantity), 0) FROM `receipt_item` _ri JOIN `product_recipe` _pr ON _pr.product_id = _ri.product_id WHERE _ri.receipt_id = ri.receipt_id AND _pr.stock_item_id = si.id) WHERE ri.receipt_id = @receipt_id AND pr.product_id = ri.product_id AND si.id = pr.stock_item_id", connection))
                        {
                            // For every stock item used by the recipe of a product on this
                            // receipt, the subquery totals receipt quantity times recipe quantity
                            // over all of the receipt's lines. Two coffees using 7 units of beans
                            // each plus one latte using 7 units lower the beans by 21. Products
                            // without a recipe touch no stock.
                            command.Parameters.AddWithValue("@receipt_id", receiptId);
                            command.ExecuteNonQuery();
                        }

                        // Uložíme pohyby skladových zásob.
                        using (var command = new MySqlCommand("INSERT INTO `stock_movement` (stock_item_id, receipt_id, datetime, amount) SELECT pr.stock_item_id, ri.receipt_id, NOW(), -ri.quantity * pr.quantity FROM `receipt_item` ri JOIN `product_recipe` pr ON pr.product_id = ri.product_id WHERE ri.receipt_id = @receipt_id", connection))
                        {
                            // One movement row is written per pairing of a receipt line with a
                            // recipe ingredient, and its amount is negative. The two coffees above
                            // give a row of -14 and the latte a row of -7. This differs from the
                            // stock update, which applies one total.
                            command.Parameters.AddWithValue("@receipt_id", receiptId);
                            command.ExecuteNonQuery();
                        }

                        // The receipt, cash register rows, receipt lines and stock changes only
                        // become permanent at this commit.
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    // The id may already have been assigned before the failure. It is reset so
                    // that a caller never receives the id of a receipt whose steps did not all
                    // commit.
                    receiptId = 0;
                    Logger.Log(exception);
                }
            }

            // This returns the new receipt id, the id from the Order overload in the order path,
            // or 0 on failure.
            return receiptId;
        }
    }
}
