/*
 * Reads and writes the stock side of the database: product recipes, stock items with their
 * quantities and categories, stock movements and stock invoices, plus product soft-deletion and
 * availability. Every method opens its own MySQL connection from the shared connectionString and
 * runs parameterized commands. On any exception it logs through Logger and returns a fallback
 * (false, 0, null, or an empty or partly filled list) rather than throwing. Methods that create
 * stock or change its quantity also write stock_movement rows, so stored quantities and the
 * movement history change together. Deletions only set a deleted flag, and the list, count and
 * category queries filter on deleted = 0.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /**
         * Product recipe
         * 
         * Update the recipe
         */
        public static bool UpdateProductRecipe(int productId, List<RecipeItem> recipe)
        {
            // Replaces a product's whole recipe. The old product_recipe rows are removed, then
            // each item is written back in list order, creating stock items where needed. It
            // returns true once the commit has run; any exception is logged and gives false.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    // The connection must be open before BeginTransaction can be called on it.
                    connection.Open();

                    // Start transaction
                    var transaction = connection.BeginTransaction();

                    // Delete old recipe
                    using (var command = new MySqlCommand("DELETE FROM product_recipe WHERE product_id = @product_id", connection))
                    {
                        // All existing recipe rows are removed first so the rows inserted below do
                        // not sit beside old ones. An empty recipe list therefore leaves the
                        // product with no recipe rows at all.
                        command.Parameters.AddWithValue("@product_id", productId);
                        command.ExecuteNonQuery();
                    }

                    // Each item either creates a new stock item or reuses an existing one, and
                    // then always gets its own product_recipe row.
                    foreach (var item in recipe)
                    {
                        // Create new stock item
                        if (item.StockItemId == 0)
                        {
                            // A StockItemId of 0 marks an ingredient that is not yet in
                            // stock_item. A new row is built from the item's Name,
                            // StockItemQuantity, Unit and Price, and its Minimum is stored as the
                            // alarm level.
                            using (var command = new MySqlCommand("INSERT INTO stock_item (name, quantity, unit, price, alarm) VALUES (@name, @quantity, @unit, @price, @alarm)", connection))
                            {
                                command.Parameters.AddWithValue("@name", item.Name);
                                command.Parameters.AddWithValue("@quantity", item.StockItemQuantity);
                                command.Parameters.AddWithValue("@unit", item.Unit);
                                command.Parameters.AddWithValue("@price", item.Price);
                                command.Parameters.AddWithValue("@alarm", item.Minimum);
                                command.ExecuteNonQuery();

                                // LastInsertedId is a long and is cast to int. It is written back
                                // into the item so that the recipe row inserted below, and the
                                // caller's list, carry the new id.
                                item.StockItemId = (int)command.LastInsertedId;
                            }

                            // If initial quantity isn't zero, add it as a stock movement
                            if (item.StockItemQuantity != 0)
                            {
                                // The starting quantity is also recorded as a movement so the
                                // history matches the stored quantity. For example,
                                // StockItemQuantity 5 creates an item with quantity 5 and one
                                // movement of +5. A quantity of 0 stores no movement.
                                using (var command = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, datetime, amount) VALUES (@id, NOW(), @amount)", connection))
                                {
                                    command.Parameters.AddWithValue("@id", item.StockItemId);
                                    command.Parameters.AddWithValue("@amount", item.StockItemQuantity);
                                    command.ExecuteNonQuery();
                                }
                            }
                        }
                        // Use existing stock item
                        else
                        {
                            // For an existing stock item only the alarm level is changed, taken
                            // from the item's Minimum. Name, unit, price and quantity in
                            // stock_item stay as they are.
                            using (var command = new MySqlCommand("UPDATE stock_item SET alarm = @alarm WHERE id = @id", connection))
                            {
                                command.Parameters.AddWithValue("@id", item.StockItemId);
                                command.Parameters.AddWithValue("@alarm", item.Minimum);
                                command.ExecuteNonQuery();
                            }
                        }

                        // The recipe row stores item.Quantity, the amount used per product, which
                        // is a separate value from StockItemQuantity, the amount held in stock.
                        using (var command = new MySqlCommand("INSERT INTO product_recipe (product_id, stock_item_id, quantity) VALUES (@product_id, @stock_item_id, @quantity)", connection))
                        {
                            command.Parameters.AddWithValue("@product_id", productId);
                            command.Parameters.AddWithValue("@stock_item_id", item.StockItemId);
                            command.Parameters.AddWithValue("@quantity", item.Quantity);
                            command.ExecuteNonQuery();
                        }
                    }

                    // Commit transaction
                    transaction.Commit();

                    // True is returned only after every statement and the commit have succeeded.
                    return true;
                }
            }
            catch (Exception ex) {
                // Any failure, whether in opening, deleting, inserting or committing, ends here
                // and the method returns false.
                Logger.Log(ex);
            }

            return false;
        }

        /**
         * Soft-delete a product
         */
        public static bool DeleteProduct(int id)
        {
            // Marks the product as deleted instead of removing the row. Queries that filter on
            // deleted = 0, such as the category update and the recipe price lookups below, then
            // ignore it.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("UPDATE product SET deleted = 1 WHERE id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", id);

                    // True means only that the statement ran. An id that matches no row still
                    // returns true.
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex) {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// Soft-deletes several products with one UPDATE statement.
        /// </summary>
        public static bool DeleteProducts(int[] ids)
        {
            // An empty array returns true without opening a connection. This also keeps the empty
            // "IN ()" list, which MySQL rejects, from being built.
            if (ids.Length == 0) {
                return true;
            }

            try
            {
                // The id list is put into the SQL as text by joining the integers with commas. For
                // example, {3, 7, 9} gives "WHERE id IN (3,7,9)".
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("UPDATE product SET deleted = 1 WHERE id IN (" + String.Join(",", ids.Select(x => x.ToString()).ToArray()) + ")", connection))
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the method returning false. True again says nothing about how
                // many rows matched.
                Logger.Log(ex);
            }

            return false;
        }

        // Set category to all products without one
        public static bool UpdateAllProductsCategory(int categoryId)
        {
            // Assigns the given category only to products that have no category (NULL) and are not
            // deleted. Products that already have a category keep it. True is returned even when
            // no row matched.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("UPDATE product SET category_id = @category_id WHERE category_id IS NULL AND deleted = 0", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@category_id", categoryId);

                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns the availability of a product: weekday flags plus an optional date and an
        /// optional time window.
        /// </summary>
        public static ProductAvailability GetProductAvailability(int productId)
        {
            // Only rows with valid = 1 are considered, and LIMIT 1 keeps one of them. With no
            // ORDER BY, the query does not fix which row is kept when several are valid. When no
            // row matches, or on error, the result is null, so the two cases look the same to the
            // caller.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("SELECT * FROM product_available WHERE product_id = @product_id AND valid = 1 LIMIT 1", connection))
                {
                    command.Parameters.AddWithValue("@product_id", productId);

                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            var availability = new ProductAvailability()
                            {
                                Monday = reader.GetBoolean("monday"),
                                Tuesday = reader.GetBoolean("tuesday"),
                                Wednesday = reader.GetBoolean("wednesday"),
                                Thursday = reader.GetBoolean("thursday"),
                                Friday = reader.GetBoolean("friday"),
                                Saturday = reader.GetBoolean("saturday"),
                                Sunday = reader.GetBoolean("sunday")
                            };

                            // The date, datetime_from and datetime_to columns may be NULL. In that
                            // case Date, From or To is simply not assigned and keeps whatever the
                            // ProductAvailability constructor gives it.
                            if (!reader.IsDBNull(reader.GetOrdinal("date")))
                            {
                                availability.Date = reader.GetDateTime("date");
                            }
                            if (!reader.IsDBNull(reader.GetOrdinal("datetime_from")))
                            {
                                availability.From = reader.GetDateTime("datetime_from");
                            }
                            if (!reader.IsDBNull(reader.GetOrdinal("datetime_to")))
                            {
                                availability.To = reader.GetDateTime("datetime_to");
                            }

                            return availability;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Lists a product's recipe lines and adds name and unit from the joined stock_item. The
        /// join does not check the stock item's deleted flag. With no rows or an error the list
        /// comes back empty; an error during reading returns the lines read so far.
        /// </summary>
        public static List<RecipeItem> GetRecipe(int productId)
        {
            var items = new List<RecipeItem>();

            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("SELECT r.*, si.name, si.unit FROM product_recipe r JOIN stock_item si ON si.id = r.stock_item_id WHERE r.product_id = @product_id", connection))
                {
                    command.Parameters.AddWithValue("@product_id", productId);

                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only Id, StockItemId, Name, Unit and Quantity are filled in here.
                            // Price, Minimum and StockItemQuantity are left unset.
                            items.Add(new RecipeItem()
                            {
                                Id = reader.GetInt32("id"),
                                StockItemId = reader.GetInt32("stock_item_id"),
                                Name = reader.GetString("name"),
                                Unit = reader.GetString("unit"),
                                Quantity = reader.GetDecimal("quantity"),
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return items;
        }

        /// <summary>
        /// Counts non-deleted stock items using the same search and category filter that
        /// GetStockItems builds. It returns 0 both when nothing matches and when the query fails.
        /// </summary>
        public static int GetStockItemsCount(string search = null, string category = null)
        {
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    // Prepare criteria
                    var sql = "SELECT COUNT(*) FROM stock_item si WHERE deleted = 0";
                    // The search text is split on single spaces, and each word becomes its own
                    // LIKE test. The tests are joined with OR, so an item matches if its name
                    // contains any one word. For example, "red wine" gives "name LIKE @search0 OR
                    // name LIKE @search1" with values %red% and %wine%. Two spaces in a row
                    // produce an empty word, whose pattern %% matches every name.
                    List<string> searchWords = null;
                    if (search != null && search.Length > 0)
                    {
                        searchWords = search.Split(' ').ToList();
                        sql += " AND (";
                        for (var i = 0; i < searchWords.Count; i++)
                        {
                            sql += (i == 0 ? "" : " OR ") + String.Format("name LIKE @search{0}", i);
                        }
                        sql += ")";
                    }
                    if (category != null && category.Length > 0)
                    {
                        // The category filter is an exact match. A null or empty category adds no
                        // filter.
                        sql += " AND category = @category";
                    }

                    using (var command = new MySqlCommand(sql, connection))
                    {
                        // Add search parameters
                        if (searchWords != null && searchWords.Count > 0)
                        {
                            for (var i = 0; i < searchWords.Count; i++)
                            {
                                command.Parameters.AddWithValue(String.Format("@search{0}", i), "%" + searchWords[i] + "%");
                            }
                        }
                        if (category != null && category.Length > 0)
                        {
                            command.Parameters.AddWithValue("@category", category);
                        }

                        connection.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // COUNT(*) always returns one row, so the count is read from
                                // column 0 of that row.
                                return reader.GetInt32(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // Reached after an exception, or if no row could be read.
            return 0;
        }

        public static List<StockItem> GetStockItems(string search = null, string category = null, int? offset = null, int? limit = null)
        {
            var items = new List<StockItem>();

            try
            {
                // product_price and product_tax come from the product whose recipe row is the only
                // row for this stock item among non-deleted products. The NOT EXISTS check finds
                // no other such row. With none or with two or more, both values are NULL. When the
                // company pays VAT and prices include it, the price is divided by (1 + tax / 100);
                // for example, 121 with tax 21 gives 100. date_last_stocked is the newest positive
                // movement that has no receipt_id.
                using (var connection = new MySqlConnection(connectionString))
                {
                    // Prepare criteria
                    var sql = "SELECT *, (SELECT p.price" + (Program.Config.CompanyIsVatPayer && !Program.Config.PricesWithoutVat ? " / (1 + p.tax / 100)" : "") + " FROM product_recipe pr JOIN product p ON p.id = pr.product_id AND p.deleted = 0 WHERE pr.stock_item_id = si.id AND NOT EXISTS(SELECT * FROM product_recipe pr2 JOIN product p2 ON p2.id = pr2.product_id AND p2.deleted = 0 WHERE pr2.stock_item_id = si.id AND pr2.id != pr.id) LIMIT 1) AS product_price, (SELECT p.tax FROM product_recipe pr JOIN product p ON p.id = pr.product_id AND p.deleted = 0 WHERE pr.stock_item_id = si.id AND NOT EXISTS(SELECT * FROM product_recipe pr2 JOIN product p2 ON p2.id = pr2.product_id AND p2.deleted = 0 WHERE pr2.stock_item_id = si.id AND pr2.id != pr.id) LIMIT 1) AS product_tax, (SELECT sm.datetime FROM stock_movement sm WHERE sm.stock_item_id = si.id AND sm.receipt_id IS NULL AND sm.amount > 0 ORDER BY sm.datetime DESC LIMIT 1) date_last_stocked FROM stock_item si WHERE deleted = 0";
                    // The search and category filters are built exactly as in GetStockItemsCount.
                    List<string> searchWords = null;
                    if (search != null && search.Length > 0)
                    {
                        searchWords = search.Split(' ').ToList();
                        sql += " AND (";
                        for (var i = 0; i < searchWords.Count; i++)
                        {
                            sql += (i == 0 ? "" : " OR ") + String.Format("name LIKE @search{0}", i);
                        }
                        sql += ")";
                    }
                    if (category != null && category.Length > 0)
                    {
                        sql += " AND category = @category";
                    }
                    // Sorting by name happens before LIMIT, so each page is a slice of the
                    // name-ordered list.
                    sql += " ORDER BY name";
                    // Paging is applied only when both offset and limit are given; if either is
                    // null, all matching rows are returned. MySQL reads "LIMIT offset, count", so
                    // offset 40 and limit 20 return rows 41 to 60.
                    if (limit != null && offset != null)
                    {
                        sql += String.Format(" LIMIT {0}, {1}", offset, limit);
                    }

                    using (var command = new MySqlCommand(sql, connection))
                    {
                        // Add search parameters
                        if (searchWords != null && searchWords.Count > 0)
                        {
                            // Each search word gets a matching @searchN parameter wrapped in %
                            // wildcards, as in the count query.
                            for (var i = 0; i < searchWords.Count; i++)
                            {
                                command.Parameters.AddWithValue(String.Format("@search{0}", i), "%" + searchWords[i] + "%");
                            }
                        }
                        if (category != null && category.Length > 0)
                        {
                            command.Parameters.AddWithValue("@category", category);
                        }

                        connection.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = new StockItem()
                                {
                                    Id = reader.GetInt32("id"),
                                    Name = reader.GetString("name"),
                                    Unit = reader.GetString("unit"),
                                    Quantity = reader.GetDecimal("quantity"),
                                    Price = reader.GetDecimal("price"),
                                    ProductPrice = reader.IsDBNull(reader.GetOrdinal("product_price")) ? null : (decimal?)reader.GetDecimal("product_price"),
                                    ProductTax = reader.IsDBNull(reader.GetOrdinal("product_tax")) ? null : (decimal?)reader.GetDecimal("product_tax"),
                                    Alarm = reader.GetDecimal("alarm"),
                                    Category = reader.GetString("category")
                                };

                                // LastUpdate is set only when the item has at least one positive
                                // movement without a receipt, such as restocking through StockItem
                                // or InsertStockInvoice.
                                if (!reader.IsDBNull(reader.GetOrdinal("date_last_stocked")))
                                {
                                    item.LastUpdate = reader.GetDateTime("date_last_stocked");
                                }

                                items.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while reading keeps the items collected so far, so a partly filled list
                // can be returned.
                Logger.Log(ex);
            }

            return items;
        }

        /// <summary>
        /// Loads one stock item by id. The query does not check the deleted flag, so soft-deleted
        /// items are returned as well. ProductPrice and ProductTax are not filled in. The result is
        /// null when no row matches or on error.
        /// </summary>
        public static StockItem GetStockItem(int id)
        {
            StockItem item = null;
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("SELECT *, (SELECT sm.datetime FROM stock_movement sm WHERE sm.stock_item_id = si.id AND sm.receipt_id IS NULL AND sm.amount > 0 ORDER BY sm.datetime DESC LIMIT 1) date_last_stocked FROM stock_item si WHERE id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", id);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            item = new StockItem()
                            {
                                Id = reader.GetInt32("id"),
                                Name = reader.GetString("name"),
                                Unit = reader.GetString("unit"),
                                Quantity = reader.GetDecimal("quantity"),
                                Price = reader.GetDecimal("price"),
                                Alarm = reader.GetDecimal("alarm"),
                                Category = reader.GetString("category")
                            };
                            // The latest-stocking date uses the same subquery as GetStockItems and
                            // stays unset when there is no positive, receipt-less movement.
                            if (!reader.IsDBNull(reader.GetOrdinal("date_last_stocked")))
                            {
                                item.LastUpdate = reader.GetDateTime("date_last_stocked");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return item;
        }

        /// <summary>
        /// Returns the stock item used in a product's recipe, found through product_recipe by
        /// product id. Only the first row read is used. With several recipe rows and no ORDER BY,
        /// the query does not fix which one that is. The result is null when the product has no
        /// recipe or on error.
        /// </summary>
        public static StockItem GetProductStockItem(int id)
        {
            StockItem item = null;
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("SELECT si.*, (SELECT sm.datetime FROM stock_movement sm WHERE sm.stock_item_id = si.id AND sm.receipt_id IS NULL AND sm.amount > 0 ORDER BY sm.datetime DESC LIMIT 1) date_last_stocked FROM stock_item si JOIN product_recipe pr ON pr.stock_item_id = si.id WHERE pr.product_id = @product_id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@product_id", id);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            item = new StockItem()
                            {
                                Id = reader.GetInt32("id"),
                                Name = reader.GetString("name"),
                                Unit = reader.GetString("unit"),
                                Quantity = reader.GetDecimal("quantity"),
                                Price = reader.GetDecimal("price"),
                                Alarm = reader.GetDecimal("alarm"),
                                Category = reader.GetString("category")
                            };
                            // The date is filled in the same way as in GetStockItem.
                            if (!reader.IsDBNull(reader.GetOrdinal("date_last_stocked")))
                            {
                                item.LastUpdate = reader.GetDateTime("date_last_stocked");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return item;
        }

        /**
         * Add a new row to stock_item
         */
        public static int InsertStockItem(StockItem item)
        {
            // Creates a stock item whose quantity always starts at 0, so item.Quantity is ignored
            // and no stock_movement row is written. Stock is added afterwards through StockItem or
            // InsertStockInvoice. It returns the new auto-increment id, or 0 on error.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("INSERT INTO stock_item (name, quantity, unit, price, alarm, category) VALUES (@name, 0, @unit, @price, @alarm, @category)", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@name", item.Name);
                    command.Parameters.AddWithValue("@unit", item.Unit);
                    command.Parameters.AddWithValue("@price", item.Price);
                    command.Parameters.AddWithValue("@alarm", item.Alarm);
                    command.Parameters.AddWithValue("@category", item.Category);

                    command.ExecuteNonQuery();
                    return (int)command.LastInsertedId;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return 0;
        }

        /**
         * Update a row in stock_item
         */
        public static bool UpdateStockItem(StockItem item)
        {
            // Updates the descriptive fields and the alarm level of a stock item but never its
            // quantity, which only changes through the movement-writing methods. True is returned
            // even when no row has the given id.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("UPDATE stock_item SET name = @name, unit = @unit, price = @price, alarm = @alarm, category = @category WHERE id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", item.Id);
                    command.Parameters.AddWithValue("@name", item.Name);
                    command.Parameters.AddWithValue("@unit", item.Unit);
                    command.Parameters.AddWithValue("@price", item.Price);
                    command.Parameters.AddWithValue("@alarm", item.Alarm);
                    command.Parameters.AddWithValue("@category", item.Category);

                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /**
         * Soft-delete a row from stock_item
         */
        public static bool DeleteStockItem(int id)
        {
            // Sets the deleted flag only. Recipe rows that reference the item stay in
            // product_recipe, and GetStockItem can still load it by id.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("UPDATE stock_item SET deleted = 1 WHERE id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", id);

                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /**
         * Get categories from stock_item
         */
        public static List<string> GetStockCategories()
        {
            var items = new List<string>();

            // GROUP BY returns each category once. The != '' test drops empty categories and also
            // NULL ones, because a comparison with NULL is never true. The query sets no sort
            // order.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                using (var command = new MySqlCommand("SELECT category FROM stock_item WHERE category != '' AND deleted = 0 GROUP BY category", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            items.Add(reader.GetString(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return items;
        }

        /**
         * Stock an item
         */
        public static bool StockItem(int id, decimal quantity)
        {
            // Adds a quantity to a stock item and records it as a movement. A negative quantity
            // lowers the stock. For example, stock 10 and quantity 4 gives 14 and a +4 movement.
            // The update and the insert run one after the other without a transaction.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // Update quantity
                    using (var command = new MySqlCommand("UPDATE stock_item SET quantity = quantity + (@quantity) WHERE id = @id", connection))
                    {
                        command.Parameters.AddWithValue("@id", id);
                        command.Parameters.AddWithValue("@quantity", quantity);
                        command.ExecuteNonQuery();
                    }

                    // Insert stock movement
                    using (var command = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, datetime, amount) VALUES (@id, NOW(), @amount)", connection))
                    {
                        command.Parameters.AddWithValue("@id", id);
                        command.Parameters.AddWithValue("@amount", quantity);
                        command.ExecuteNonQuery();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /**
         *  Save a stock invoice and its movements
         */
        public static bool InsertStockInvoice(List<StockMovement> movements, int? stockSupplierId = null)
        {
            // Records a stock delivery. One stock_invoice row is written first, then each movement
            // either creates a new stock item or raises an existing one's quantity. Each movement
            // is then logged against the invoice. True is returned after the commit, and false on
            // any logged error.
            try
            {
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // Start transaction
                    var transaction = connection.BeginTransaction();

                    // Insert stock invoice
                    var invoiceId = 0;
                    using (var command = new MySqlCommand("INSERT INTO stock_invoice (datetime, stock_supplier_id) VALUES (NOW(), @stock_supplier_id)", connection))
                    {
                        command.Parameters.AddWithValue("@stock_supplier_id", stockSupplierId);
                        command.ExecuteNonQuery();
                        // The invoice id is kept so every movement row below can reference this
                        // invoice.
                        invoiceId = (int)command.LastInsertedId;
                    }

                    foreach (var movement in movements)
                    {
                        // Create stock item
                        if (movement.Item.Id == 0)
                        {
                            using (var command = new MySqlCommand("INSERT INTO stock_item (name, quantity, unit, alarm, category) VALUES (@name, @quantity, @unit, @alarm, @category)", connection))
                            {
                                command.Parameters.AddWithValue("@name", movement.Item.Name);
                                command.Parameters.AddWithValue("@quantity", movement.Amount);
                                command.Parameters.AddWithValue("@unit", movement.Item.Unit);
                                command.Parameters.AddWithValue("@alarm", movement.Item.Alarm);
                                command.Parameters.AddWithValue("@category", movement.Item.Category);

                                command.ExecuteNonQuery();
                                // The new id is written back into the movement's item so the
                                // movement row and the caller both see it.
                                movement.Item.Id = (int)command.LastInsertedId;
                            }
                        }
                        // Increase quantity
                        else {
                            // An existing item's quantity is increased by the delivered amount in
                            // place, as in StockItem.
                            using (var command = new MySqlCommand("UPDATE stock_item SET quantity = quantity + (@quantity) WHERE id = @id", connection))
                            {
                                command.Parameters.AddWithValue("@id", movement.Item.Id);
                                command.Parameters.AddWithValue("@quantity", movement.Amount);
                                command.ExecuteNonQuery();
                            }
                        }

                        // Insert stock movement
                        using (var command = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, stock_invoice_id, datetime, amount) VALUES (@stock_item_id, @stock_invoice_id, NOW(), @amount)", connection))
                        {
                            command.Parameters.AddWithValue("@stock_item_id", movement.Item.Id);
                            command.Parameters.AddWithValue("@stock_invoice_id", invoiceId);
                            command.Parameters.AddWithValue("@amount", movement.Amount);
                            command.ExecuteNonQuery();
                        }
                    }

                    // Commit transaction
                    transaction.Commit();

                    // True is returned only after every movement has been written and the
                    // transaction committed.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }
    }
}
