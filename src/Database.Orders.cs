/*
 * Reads and writes orders, order items, cancellations and the stock tied to them in a MySQL
 * database; each method that touches the database opens its own connection from the shared
 * connectionString. The InsertOrder overloads all lead to one method. That method finds or creates
 * the table, inserts the order with a per-day number and inserts the items. It then queues print
 * rows for every station and debits stock through product recipes, all inside one transaction.
 * AppendOrder adds or removes quantities on an existing order. MoveOrder combines GetOrder,
 * CancelOrder and AppendOrder or InsertOrder to carry unpaid quantities to another table. Failures
 * are logged and turned into an empty list, 0, false or null.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /// <summary>
        /// Returns cancellation rows, optionally aggregated per product. Passing only one bound
        /// leaves the other side open. Passing neither limits the result to the last 7 days by the
        /// database clock. In grouped mode, price and quantities are summed, and datetime and
        /// datetime_end hold the earliest and latest cancellation of each group.
        /// </summary>
        public static List<Cancellation> GetCancellations(DateTime? from = null, DateTime? to = null, bool groupByProducts = false)
        {
            // Rows added before an exception stay in the list, so a failure part-way through the
            // read can return a partial result.
            var cancellations = new List<Cancellation>();

            try
            {
                // The query is assembled only from fixed fragments; caller values go in through
                // parameters, so the text varies only with which arguments are set.
                var sql = "SELECT";
                
                if (groupByProducts)
                {
                    // The aggregates are aliased to the plain column names so the same reader code
                    // below can read both grouped and ungrouped rows.
                    sql += " MIN(c.datetime) datetime, MAX(c.datetime) datetime_end, c.name, SUM(c.price) price, SUM(c.quantity) quantity, SUM(c.remaining_quantity) remaining_quantity, c.unit, u.username";
                }
                else
                {
                    sql += " c.*, u.username";
                }

                // The always-true condition lets each filter added below begin with AND, whichever
                // of them are present.
                sql += " FROM cancellation c LEFT JOIN user u ON u.id = c.user_id WHERE 1 = 1";

                if (!from.HasValue && !to.HasValue)
                {
                    sql += " AND datetime > NOW() - INTERVAL 7 DAY";
                }
                else
                {
                    // The lower bound is inclusive and the upper exclusive, so from midnight of
                    // one day to midnight of the next covers exactly that day with no overlap
                    // between consecutive calls.
                    if (from.HasValue)
                    {
                        sql += " AND datetime >= @from";
                    }

                    if (to.HasValue)
                    {
                        sql += " AND datetime < @to";
                    }
                }

                if (groupByProducts)
                {
                    // Grouping comes after WHERE, so the date filter is applied to individual
                    // cancellations before they are summed.
                    sql += " GROUP BY product_id, name, unit";
                }

                sql += " ORDER BY datetime";

                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand(sql, connection))
                {
                    // Parameters are bound under the same conditions that added their
                    // placeholders; in the default seven-day case none are bound.
                    if (from.HasValue)
                    {
                        command.Parameters.AddWithValue("@from", from);
                    }

                    if (to.HasValue)
                    {
                        command.Parameters.AddWithValue("@to", to);
                    }

                    connection.Open();

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // DateTimeRange is filled only in grouped mode. Username is null when
                            // the LEFT JOIN finds no user for the row.
                            cancellations.Add(new Cancellation()
                            {
                                DateTime = reader.GetDateTime("datetime"),
                                DateTimeRange = groupByProducts
                                    ? new DateTimeRange(reader.GetDateTime("datetime"), reader.GetDateTime("datetime_end"))
                                    : null,
                                Username = reader.IsDBNull(reader.GetOrdinal("username")) ? null : reader.GetString("username"),
                                Name = reader.GetString("name"),
                                Price = reader.GetDecimal("price"),
                                Quantity = reader.GetDecimal("quantity"),
                                RemainingQuantity = reader.GetDecimal("remaining_quantity"),
                                Unit = reader.GetString("unit")
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is swallowed, so callers cannot tell a failed query from an empty
                // period.
                Logger.Log(e);
            }

            return cancellations;
        }

        /// <summary>
        /// Inserts an order for a Table object with no printer assigned.
        /// </summary>
        public static int InsertOrder(List<SimpleOrderItem> items, Table table, bool print = true)
        {
            return InsertOrder(items, null, table, print);
        }

        /// <summary>
        /// Wraps the id in a Table with only Id set; its Tag stays null, so the main overload skips
        /// the hash lookup and uses the id directly.
        /// </summary>
        public static int InsertOrder(List<SimpleOrderItem> items, int? tableId, bool print = true)
        {
            return InsertOrder(items, null, tableId == null ? null : new Table { Id = (int)tableId }, print);
        }

        /// <summary>
        /// Same as the table-id overload but also records the printer id.
        /// </summary>
        public static int InsertOrder(List<SimpleOrderItem> items, int? printerId, int? tableId, bool print = true)
        {
            return InsertOrder(items, printerId, tableId == null ? null : new Table {Id = (int) tableId}, print);
        }

        /// <summary>
        /// Creates an order and its items in one transaction and returns the new order id, or 0 on
        /// any failure. If print is set, each item is also queued for every station. Each item's
        /// product recipe is debited from stock and logged as a stock movement.
        /// </summary>
        public static int InsertOrder(List<SimpleOrderItem> items, int? printerId = null, Table table = null, bool print = true)
        {
            var orderId = 0;

            // Converts net prices to gross in place on the caller's items; a Price of 10 with Tax
            // 20 is stored as 12. Because the objects are modified, passing the same list in twice
            // adds VAT twice.
            if (Program.Config.PricesWithoutVat)
            {
                foreach (var item in items)
                {
                    item.Price *= 1 + item.Tax / 100;
                }
            }

            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    // Everything below is committed only at the end. If any step throws first, the
                    // connection is disposed with the transaction still open, and the server
                    // discards the uncommitted changes.
                    var transaction = connection.BeginTransaction();

                    // A table carrying a Tag is identified by the hash code of that Tag stored in
                    // the hash column. An existing row is reused, or a new one is created, and
                    // either way the row's id is written back into the caller's Table.
                    if (table != null && table.Tag != null)
                    {
                        var tableFound = false;

                        using (var command = new MySqlCommand("SELECT id FROM `table` WHERE `hash` = @hash", connection))
                        {
                            command.Parameters.AddWithValue("@hash", table.Tag.GetHashCode());

                            using (var reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    tableFound = true;
                                    table.Id = reader.GetInt32(0);
                                }
                            }
                        }

                        if (!tableFound)
                        {
                            using (var command = new MySqlCommand("INSERT INTO `table` (`name`, `hash`) VALUES (@name, @hash)", connection))
                            {
                                command.Parameters.AddWithValue("@name", table.Name);
                                command.Parameters.AddWithValue("@hash", table.Tag.GetHashCode());
                                command.ExecuteNonQuery();
                                // LastInsertedId is a long; the cast assumes ids fit in an int.
                                table.Id = (int) command.LastInsertedId;
                            }
                        }
                    }

                    // Whether the table was found, created or given by id, it is marked for
                    // syncing by clearing synced and stamping last_update.
                    if (table != null)
                    {
                        using (var command = new MySqlCommand("UPDATE `table` SET synced = NULL, last_update = NOW() WHERE id = @id", connection))
                        {
                            command.Parameters.AddWithValue("@id", table.Id);
                            command.ExecuteNonQuery();
                        }
                    }

                    // The order number is the latest number among today's orders plus one. IFNULL
                    // makes the first order of a day number 1; if today's latest is 41, the new
                    // order gets 42. The items column stores the count of list entries. The
                    // printed column stores the opposite of print, so an order that should print
                    // starts unprinted and is picked up by GetOrderToPrint.
                    using (var command = new MySqlCommand("INSERT INTO `order` (table_id, number, datetime, items, printer_id, printed) SELECT @table_id, IFNULL((SELECT number FROM `order` WHERE DATE(datetime) = CURDATE() ORDER BY datetime DESC LIMIT 1), 0) + 1, NOW(), @items, @printer_id, @printed", connection))
                    {
                        // With no table the order's table_id is stored as NULL.
                        command.Parameters.AddWithValue("@table_id", table?.Id);
                        command.Parameters.AddWithValue("@items", items.Count);
                        command.Parameters.AddWithValue("@printer_id", printerId);
                        command.Parameters.AddWithValue("@printed", !print);
                        command.ExecuteNonQuery();

                        orderId = (int) command.LastInsertedId;
                    }

                    foreach (var item in items)
                    {
                        int orderItemId;

                        // The category is looked up from the product at insert time; when
                        // product_id is NULL the subquery finds nothing and category_id is NULL
                        // too.
                        using (var command = new MySqlCommand("INSERT INTO order_item (order_id, product_id, category_id, name, price, tax, quantity, unit, note) VALUES (@order_id, @product_id, (SELECT category_id FROM product WHERE id = @product_id), @name, @price, @tax, @quantity, @unit, @note)", connection))
                        {
                            command.Parameters.AddWithValue("@order_id", orderId);

                            // A ProductId of 0 means the item has no product, and it is stored as
                            // NULL.
                            if (item.ProductId != 0)
                            {
                                command.Parameters.AddWithValue("@product_id", item.ProductId);
                            }
                            else
                            {
                                command.Parameters.AddWithValue("@product_id", null);
                            }

                            command.Parameters.AddWithValue("@name", item.Name);
                            command.Parameters.AddWithValue("@price", item.Price);
                            command.Parameters.AddWithValue("@tax", item.Tax);
                            command.Parameters.AddWithValue("@quantity", item.Quantity);
                            command.Parameters.AddWithValue("@unit", item.Unit);
                            command.Parameters.AddWithValue("@note", item.Note);
                            command.ExecuteNonQuery();

                            // The item id is needed for the print rows and the stock update that
                            // follow.
                            orderItemId = (int) command.LastInsertedId;
                        }

                        if (print)
                        {
                            // The join to station has no ON condition, so it yields one print row
                            // per station, each with the item's full quantity; with three stations
                            // an item produces three rows.
                            using (var command = new MySqlCommand("INSERT INTO order_item_print (order_item_id, station_id, quantity, datetime) SELECT oi.id, s.id, @quantity, NOW() FROM order_item oi JOIN station s WHERE oi.id = @id", connection))
                            {
                                command.Parameters.AddWithValue("@id", orderItemId);
                                command.Parameters.AddWithValue("@quantity", item.Quantity);
                                command.ExecuteNonQuery();
                            }
                        }

                        // Subtracts the item quantity times each recipe quantity from the matching
                        // stock items; 2 items with a recipe amount of 0.3 remove 0.6. Items
                        // without a product or recipe match no rows and change nothing.
                        using (var command = new MySqlCommand("UPDATE stock_item si, order_item oi, product_recipe pr SET si.quantity = si.quantity - oi.quantity * pr.quantity WHERE oi.id = @order_item_id AND pr.product_id = oi.product_id AND si.id = pr.stock_item_id", connection))
                        {
                            command.Parameters.AddWithValue("@order_item_id", orderItemId);
                            command.ExecuteNonQuery();
                        }
                    }

                    // A single statement after the loop writes movement rows for every item of the
                    // order, with negative amounts equal to the stock subtractions above.
                    using (var command = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, order_item_id, datetime, amount) SELECT pr.stock_item_id, oi.id, NOW(), -oi.quantity * pr.quantity FROM order_item oi JOIN product_recipe pr ON pr.product_id = oi.product_id WHERE oi.order_id = @order_id", connection))
                    {
                        command.Parameters.AddWithValue("@order_id", orderId);
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
            }
            catch (Exception e)
            {
                // orderId may already hold the inserted id when a later step fails, so it is reset
                // to 0, which callers such as MoveOrder read as failure.
                orderId = 0;
                Logger.Log(e);
            }

            return orderId;
        }

        /// <summary>
        /// Applies quantity changes to an existing order in one transaction. Positive quantities
        /// add items or merge into matching rows, and negative ones are taken from matching rows.
        /// Stock and stock movements follow each change, and the order's table is marked for
        /// syncing. It returns true only after the commit.
        /// </summary>
        public static bool AppendOrder(int id, List<SimpleOrderItem> items, bool print = true)
        {
            // The same in-place VAT conversion as InsertOrder, with the same effect on the
            // caller's objects.
            if (Program.Config.PricesWithoutVat)
            {
                foreach (var item in items)
                {
                    item.Price *= 1 + item.Tax / 100;
                }
            }

            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    var transaction = connection.BeginTransaction();

                    foreach (var item in items)
                    {
                        // Holds pairs of order_item id and signed quantity change for the current
                        // item. These pairs drive the stock, movement and print steps below, and
                        // the list is rebuilt for each item.
                        var orderItemIds = new List<Tuple<long, decimal>>();

                        if (item.Quantity > 0)
                        {
                            // When the insert hits an existing row's unique key, the quantity is
                            // added to that row instead. Setting id to LAST_INSERT_ID(id) makes
                            // LastInsertedId return the existing row's id. If a row holds 2 and 3
                            // are appended, it ends at 5 and the pair records +3.
                            using (var command = new MySqlCommand("INSERT INTO order_item (order_id, product_id, category_id, name, price, tax, quantity, unit, note) VALUES (@order_id, @product_id, (SELECT category_id FROM product WHERE id = @product_id), @name, @price, @tax, @quantity, @unit, @note) ON DUPLICATE KEY UPDATE quantity = quantity + VALUES(quantity), id=LAST_INSERT_ID(id)", connection))
                            {
                                command.Parameters.AddWithValue("@order_id", id);

                                if (item.ProductId != 0)
                                {
                                    command.Parameters.AddWithValue("@product_id", item.ProductId);
                                }
                                else
                                {
                                    command.Parameters.AddWithValue("@product_id", null);
                                }

                                command.Parameters.AddWithValue("@name", item.Name);
                                command.Parameters.AddWithValue("@price", item.Price);
                                command.Parameters.AddWithValue("@tax", item.Tax);
                                command.Parameters.AddWithValue("@quantity", item.Quantity);
                                command.Parameters.AddWithValue("@unit", item.Unit);
                                command.Parameters.AddWithValue("@note", item.Note);
                                command.ExecuteNonQuery();

                                orderItemIds.Add(new Tuple<long, decimal>(command.LastInsertedId, item.Quantity));
                            }
                        }
                        else if (item.Quantity < 0)
                        {
                            // A removal is spread over the matching rows in the order they are
                            // read. Removing 5 from rows holding 3 and 4 takes 3 from the first
                            // and 2 from the second, giving pairs with -3 and -2. Any amount
                            // beyond what the rows hold is dropped.
                            var remainingQuantity = -item.Quantity;

                            using (var command = new MySqlCommand("SELECT id, quantity FROM order_item WHERE order_id = @order_id AND name = @name AND price = @price AND tax = @tax AND unit = @unit AND note = @note", connection))
                            {
                                command.Parameters.AddWithValue("@order_id", id);
                                command.Parameters.AddWithValue("@name", item.Name);
                                command.Parameters.AddWithValue("@price", item.Price);
                                command.Parameters.AddWithValue("@tax", item.Tax);
                                command.Parameters.AddWithValue("@unit", item.Unit);
                                command.Parameters.AddWithValue("@note", item.Note);

                                using (var reader = command.ExecuteReader())
                                {
                                    while (remainingQuantity > 0 && reader.Read())
                                    {
                                        var quantity = reader.GetDecimal(1);
                                        var movedQuantity = quantity > remainingQuantity ? remainingQuantity : quantity;
                                        remainingQuantity -= movedQuantity;
                                        orderItemIds.Add(new Tuple<long, decimal>(reader.GetInt64(0), -movedQuantity));
                                    }
                                }
                            }

                            // The updates run only after the reader is closed, because a MySQL
                            // connection cannot run another command while a reader is open on it.
                            foreach (var orderItemId in orderItemIds)
                            {
                                using (var command = new MySqlCommand("UPDATE order_item SET quantity = quantity + @quantity WHERE id = @order_item_id", connection))
                                {
                                    command.Parameters.AddWithValue("@order_item_id", orderItemId.Item1);
                                    command.Parameters.AddWithValue("@quantity", orderItemId.Item2);
                                    command.ExecuteNonQuery();
                                }
                            }
                        }

                        // Stock is adjusted by the change, not by the row's total. A removal of 2
                        // with a recipe amount of 0.5 therefore adds 1 back to stock.
                        foreach (var orderItemId in orderItemIds)
                        {
                            using (var command = new MySqlCommand("UPDATE stock_item si, order_item oi, product_recipe pr SET si.quantity = si.quantity - (@quantity * pr.quantity) WHERE oi.id = @order_item_id AND pr.product_id = oi.product_id AND si.id = pr.stock_item_id", connection))
                            {
                                command.Parameters.AddWithValue("@order_item_id", orderItemId.Item1);
                                command.Parameters.AddWithValue("@quantity", orderItemId.Item2);
                                command.ExecuteNonQuery();
                            }

                            using (var command = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, order_item_id, datetime, amount) SELECT pr.stock_item_id, oi.id, NOW(), -(@quantity * pr.quantity) FROM order_item oi JOIN product_recipe pr ON pr.product_id = oi.product_id WHERE oi.id = @order_item_id", connection))
                            {
                                command.Parameters.AddWithValue("@order_item_id", orderItemId.Item1);
                                command.Parameters.AddWithValue("@quantity", orderItemId.Item2);
                                command.ExecuteNonQuery();
                            }
                        }

                        // Rows brought to zero or below are deleted. This runs after the movement
                        // inserts, because those join on order_item and would find nothing once
                        // the row is gone.
                        using (var command = new MySqlCommand("DELETE FROM order_item WHERE order_id = @id AND quantity <= 0", connection))
                        {
                            command.Parameters.AddWithValue("@id", id);
                            command.ExecuteNonQuery();
                        }

                        // Only increases are sent to the stations; removals produce no print rows.
                        if (print)
                        {
                            foreach (var orderItemId in orderItemIds)
                            {
                                if (orderItemId.Item2 > 0)
                                {
                                    using (var command = new MySqlCommand("INSERT INTO order_item_print (order_item_id, station_id, quantity, datetime) SELECT oi.id, s.id, @quantity, NOW() FROM order_item oi JOIN station s WHERE oi.id = @id", connection))
                                    {
                                        command.Parameters.AddWithValue("@id", orderItemId.Item1);
                                        command.Parameters.AddWithValue("@quantity", orderItemId.Item2);
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }

                            // The item count is recomputed from the rows that remain, and printed
                            // is reset so GetOrderToPrint picks the order up again.
                            using (var command = new MySqlCommand("UPDATE `order` o SET o.items = (SELECT COUNT(*) FROM order_item oi WHERE oi.order_id = o.id), o.printed = 0 WHERE o.id = @id", connection))
                            {
                                command.Parameters.AddWithValue("@id", id);
                                command.ExecuteNonQuery();
                            }

                            // An order left with no items is closed, and one that still has items
                            // is reopened. Both order updates run only when print is set; with
                            // print off, items, printed and closed keep their previous values.
                            using (var command = new MySqlCommand("UPDATE `order` SET closed = IF(items = 0, 1, 0) WHERE id = @id", connection))
                            {
                                command.Parameters.AddWithValue("@id", id);
                                command.ExecuteNonQuery();
                            }
                        }
                    }

                    // The order's table is marked for syncing; an order without a table matches no
                    // row here.
                    using (var command = new MySqlCommand("UPDATE `table` t, `order` o SET t.synced = NULL, t.last_update = NOW() WHERE o.id = @id AND t.id = o.table_id", connection))
                    {
                        command.Parameters.AddWithValue("@id", id);
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    // The return follows Commit inside the using block, so true means the changes
                    // were committed.
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Moves the unpaid part of an order to a table. It returns false if the order cannot be
        /// read or cancelling it fails. Otherwise it returns the result of appending to the table's
        /// latest order, or of inserting a new order when the table has none.
        /// </summary>
        public static bool MoveOrder(int id, int tableId)
        {
            var order = GetOrder(id);

            if (order == null)
            {
                return false;
            }

            // A failed cancel stops the move before anything is written for the target table.
            if (!CancelOrder(id, true))
            {
                return false;
            }

            // A result of 0 is treated as the table having no order to append to.
            var lastOrderId = GetTableLastOrderId(tableId);

            var items = new List<SimpleOrderItem>();

            foreach (var orderItem in order.Items)
            {
                // Only unpaid quantity moves; an item with Quantity 5 and PaidQuantity 2 is
                // carried over as 3.
                if (orderItem.PaidQuantity < orderItem.Quantity)
                {
                    var item = (SimpleOrderItem)orderItem;
                    item.Quantity = orderItem.Quantity - orderItem.PaidQuantity;

                    // Stored prices already include VAT; AppendOrder and InsertOrder add it again.
                    if (Program.Config.PricesWithoutVat)
                    {
                        // A stored Price of 12 with Tax 20 becomes 10 here, and the called method
                        // brings it back to 12.
                        item.Price /= 1 + item.Tax / 100;
                    }
                    items.Add(item);
                }
            }

            if (lastOrderId != 0)
            {
                // With print off, the moved items are not queued to the stations again; in
                // AppendOrder this also skips the update of the order's items, printed and closed
                // columns.
                return AppendOrder(lastOrderId, items, false);
            }
            else
            {
                // With print off, InsertOrder stores the new order as already printed.
                return InsertOrder(items, tableId, false) > 0;
            }
        }

        /// <summary>
        /// Loads one order and its items with positive quantity, or returns null when the id is
        /// unknown or the query fails.
        /// </summary>
        public static Order GetOrder(int id, bool onlyPaidItems = false)
        {
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    Order order;

                    // price sums price times quantity over the order's items, and paid sums the
                    // same over their receipt items. The Paid flag compares the two, so an order
                    // with no items gives 0 >= 0 and counts as paid.
                    using (var command = new MySqlCommand("SELECT o.*, IFNULL((SELECT SUM(oi.price * oi.quantity) FROM order_item oi WHERE oi.order_id = o.id), 0) price, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM order_item oi LEFT JOIN receipt_item ri ON ri.order_item_id = oi.id WHERE oi.order_id = o.id), 0) paid FROM `order` o WHERE o.id = @id", connection))
                    {
                        command.Parameters.AddWithValue("@id", id);

                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                order = new Order()
                                {
                                    Id = reader.GetInt32("id"),
                                    Number = reader.GetString("number"),
                                    DateTime = reader.GetDateTime("datetime"),
                                    Printed = reader.GetBoolean("printed"),
                                    Closed = reader.GetBoolean("closed"),
                                    Canceled = reader.GetBoolean("canceled"),
                                    Price = reader.GetDecimal("price"),
                                    Paid = reader.GetDecimal("paid") >= reader.GetDecimal("price")
                                };

                                // table_id and printer_id are nullable columns and are copied as
                                // null when empty.
                                if (reader.IsDBNull(reader.GetOrdinal("table_id")))
                                {
                                    order.TableId = null;
                                }
                                else
                                {
                                    order.TableId = reader.GetInt32("table_id");
                                }

                                if (reader.IsDBNull(reader.GetOrdinal("printer_id")))
                                {
                                    order.PrinterId = null;
                                }
                                else
                                {
                                    order.PrinterId = reader.GetInt32("printer_id");
                                }
                            }
                            else
                            {
                                // Returning here disposes the reader, command and connection
                                // through the enclosing using blocks.
                                return null;
                            }
                        }
                    }

                    // The items query runs only after the order reader is closed, because the
                    // connection allows one open reader at a time. An item's paid subquery is NULL
                    // when it has no receipt rows.
                    using (var command = new MySqlCommand("SELECT oi.*, (SELECT SUM(ri.price * ri.quantity) FROM receipt_item ri WHERE ri.order_item_id = oi.id GROUP BY ri.order_item_id) paid FROM order_item oi WHERE oi.order_id = @order_id ORDER BY oi.id ASC", connection))
                    {
                        command.Parameters.AddWithValue("@order_id", id);

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var quantity = reader.GetDecimal("quantity");

                                // Rows with zero or negative quantity are left out of the order.
                                if (quantity > 0)
                                {
                                    // PaidPrice falls back to 0 without receipt rows, and
                                    // HasBeenInvoiced is true as soon as at least one receipt row
                                    // exists for the item.
                                    order.Items.Add(new OrderItem()
                                    {
                                        Id = reader.GetInt32("id"),
                                        Order = order,
                                        ProductId = reader.IsDBNull(reader.GetOrdinal("product_id")) ? 0 : reader.GetInt32("product_id"),
                                        Name = reader.GetString("name"),
                                        Price = reader.GetDecimal("price"),
                                        Tax = reader.GetDecimal("tax"),
                                        Quantity = quantity,
                                        Unit = reader.GetString("unit"),
                                        Note = reader.GetString("note"),
                                        PaidPrice = reader.IsDBNull(reader.GetOrdinal("paid")) ? 0 : reader.GetDecimal("paid"),
                                        HasBeenInvoiced = !reader.IsDBNull(reader.GetOrdinal("paid"))
                                    });
                                }
                            }
                        }
                    }

                    return order;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return null;
        }

        /// <summary>
        /// Returns one order that still needs printing, with its table name and items, or null when
        /// there is none or the query fails.
        /// </summary>
        public static Order GetOrderToPrint()
        {
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    Order order;

                    // An order qualifies when printed is 0 and it is not canceled. It must also be
                    // open, or have been created within the last minute. VirtualTable is set when
                    // the joined table has a hash, which holds for tables created from a Tag in
                    // InsertOrder. The first row the server returns is used.
                    using (var command = new MySqlCommand("SELECT o.*, t.name AS table_name, t.hash AS table_hash, IFNULL((SELECT SUM(oi.price * oi.quantity) FROM order_item oi WHERE oi.order_id = o.id), 0) price, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM order_item oi LEFT JOIN receipt_item ri ON ri.order_item_id = oi.id WHERE oi.order_id = o.id), 0) paid FROM `order` o LEFT JOIN `table` t ON t.id = o.table_id WHERE o.printed = 0 AND (o.closed = 0 OR o.datetime > NOW() - INTERVAL 1 MINUTE) AND o.canceled = 0", connection))
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            order = new Order()
                            {
                                Id = reader.GetInt32("id"),
                                Number = reader.GetString("number"),
                                DateTime = reader.GetDateTime("datetime"),
                                Printed = reader.GetBoolean("printed"),
                                Closed = reader.GetBoolean("closed"),
                                Canceled = reader.GetBoolean("canceled"),
                                Price = reader.GetDecimal("price"),
                                Paid = reader.GetDecimal("paid") >= reader.GetDecimal("price"),
                                VirtualTable = !reader.IsDBNull(reader.GetOrdinal("table_hash"))
                            };

                            if (reader.IsDBNull(reader.GetOrdinal("table_id")))
                            {
                                order.TableId = null;
                            }
                            else
                            {
                                order.TableId = reader.GetInt32("table_id");
                            }

                            if (!reader.IsDBNull(reader.GetOrdinal("table_name")))
                            {
                                order.TableName = reader.GetString("table_name");
                            }

                            if (reader.IsDBNull(reader.GetOrdinal("printer_id")))
                            {
                                order.PrinterId = null;
                            }
                            else
                            {
                                order.PrinterId = reader.GetInt32("printer_id");
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // Unlike GetOrder, every item row is included whatever its quantity. paid is
                    // forced to 0 through IFNULL, and no invoiced flag is set.
                    using (var command = new MySqlCommand("SELECT oi.*, IFNULL((SELECT SUM(ri.price * ri.quantity) FROM receipt_item ri WHERE ri.order_item_id = oi.id GROUP BY ri.order_item_id), 0) paid FROM order_item oi WHERE oi.order_id = @order_id", connection))
                    {
                        command.Parameters.AddWithValue("@order_id", order.Id);

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                order.Items.Add(new OrderItem()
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

                    return order;
                }
            }
            catch (Exception e)
            {
                // A failure returns null, the same as when nothing is waiting to print.
                Logger.Log(e);
            }

            return null;
        }
    }
}
