/*
 * Reconciles the stored lines of an order with a new list of entries and carries the differences
 * into stock. The entries go into a scratch table whose auto-increment id mirrors their list
 * position. Each entry then claims a matching order line and stores the quantity difference, and
 * unclaimed lines are added back with negative quantities, so the scratch table holds one signed
 * delta per affected line. From those deltas the method adjusts order_item, deletes lines that
 * reach zero, inserts new lines, recounts the order, updates stock_item and stock_movement through
 * product recipes, and stamps the order's table. All of this runs on one connection and
 * transaction, which is committed only when some line changed.
 */
using System;
using System.Collections.Generic;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.Repositories
{
    class OrderRepository
    {
        /// <summary>
        /// Returns true when the reconciliation ran, with changes telling whether any line was
        /// altered, and false with changes false after a logged exception. A line matches an entry
        /// on name, price, tax and unit, on product when the entry has one, and on note when
        /// useNotes is set.
        /// </summary>
        public static bool UpdateOrder(int id, List<SimpleOrderItem> items, bool useNotes, bool applyPricesWithoutVatSetting, out bool changes)
        {
            // With this setting the entries are treated as net of tax and are grossed up in place
            // before matching, because prices are compared directly with stored lines. For
            // example, 10.00 at 21 tax becomes 10.00 × 1.21 = 12.10. The caller's item objects
            // keep the changed prices afterwards.
            if (applyPricesWithoutVatSetting && Program.Config.PricesWithoutVat)
            {
                foreach (var item in items)
                {
                    item.Price *= 1m + (item.Tax / 100m);
                }
            }

            try
            {
                // This connection string is needed for the @order_item_id session variable used
                // further down. Query parameters therefore use the ? prefix so they are kept apart
                // from user variables.
                using (var cn = new MySqlConnection(Database.ConnectionStringAllowingUserVariables))
                {
                    cn.Open();

                    var ordersUpdated = 0;

                    // A random suffix gives each call its own scratch table name. The table is an
                    // ordinary one, created before the transaction begins.
                    var tmpTable = string.Format("tmp_order_item_{0}", new Random().Next());

                    // Auto-increment starts at 1 in the new table, so the entry at list index i
                    // gets id i + 1, which the matching loop depends on. order_item_id stays NULL
                    // until a line is claimed or the entry is inserted as a new line.
                    using (var cmd = new MySqlCommand("CREATE TABLE " + tmpTable + " (id INT(13) UNSIGNED NOT NULL AUTO_INCREMENT, order_item_id INT(13) UNSIGNED NULL, product_id INT(13) UNSIGNED NULL, name VARCHAR(250) NOT NULL COLLATE 'utf8_general_ci', price DECIMAL(20, 10) NOT NULL, tax DECIMAL(10, 2) NOT NULL, quantity DECIMAL(20, 10) NOT NULL, unit VARCHAR(10) NOT NULL COLLATE 'utf8_general_ci', note VARCHAR(255) NOT NULL COLLATE 'utf8_general_ci', PRIMARY KEY (`id`))", cn))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    var transaction = cn.BeginTransaction();

                    // main insert
                    var q = "INSERT INTO " + tmpTable + " (product_id, name, price, tax, quantity, unit, note) VALUES ";
                    // Builds one multi-row VALUES list with indexed parameters; two entries, for
                    // example, give (?product_id_0, …),(?product_id_1, …). An empty list leaves
                    // nothing after VALUES, so the statement fails and the method ends in the
                    // catch.
                    for (var i = 0; i < items.Count; i++)
                    {
                        if (i > 0) q += ",";

                        q += string.Format("(?product_id_{0}, ?name_{1}, ?price_{2}, ?tax_{3}, ?quantity_{4}, ?unit_{5}, ?note_{6})", i, i, i, i, i, i, i);
                    }

                    using (var cmd = new MySqlCommand(q, cn))
                    {
                        for (var i = 0; i < items.Count; i++)
                        {
                            // A product id of 0 is stored as NULL, which lets the entry match a
                            // line with any product; the claimed line's product is then copied
                            // into the scratch row.
                            cmd.Parameters.AddWithValue(string.Format("?product_id_{0}", i), items[i].ProductId == 0 ? null : (int?)items[i].ProductId);
                            cmd.Parameters.AddWithValue(string.Format("?name_{0}", i), items[i].Name ?? String.Empty);
                            cmd.Parameters.AddWithValue(string.Format("?price_{0}", i), items[i].Price);
                            cmd.Parameters.AddWithValue(string.Format("?tax_{0}", i), items[i].Tax);
                            cmd.Parameters.AddWithValue(string.Format("?quantity_{0}", i), items[i].Quantity);
                            cmd.Parameters.AddWithValue(string.Format("?unit_{0}", i), items[i].Unit ?? String.Empty);
                            cmd.Parameters.AddWithValue(string.Format("?note_{0}", i), items[i].Note ?? String.Empty);
                        }

                        cmd.ExecuteNonQuery();
                    }

                    // Entries claim lines one at a time in list order, so each claim is visible to
                    // the next, and NOT EXISTS skips lines already claimed. The scratch table is
                    // read through a derived table because MySQL refuses a plain subquery on the
                    // table being updated. For example, an entry of 5 against a stored 3 leaves
                    // +2; an unmatched entry keeps its full quantity and a NULL line id.
                    for (var i = 0; i < items.Count; i++)
                    {
                        using (var cmd = new MySqlCommand("UPDATE " + tmpTable + " tmp, order_item oi SET tmp.order_item_id = oi.id, tmp.product_id = oi.product_id, tmp.quantity = tmp.quantity - oi.quantity WHERE tmp.id = ?id AND oi.order_id = ?order_id AND NOT EXISTS(SELECT * FROM (SELECT order_item_id FROM " + tmpTable + ") t WHERE order_item_id = oi.id) AND (tmp.product_id IS NULL OR oi.product_id = tmp.product_id) AND oi.name = tmp.name AND oi.price = tmp.price AND oi.tax = tmp.tax AND oi.unit = tmp.unit" + (useNotes ? " AND oi.note = tmp.note" : null), cn))
                        {
                            cmd.Parameters.AddWithValue("?id", i + 1);
                            cmd.Parameters.AddWithValue("?order_id", id);

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Lines that no entry claimed are taken back with their full quantity.
                    using (var cmd = new MySqlCommand("INSERT INTO " + tmpTable + " (order_item_id, product_id, name, price, tax, quantity, unit, note) SELECT oi.id, oi.product_id, oi.name, oi.price, oi.tax, -oi.quantity, oi.unit, oi.note FROM order_item oi WHERE oi.order_id = ?order_id AND NOT EXISTS(SELECT * FROM " + tmpTable + " t WHERE t.order_item_id = oi.id)", cn))
                    {
                        // Taken-back rows carry the line id, so they are never inserted as new
                        // lines. Their quantity is minus the stored amount, for example -3 for a
                        // line of 3, which brings the line to zero in the next step and returns
                        // its stock.
                        cmd.Parameters.AddWithValue("?order_id", id);
                        cmd.ExecuteNonQuery();
                    }

                    // update quantities
                    var countQuantity = 0;
                    // Applies each non-zero delta to its line: 3 + 2 = 5 for a grown line, and 3 +
                    // (-3) = 0 for a taken-back one. Scratch rows with a NULL order_item_id match
                    // nothing here.
                    using (var cmd = new MySqlCommand("UPDATE order_item oi, " + tmpTable + " tmp SET oi.quantity = oi.quantity + tmp.quantity WHERE tmp.order_item_id = oi.id AND tmp.quantity != 0", cn))
                    {
                        countQuantity = cmd.ExecuteNonQuery();
                    }

                    // delete
                    var countDelete = 0;
                    // Removes this order's lines that ended at zero or below, which covers every
                    // taken-back line and any entry reduced to 0. Lines with no scratch row are
                    // removed as well.
                    using (var cmd = new MySqlCommand("DELETE oi FROM order_item oi WHERE oi.order_id = ?order_id AND (oi.quantity <= 0 OR NOT EXISTS(SELECT * FROM " + tmpTable + " WHERE order_item_id = oi.id))", cn))
                    {
                        cmd.Parameters.AddWithValue("?order_id", id);
                        countDelete = cmd.ExecuteNonQuery();
                    }

                    // insert new
                    var countInsert = 0;
                    // New lines are the entries still without a line id, inserted in scratch-id
                    // order, which is list order, so the id numbering below lines up with them.
                    using (var cmd = new MySqlCommand("INSERT INTO order_item (order_id, product_id, name, price, tax, quantity, unit, note) SELECT ?order_id, product_id, name, price, tax, quantity, unit, note FROM " + tmpTable + " WHERE order_item_id IS NULL ORDER BY id", cn))
                    {
                        cmd.Parameters.AddWithValue("?order_id", id);

                        countInsert = cmd.ExecuteNonQuery();
                    }

                    // LAST_INSERT_ID gives the id generated for the first row of the multi-row
                    // insert, and starting the variable one below it hands out that id and its
                    // successors. For example, first id 40 with three rows gives 40, 41 and 42.
                    // This relies on the inserted ids being consecutive, and it gives the new
                    // scratch rows real line ids for the movement log.
                    if (countInsert > 0)
                    {
                        // init auto increment id
                        using (var cmd = new MySqlCommand("SET @order_item_id = LAST_INSERT_ID() - 1", cn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        using (var cmd = new MySqlCommand("UPDATE " + tmpTable + " SET order_item_id = @order_item_id := @order_item_id + 1 WHERE order_item_id IS NULL ORDER BY id", cn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // The item count can change only when lines were added or removed, so a pure
                    // quantity change skips both the recount and the closed status.
                    if (countDelete > 0 || countInsert > 0)
                    {
                        // update item count
                        using (var cmd = new MySqlCommand("UPDATE `order` o SET o.items = (SELECT COUNT(*) FROM order_item oi WHERE oi.order_id = o.id) WHERE o.id = ?order_id", cn))
                        {
                            cmd.Parameters.AddWithValue("?order_id", id);
                            ordersUpdated = cmd.ExecuteNonQuery();
                        }

                        // status closed
                        if (ordersUpdated > 0)
                        {
                            // An order left with no lines is marked closed, and any order with
                            // lines is set to not closed.
                            using (var cmd = new MySqlCommand("UPDATE `order` SET closed = IF(items = 0, 1, 0) WHERE id = ?order_id", cn))
                            {
                                cmd.Parameters.AddWithValue("?order_id", id);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // Stock moves only when some line changed. Each delta is multiplied by the
                    // recipe quantity of every stock item of its product: +2 at 0.5 per unit takes
                    // 1 from stock, and a taken-back -3 returns 1.5. Scratch rows with a NULL
                    // product join no recipe and move nothing.
                    if (countQuantity > 0 || countDelete > 0 || countInsert > 0)
                    {
                        // update stock quantity
                        using (var cmd = new MySqlCommand("UPDATE stock_item si, " + tmpTable + " tmp, product_recipe pr SET si.quantity = si.quantity - (tmp.quantity * pr.quantity) WHERE pr.product_id = tmp.product_id AND si.id = pr.stock_item_id AND tmp.quantity != 0", cn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        // log stock movements; a line deleted above is logged without its id
                        using (var cmd = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, order_item_id, datetime, amount) SELECT pr.stock_item_id, (SELECT oi.id FROM order_item oi WHERE oi.id = tmp.order_item_id), NOW(), -(tmp.quantity * pr.quantity) FROM " + tmpTable + " tmp JOIN product_recipe pr ON pr.product_id = tmp.product_id WHERE tmp.quantity != 0", cn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        // save last update
                        using (var cmd = new MySqlCommand("UPDATE `table` t, `order` o SET t.synced = NOW(), t.last_update = NOW() WHERE o.id = ?order_id AND t.id = o.table_id", cn))
                        {
                            // Marks the table holding the order as synced and updated now; an
                            // order whose table_id matches no table changes nothing here.
                            cmd.Parameters.AddWithValue("?order_id", id);
                            cmd.ExecuteNonQuery();
                        }

                        // The scratch table is dropped before the commit, just as on the rollback
                        // path.
                        using (var cmd = new MySqlCommand("DROP TABLE " + tmpTable, cn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        changes = true;
                    }
                    else
                    {
                        // Nothing changed, so the transaction is undone and changes is false,
                        // while the method still returns true because the reconciliation itself
                        // ran.
                        transaction.Rollback();

                        using (var cmd = new MySqlCommand("DROP TABLE " + tmpTable, cn))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        changes = false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // Reached only after a logged exception, and the out parameter must be assigned on
            // this path too.
            changes = false;
            return false;
        }
    }
}
