/*
 * Builds sales summaries from receipt items: per product, per category and per table, either for
 * receipts not yet tied to a statement or for a date range narrowed by a Filter. The filtered
 * methods assemble their SQL in three parts: a fixed SELECT with the date condition, the extra
 * conditions from GetFilterSql, and a GROUP BY tail. After the connection is open they bind @from,
 * @to and @search through AddFilterToCommand. The parameter names in the SQL text must match what
 * AddFilterToCommand adds, so the two helpers change together. Every method logs exceptions and
 * returns whatever list it has built so far.
 */
using System;
using System.Collections.Generic;
using SyroFen.CytaVik.Data.Statistics;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.Repositories
{
    class StatisticsRepository
    {
        /// <summary>
        /// Summarises receipt items whose receipt has no statement_id. VAT per group is the gross
        /// amount minus the net amount, with tax stored as a percentage: quantity 2 at price 121
        /// with tax 21 gives 242 - 242/1.21 = 42. Rows group by product and unit, and items without
        /// a product_id are further split by their own price. Groups whose quantity sums to zero,
        /// such as a sale and its full reversal, are dropped by HAVING.
        /// </summary>
        public static List<Item> GetSalesStatisticsByProductsFromLastStatement()
        {
            var items = new List<Item>();

            try
            {
                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT SUM(ri.quantity) quantity, ri.name, IFNULL(IF(c1.parent_id IS NULL, c1.id, c1.parent_id), 0) category_id, IF(c1.parent_id IS NULL, c1.name, c2.name) category_name, IF(c1.parent_id IS NULL, NULL, c1.name) subcategory_name, SUM(ri.quantity * ri.price) price, SUM(ri.quantity * ri.price - ri.quantity * ri.price / (1 + ri.tax / 100)) vat, ri.unit FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c1 ON c1.id = p.category_id LEFT JOIN category c2 ON c2.id = c1.parent_id LEFT JOIN(order_item oi, `order` o) ON oi.id = ri.order_item_id AND o.id = oi.order_id WHERE r.statement_id IS NULL GROUP BY ri.product_id, IF(ri.product_id IS NULL, ri.price, 0), ri.unit HAVING quantity != 0 ORDER BY ri.price DESC", connection))
                    {
                        connection.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // category_id is the top-level category: the item's own category
                                // when it has no parent, otherwise the parent, and 0 when there is
                                // no product or category. subcategory_name is set only in the
                                // parent case, so both name columns are read with null checks.
                                items.Add(new Item
                                {
                                    Quantity = reader.GetDecimal("quantity"),
                                    Name = reader.GetString("name"),
                                    CategoryId = reader.GetInt32("category_id"),
                                    CategoryName = reader.IsDBNull(reader.GetOrdinal("category_name")) ? null : reader.GetString("category_name"),
                                    SubcategoryName = reader.IsDBNull(reader.GetOrdinal("subcategory_name")) ? null : reader.GetString("subcategory_name"),
                                    Price = reader.GetDecimal("price"),
                                    VAT = reader.GetDecimal("vat"),
                                    Unit = reader.GetString("unit"),
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return items;
        }

        /// <summary>
        /// Gives the same per-product summary as the statement-less query, but for receipts dated
        /// within the filter's From and To, narrowed by any search, category and table conditions
        /// the filter carries.
        /// </summary>
        public static List<Item> GetSalesStatisticsByProducts(Filter filter)
        {
            var items = new List<Item>();

            try
            {
                // The upper bound is the midnight after DATE(@to), so every receipt on the To day
                // counts whatever its time. The order join lets table conditions from GetFilterSql
                // refer to o.table_id.
                var sql = "SELECT SUM(ri.quantity) quantity, ri.name, IFNULL(IF(c1.parent_id IS NULL, c1.id, c1.parent_id), 0) category_id, IF(c1.parent_id IS NULL, c1.name, c2.name) category_name, IF(c1.parent_id IS NULL, NULL, c1.name) subcategory_name, SUM(ri.quantity * ri.price) price, SUM(ri.quantity * ri.price - ri.quantity * ri.price / (1 + ri.tax / 100)) vat, ri.unit FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c1 ON c1.id = p.category_id LEFT JOIN category c2 ON c2.id = c1.parent_id LEFT JOIN (order_item oi, `order` o) ON oi.id = ri.order_item_id AND o.id = oi.order_id WHERE r.datetime >= @from AND r.datetime < DATE(@to) + INTERVAL 1 DAY";
                // Each filter fragment begins with AND, so it must go after the WHERE conditions
                // and before the GROUP BY tail.
                sql += GetFilterSql(filter);
                sql += " GROUP BY ri.product_id, IF(ri.product_id IS NULL, ri.price, 0), ri.unit HAVING quantity != 0 ORDER BY ri.price DESC";

                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(sql, connection))
                    {
                        connection.Open();

                        // Parameters are added once the text is final. @search is needed only when
                        // GetFilterSql added the LIKE clause, and both helpers test Search the
                        // same way.
                        AddFilterToCommand(filter, cmd);

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                items.Add(new Item
                                {
                                    Quantity = reader.GetDecimal("quantity"),
                                    Name = reader.GetString("name"),
                                    CategoryId = reader.GetInt32("category_id"),
                                    CategoryName = reader.IsDBNull(reader.GetOrdinal("category_name")) ? null : reader.GetString("category_name"),
                                    SubcategoryName = reader.IsDBNull(reader.GetOrdinal("subcategory_name")) ? null : reader.GetString("subcategory_name"),
                                    Price = reader.GetDecimal("price"),
                                    VAT = reader.GetDecimal("vat"),
                                    Unit = reader.GetString("unit"),
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return items;
        }

        /// <summary>
        /// Groups filtered sales by category and parent category, giving one Category per
        /// category/subcategory pair with gross price and VAT. Items without a product or category
        /// fall into one group whose names are both null.
        /// </summary>
        public static List<Category> GetSalesStatisticsByCategories(Filter filter)
        {
            var categories = new List<Category>();

            try
            {
                var sql = "SELECT SUM(ri.quantity) quantity, IF(c1.parent_id IS NULL, c1.name, c2.name) category_name, IF(c1.parent_id IS NULL, NULL, c1.name) subcategory_name, SUM(ri.quantity * ri.price) price, SUM(ri.quantity * ri.price - ri.quantity * ri.price / (1 + ri.tax / 100)) vat FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c1 ON c1.id = p.category_id LEFT JOIN category c2 ON c2.id = c1.parent_id LEFT JOIN (order_item oi, `order` o, `table` t) ON oi.id = ri.order_item_id AND o.id = oi.order_id AND t.id = o.table_id WHERE r.datetime >= @from AND r.datetime < DATE(@to) + INTERVAL 1 DAY";
                sql += GetFilterSql(filter);
                sql += " GROUP BY c1.id, c2.id HAVING quantity != 0 ORDER BY ri.price DESC";

                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(sql, connection))
                    {
                        connection.Open();

                        AddFilterToCommand(filter, cmd);

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                categories.Add(new Category(reader.IsDBNull(reader.GetOrdinal("category_name")) ? null : reader.GetString("category_name"), reader.IsDBNull(reader.GetOrdinal("subcategory_name")) ? null : reader.GetString("subcategory_name"), reader.GetDecimal("price"), reader.GetDecimal("vat")));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return categories;
        }

        /// <summary>
        /// Sums filtered sales per table name. Items not linked to an order with a table share one
        /// group whose name is null, which is passed on to Table as a null name.
        /// </summary>
        public static List<Table> GetSalesStatisticsByTables(Filter filter)
        {
            var tables = new List<Table>();

            try
            {
                var sql = "SELECT t.name table_name, SUM(ri.quantity) quantity, SUM(ri.quantity * ri.price) price, SUM(ri.quantity * ri.price - ri.quantity * ri.price / (1 + ri.tax / 100)) vat FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c1 ON c1.id = p.category_id LEFT JOIN category c2 ON c2.id = c1.parent_id LEFT JOIN (order_item oi, `order` o, `table` t) ON oi.id = ri.order_item_id AND o.id = oi.order_id AND t.id = o.table_id WHERE r.datetime >= @from AND r.datetime < DATE(@to) + INTERVAL 1 DAY";
                sql += GetFilterSql(filter);
                sql += " GROUP BY t.name HAVING quantity != 0 ORDER BY ri.price DESC";

                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(sql, connection))
                    {
                        connection.Open();

                        AddFilterToCommand(filter, cmd);

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                tables.Add(new Table(reader.IsDBNull(reader.GetOrdinal("table_name")) ? null : reader.GetString("table_name"), reader.GetDecimal("price"), reader.GetDecimal("vat")));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return tables;
        }

        /// <summary>
        /// Returns extra WHERE conditions, each starting with " AND ", or an empty string when the
        /// filter sets none. Categories and tables become OR lists of ids written into the text,
        /// and a null entry stands for "none": a category list holding id 3 and a null gives " AND
        /// (ri.category_id = 3 OR ri.category_id IS NULL)".
        /// </summary>
        private static String GetFilterSql(Filter filter)
        {
            var sql = String.Empty;

            if (filter.Search != null && filter.Search.Length > 0)
            {
                sql += " AND ri.name LIKE @search";
            }

            if (filter.Categories != null && filter.Categories.Count > 0)
            {
                // Ids are formatted into the SQL text rather than bound, so this list needs no
                // matching parameters in AddFilterToCommand.
                sql += " AND (" + String.Join(" OR ", Array.ConvertAll(filter.Categories.ToArray(), x => x == null ? "ri.category_id IS NULL" : String.Format("ri.category_id = {0}", x.Id))) + ")";
            }

            if (filter.Tables != null && filter.Tables.Count > 0)
            {
                // Conditions on o.table_id fit only queries that left-join the order table. A null
                // entry selects items with no order, or with an order that has no table.
                sql += " AND (" + String.Join(" OR ", Array.ConvertAll(filter.Tables.ToArray(), x => x == null ? "o.table_id IS NULL" : String.Format("o.table_id = {0}", x.Id))) + ")";
            }

            return sql;
        }

        private static void AddFilterToCommand(Filter filter, MySqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@from", filter.From);
            cmd.Parameters.AddWithValue("@to", filter.To);

            if (filter.Search != null && filter.Search.Length > 0)
            {
                // Wrapping the search text in % makes LIKE match it anywhere in the item name.
                cmd.Parameters.AddWithValue("@search", "%" + filter.Search + "%");
            }
        }
    }
}
