/*
 * Looks up products for search and bar-code scanning. Two search methods turn space-separated
 * search text into one LIKE condition per word, joined by AND, and skip soft-deleted products.
 * They use offset to pick the nth match, so a caller can step through results by calling again
 * with a larger offset. Two bulk methods build bar-code-oriented tables with a stock quantity
 * taken from the product's recipe. Every method logs and swallows exceptions, returning an empty
 * collection or null.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Text;

namespace SyroFen.CytaVik.Repositories
{
    class ProductRepository
    {
        /// <summary>
        /// Lists the names of products that have no product_recipe row at all, sorted by name; the
        /// deleted flag is not checked here.
        /// </summary>
        public static List<string> GetAllNamesWithoutRecipe()
        {
            var list = new List<string>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT name FROM product WHERE NOT EXISTS(SELECT * FROM product_recipe WHERE product_recipe.product_id = id) ORDER BY name", conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                list.Add(reader.GetString(0));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return list;
        }

        public static string GetName(string search, int offset)
        {
            try
            {
                var query = "SELECT name FROM product WHERE";
                // Split keeps empty entries, so two adjacent spaces produce an empty term whose
                // pattern "%%" matches every name.
                var terms = search.Split(' ');
                for (var i = 0; i < terms.Length; i++)
                {
                    if (i > 0)
                    {
                        query += " AND";
                    }
                    query += string.Format(" name LIKE @s_{0}", i);
                }
                // offset is the zero-based number of matches to skip; LIMIT offset, 1 then returns
                // at most one row.
                query += " AND deleted = 0 LIMIT " + offset + ", 1";
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        conn.Open();
                        for (var i = 0; i < terms.Length; i++)
                        {
                            // Parameter names must match the @s_i placeholders generated by the
                            // loop above, index for index.
                            cmd.Parameters.AddWithValue("@s_" + i, "%" + terms[i] + "%");
                        }
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                return reader.GetString(0);
                            }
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
        /// Same search and paging as GetName, but returns a SimpleProduct. All of the product's bar
        /// codes come back in one column joined by '|' through GROUP_CONCAT, and
        /// Product.ParseBarCodes splits them again; a product with no bar code gets null BarCodes.
        /// The stored color integer is read as an ARGB value.
        /// </summary>
        public static SimpleProduct GetSimpleProduct(string search, int offset)
        {
            try
            {
                var query = "SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color FROM product p WHERE";
                var terms = search.Split(' ');
                for (var i = 0; i < terms.Length; i++)
                {
                    if (i > 0)
                    {
                        query += " AND";
                    }
                    query += string.Format(" p.name LIKE @s_{0}", i);
                }
                query += " AND p.deleted = 0 LIMIT " + offset + ", 1";
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        conn.Open();
                        for (var i = 0; i < terms.Length; i++)
                        {
                            cmd.Parameters.AddWithValue("@s_" + i, "%" + terms[i] + "%");
                        }
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return new SimpleProduct
                                {
                                    Id = reader.GetInt32("id"),
                                    Number = reader.GetInt32("number"),
                                    BarCodes = reader.IsDBNull(reader.GetOrdinal("bar_codes")) ? null : Product.ParseBarCodes(reader.GetString("bar_codes"), '|', false),
                                    Name = reader.GetString("name"),
                                    Price = reader.GetDecimal("price"),
                                    Tax = reader.GetDecimal("tax"),
                                    Unit = reader.GetString("unit"),
                                    Color = Color.FromArgb(reader.GetInt32("color"))
                                };
                            }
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
        /// Builds a lookup from bar code to (product id, name, price, stock quantity) for scanning.
        /// Quantity is that of one stock item linked through product_recipe, or 0 when the product
        /// has no recipe; with several recipe items, LIMIT 1 picks just one of them.
        /// </summary>
        public static Dictionary<string, Tuple<int, string, decimal, decimal>> GetAll_Id_Name_Price_Quantity_ByBarCode()
        {
            var dictionary = new Dictionary<string, Tuple<int, string, decimal, decimal>>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    var query = "SELECT pbc.code, p.id, p.name, p.price, IFNULL((SELECT si.quantity FROM stock_item si JOIN product_recipe pr ON pr.stock_item_id = si.id WHERE pr.product_id = p.id LIMIT 1), 0) quantity FROM product_bar_code pbc JOIN product p ON p.id = pbc.product_id";
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A bar code returned more than once keeps the first row read;
                                // later rows are skipped rather than raising from Add.
                                if (!dictionary.ContainsKey(reader.GetString(0)))
                                {
                                    dictionary.Add(reader.GetString(0), new Tuple<int, string, decimal, decimal>(reader.GetInt32(1), reader.GetString(2), reader.GetDecimal(3), reader.GetDecimal(4)));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return dictionary;
        }

        /// <summary>
        /// Returns one row per non-deleted product: its first bar code (or an empty string when it
        /// has none), name, price, and recipe stock quantity, computed the same way as in
        /// GetAll_Id_Name_Price_Quantity_ByBarCode.
        /// </summary>
        public static List<Tuple<string, string, decimal, decimal>> GetAll_BarCode_Name_Price_Quantity()
        {
            var list = new List<Tuple<string, string, decimal, decimal>>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    var query = "SELECT (SELECT code FROM product_bar_code WHERE product_id = p.id LIMIT 1) bar_code, p.name, p.price, IFNULL((SELECT si.quantity FROM stock_item si JOIN product_recipe pr ON pr.stock_item_id = si.id WHERE pr.product_id = p.id LIMIT 1), 0) quantity FROM product p WHERE p.deleted = 0";
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                list.Add(new Tuple<string, string, decimal, decimal>(reader.IsDBNull(0) ? string.Empty : reader.GetString(0), reader.GetString(1), reader.GetDecimal(2), reader.GetDecimal(3)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return list;
        }
    }
}
