/*
 * Reads and writes product rows in a MySQL database for the static partial Database class, sharing
 * only its connectionString. Each method opens its own connection, builds parameterized SQL, maps
 * the rows and, on any exception, logs through Logger.Log and returns a fallback (0, an empty list
 * or false), so callers cannot tell a failure from an empty result. The read methods share one
 * filter shape: non-deleted products, an optional category that also takes in its direct child
 * categories, and an optional name substring. The simple-product reads also keep only products
 * that are valid and available at the current moment according to product_available. The write
 * methods store the product row and replace its bar codes inside a transaction, change single
 * columns, or bulk-edit many products and then replace each one's availability row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /// <summary>
        /// Counts non-deleted products whose category_id equals categoryId exactly, so products in
        /// child categories are not counted, unlike GetProductsCount. Returns 0 both for an empty
        /// category and after a logged error.
        /// </summary>
        public static int GetProductsCountInCategory(int categoryId)
        {
            try
            {
                // Each call gets its own connection and command; the using blocks dispose them
                // whether the method returns or throws.
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT COUNT(id) FROM product WHERE deleted = 0 AND category_id = @category_id", connection))
                {
                    command.Parameters.AddWithValue("@category_id", categoryId);
                    connection.Open();

                    // A COUNT without GROUP BY yields exactly one row, so Read normally succeeds;
                    // the check only guards the fallthrough to 0.
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return reader.GetInt32(0);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // Reached only when the query threw or produced no row.
            return 0;
        }

        /// <summary>
        /// Collects every distinct, non-empty note that order items of this product have carried,
        /// sorted alphabetically. Rows whose note is NULL are dropped as well, because NULL != ''
        /// is not true in SQL.
        /// </summary>
        public static List<string> GetProductNotes(int id)
        {
            // Created before the try, so if reading fails partway the notes read so far are still
            // returned after the error is logged.
            List<string> items = new List<string>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT DISTINCT note FROM order_item WHERE product_id = @id AND note != '' ORDER BY note", connection))
                {
                    command.Parameters.AddWithValue("@id", id);
                    connection.Open();

                    using (MySqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            items.Add(reader.GetString(0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return items;
        }

        /// <summary>
        /// Counts the same rows GetProducts returns for the same categoryId and search, so a caller
        /// can combine the two for paging. A categoryId of 0 means no category filter at all.
        /// </summary>
        public static int GetProductsCount(int categoryId = 0, string search = null)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    // The LEFT JOIN matches at most one category per product by id, so it does not
                    // change the count.
                    string query = "SELECT COUNT(*) FROM product p LEFT JOIN category c ON c.id = p.category_id WHERE p.deleted = 0";

                    // Matches the category itself and its direct children only; grandchild
                    // categories are not reached.
                    if (categoryId != 0)
                        query += " AND (category_id = @category_id OR category_id IN (SELECT id FROM category WHERE parent_id = @category_id))";

                    // Null and empty search are both treated as no search.
                    if (search != null && search.Length > 0)
                        query += " AND p.name LIKE @search";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        // Parameters are added under exactly the same conditions as the SQL
                        // fragments, so every placeholder in the query has a value and no unused
                        // one is bound.
                        if (categoryId != 0)
                            command.Parameters.AddWithValue("@category_id", categoryId);

                        // Wrapping in % makes this a substring match, for example "ab" becomes
                        // "%ab%". Any % or _ inside the search text itself also acts as a LIKE
                        // wildcard.
                        if (search != null && search.Length > 0)
                            command.Parameters.AddWithValue("@search", "%" + search + "%");

                        connection.Open();

                        using (MySqlDataReader reader = command.ExecuteReader())
                            if (reader.Read())
                                return reader.GetInt32(0);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return 0;
        }

        /// <summary>
        /// Returns full Product objects with their category, bar codes and availability. The
        /// filters match GetProductsCount; paging is applied only when both offset and limit are
        /// given.
        /// </summary>
        public static List<Product> GetProducts(int categoryId = 0, string search = null, int? offset = null, int? limit = null)
        {
            List<Product> products = new List<Product>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    // The correlated subquery joins all of a product's bar codes into one
                    // '|'-separated string, which is NULL when the product has none. Category
                    // columns come back NULL for products without a category because of the LEFT
                    // JOIN.
                    string query =
                        "SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color, p.attributes, p.valid, p.category_id, c.parent_id category_parent_id, c.order category_order, c.name category_name, c.tax category_tax" +
                        " FROM product p" +
                        " LEFT JOIN category c ON c.id = p.category_id" +
                        " WHERE p.deleted = 0";

                    if (categoryId != 0)
                        query += " AND (category_id = @category_id OR category_id IN (SELECT id FROM category WHERE parent_id = @category_id))";

                    if (search != null && search.Length > 0)
                        query += " AND p.name LIKE @search";

                    // A fixed order by id keeps consecutive pages from overlapping or skipping
                    // rows.
                    query += " ORDER BY p.id";

                    // This uses MySQL's LIMIT offset, count form: offset 20 and limit 10 give "
                    // LIMIT 20, 10", which returns the 21st through 30th product by id. Both
                    // values are ints, so they are formatted straight into the SQL.
                    if (limit != null && offset != null)
                        query += string.Format(" LIMIT {0}, {1}", offset, limit);

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        if (categoryId != 0)
                            command.Parameters.AddWithValue("@category_id", categoryId);

                        if (search != null && search.Length > 0)
                            command.Parameters.AddWithValue("@search", "%" + search + "%");

                        connection.Open();

                        // GetProductAvailability is called once for every row while this reader is
                        // still open, so N products cost N further calls.
                        using (MySqlDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                products.Add(new Product
                                {
                                    Id = reader.GetInt32("id"),
                                    Number = reader.GetInt32("number"),
                                    BarCodes = reader.IsDBNull(reader.GetOrdinal("bar_codes")) ? null : Product.ParseBarCodes(reader.GetString("bar_codes"), '|', false),
                                    Category = !reader.IsDBNull(reader.GetOrdinal("category_id")) ? new Category
                                    {
                                        Id = reader.GetInt32("category_id"),
                                        Name = reader.GetString("category_name"),
                                        Order = reader.GetInt32("category_order"),
                                        Tax = reader.GetDecimal("category_tax")
                                    } : null,
                                    Availability = GetProductAvailability(reader.GetInt32("id")),
                                    Name = reader.GetString("name"),
                                    Price = reader.GetDecimal("price"),
                                    Tax = reader.GetDecimal("tax"),
                                    Unit = reader.GetString("unit"),
                                    Color = Color.FromArgb(reader.GetInt32("color")),
                                    Attributes = reader.GetString("attributes"),
                                    Valid = reader.GetBoolean("valid")
                                });
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return products;
        }

        /// <summary>
        /// Returns non-deleted products in any of the given categories or in their direct children,
        /// ordered by id and without paging. A null or empty list returns an empty result without
        /// touching the database.
        /// </summary>
        public static List<Product> GetProducts(List<Category> categories)
        {
            List<Product> products = new List<Product>();
            // Returning here also avoids building "AND ( )", which would be invalid SQL.
            if (categories == null || categories.Count() == 0)
                return products;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    string query =
                        "SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color, p.attributes, p.valid, p.category_id, c.parent_id category_parent_id, c.order category_order, c.name category_name, c.tax category_tax" +
                        " FROM product p" +
                        " LEFT JOIN category c ON c.id = p.category_id" +
                        " WHERE p.deleted = 0";

                    // Builds one bracketed OR group with a numbered parameter per category. For
                    // two categories the WHERE clause ends in "AND ((category_id = @category_id_0
                    // OR ... @category_id_0)) OR (category_id = @category_id_1 OR ...
                    // @category_id_1)) )". Both format slots receive the same index.
                    query += " AND (";
                    for (int i = 0; i < categories.Count(); i++)
                        query += (i == 0 ? "" : " OR ") + string.Format("(category_id = @category_id_{0} OR category_id IN (SELECT id FROM category WHERE parent_id = @category_id_{1}))", i, i);
                    query += " )";

                    query += " ORDER BY p.id";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        // The parameter names must use the same indices as the loop that built the
                        // query, so that each @category_id_i is bound to categories[i].Id.
                        for (int i = 0; i < categories.Count(); i++)
                            command.Parameters.AddWithValue("@category_id_" + i, categories[i].Id);

                        connection.Open();

                        using (MySqlDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                products.Add(new Product
                                {
                                    Id = reader.GetInt32("id"),
                                    Number = reader.GetInt32("number"),
                                    BarCodes = reader.IsDBNull(reader.GetOrdinal("bar_codes")) ? null : Product.ParseBarCodes(reader.GetString("bar_codes"), '|', false),
                                    Category = !reader.IsDBNull(reader.GetOrdinal("category_id")) ? new Category
                                    {
                                        Id = reader.GetInt32("category_id"),
                                        Name = reader.GetString("category_name"),
                                        Order = reader.GetInt32("category_order"),
                                        Tax = reader.GetDecimal("category_tax")
                                    } : null,
                                    Availability = GetProductAvailability(reader.GetInt32("id")),
                                    Name = reader.GetString("name"),
                                    Price = reader.GetDecimal("price"),
                                    Tax = reader.GetDecimal("tax"),
                                    Unit = reader.GetString("unit"),
                                    Color = Color.FromArgb(reader.GetInt32("color")),
                                    Attributes = reader.GetString("attributes"),
                                    Valid = reader.GetBoolean("valid")
                                });
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return products;
        }

        /// <summary>
        /// Returns lightweight products that are valid, not deleted and available right now, sorted
        /// by name. The category meaning differs from GetProducts: 0 selects top-level products
        /// instead of all products.
        /// </summary>
        public static List<SimpleProduct> GetSimpleProducts(int categoryId = 0, string search = null)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    string day;

                    // Maps today's weekday to a product_available column name. day only ever holds
                    // one of these seven literals, which is why it can be concatenated into the
                    // SQL below.
                    switch (DateTime.Now.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            day = "monday";
                            break;
                        case DayOfWeek.Tuesday:
                            day = "tuesday";
                            break;
                        case DayOfWeek.Wednesday:
                            day = "wednesday";
                            break;
                        case DayOfWeek.Thursday:
                            day = "thursday";
                            break;
                        case DayOfWeek.Friday:
                            day = "friday";
                            break;
                        case DayOfWeek.Saturday:
                            day = "saturday";
                            break;
                        case DayOfWeek.Sunday:
                        // Sunday and the default share one branch, so day is always assigned
                        // before it is used.
                        default:
                            day = "sunday";
                            break;
                    }

                    // A product passes when it has no product_available row, when its row's date
                    // equals today, or when the row has no date, now lies strictly between
                    // datetime_from and datetime_to, and today's weekday flag is 1. For example, a
                    // dated-null row with a current window but wednesday = 0 hides the product on
                    // Wednesdays. UpdateProductAvailability keeps at most one row per product, so
                    // the join normally adds no duplicates.
                    string query =
                        "SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color" +
                        " FROM product p" +
                        " LEFT JOIN (SELECT * FROM product_available) pa ON pa.product_id = p.id" +
                        " WHERE p.deleted = 0 AND p.valid = 1 AND (pa.id IS NULL OR ((pa.date IS NOT NULL AND pa.date = CURDATE()) OR (pa.date IS NULL AND pa.datetime_from < NOW() AND pa.datetime_to > NOW() AND pa." + day + " = 1)))";

                    // With categoryId 0 this keeps products with no category and products whose
                    // category is a non-deleted root category (no parent).
                    if (categoryId == 0)
                        query += " AND (p.category_id IS NULL OR p.category_id IN (SELECT id FROM category WHERE parent_id IS NULL AND deleted = 0))";
                    else
                        query += " AND (p.category_id = @category_id OR p.category_id IN (SELECT id FROM category WHERE parent_id = @category_id))";

                    if (search != null && search.Length > 0)
                        query += " AND p.name LIKE @search";

                    // Ordered by name rather than by id as in GetProducts.
                    query += " ORDER BY p.name";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        // Bound only in the nonzero case, because only that branch of the query
                        // contains @category_id.
                        if (categoryId != 0)
                            command.Parameters.AddWithValue("@category_id", categoryId);

                        if (search != null && search.Length > 0)
                            command.Parameters.AddWithValue("@search", "%" + search + "%");

                        connection.Open();

                        // ReadSimpleProducts turns the eight selected columns into SimpleProduct
                        // objects. Returning inside the using blocks still disposes the reader,
                        // the command and the connection.
                        using (MySqlDataReader reader = command.ExecuteReader())
                            return reader.ReadSimpleProducts();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // An empty list stands for a failed query as well as for no matches.
            return new List<SimpleProduct>();
        }

        /// <summary>
        /// Applies the same now-available filter as GetSimpleProducts, excluding products in the
        /// given category and in the categories picked by the nested subquery, which includes those
        /// whose parent_id is that category.
        /// </summary>
        public static List<SimpleProduct> GetSimpleProductsNotInCategoryGroup(int categoryGroupId)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    // This is the same weekday-to-column mapping as in GetSimpleProducts; day
                    // holds only these literals.
                    string day;

                    switch (DateTime.Now.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            day = "monday";
                            break;
                        case DayOfWeek.Tuesday:
                            day = "tuesday";
                            break;
                        case DayOfWeek.Wednesday:
                            day = "wednesday";
                            break;
                        case DayOfWeek.Thursday:
                            day = "thursday";
                            break;
                        case DayOfWeek.Friday:
                            day = "friday";
                            break;
                        case DayOfWeek.Saturday:
                            day = "saturday";
                            break;
                        case DayOfWeek.Sunday:
                        default:
                            day = "sunday";
                            break;
                    }

                    // The condition c.deleted = 0 is false for products without a category, since
                    // c.deleted is NULL for them, and p.category_id != @category_id is NULL for
                    // them as well, so uncategorized products never appear here.
                    string query =
                        "SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color" +
                        " FROM product p" +
                        " LEFT JOIN (SELECT * FROM product_available) pa ON pa.product_id = p.id" +
                        " LEFT JOIN category c ON c.id = p.category_id" +
                        " WHERE p.deleted = 0 AND p.valid = 1 AND c.deleted = 0 AND (pa.id IS NULL OR ((pa.date IS NOT NULL AND pa.date = CURDATE()) OR (pa.date IS NULL AND pa.datetime_from < NOW() AND pa.datetime_to > NOW() AND pa." + day + " = 1))) AND p.category_id != @category_id AND p.category_id NOT IN (SELECT c1.id FROM category c1 WHERE c1.parent_id = @category_id OR c1.parent_id IN (SELECT c2.id FROM category c2 WHERE c2.parent_id = c1.id))" +
                        " ORDER BY p.name";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        // The single parameter serves both places @category_id occurs in the
                        // query.
                        command.Parameters.AddWithValue("@category_id", categoryGroupId);

                        connection.Open();

                        using (MySqlDataReader reader = command.ExecuteReader())
                            return reader.ReadSimpleProducts();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return new List<SimpleProduct>();
        }

        /// <summary>
        /// Returns the now-available, valid, non-deleted products whose category is flagged hot,
        /// ordered by that category's order and then by product name.
        /// </summary>
        public static List<SimpleProduct> GetHotProducts()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    // This is the same weekday-to-column mapping used by the other simple-product
                    // reads.
                    string day;

                    switch (DateTime.Now.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            day = "monday";
                            break;
                        case DayOfWeek.Tuesday:
                            day = "tuesday";
                            break;
                        case DayOfWeek.Wednesday:
                            day = "wednesday";
                            break;
                        case DayOfWeek.Thursday:
                            day = "thursday";
                            break;
                        case DayOfWeek.Friday:
                            day = "friday";
                            break;
                        case DayOfWeek.Saturday:
                            day = "saturday";
                            break;
                        case DayOfWeek.Sunday:
                        default:
                            day = "sunday";
                            break;
                    }

                    // The inner JOIN with c.hot = 1 drops products without a category and products
                    // in categories that are not hot.
                    string query =
                        "SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color" +
                        " FROM product p" +
                        " LEFT JOIN (SELECT * FROM product_available) pa ON pa.product_id = p.id" +
                        " JOIN category c ON c.id = p.category_id AND c.hot = 1" +
                        " WHERE p.deleted = 0 AND p.valid = 1 AND (pa.id IS NULL OR ((pa.date IS NOT NULL AND pa.date = CURDATE()) OR (pa.date IS NULL AND pa.datetime_from < NOW() AND pa.datetime_to > NOW() AND pa." + day + " = 1)))" +
                        " ORDER BY c.order, p.name";

                    // The query has no parameters; everything it depends on is either the current
                    // time on the server or the day literal.
                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        connection.Open();

                        using (MySqlDataReader reader = command.ExecuteReader())
                            return reader.ReadSimpleProducts();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return new List<SimpleProduct>();
        }

        /// <summary>
        /// Inserts the product row and its bar codes and returns the new product id, or 0 if
        /// anything failed. Color is not written, so the new row gets the column's default.
        /// </summary>
        public static int InsertProduct(Product product)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // The product insert and the bar-code insert are committed together; Commit is
                    // reached only if both statements succeed.
                    MySqlTransaction transaction = connection.BeginTransaction();

                    int productId = 0;

                    // vytvorim produkt
                    using (MySqlCommand command = new MySqlCommand("INSERT INTO product (name, number, category_id, price, tax, unit, attributes, valid) VALUES (@name, @number, @category_id, @price, @tax, @unit, @attributes, @valid)", connection))
                    {
                        command.Parameters.AddWithValue("@name", product.Name);
                        // The insert sends the product's data, not its Id: the database assigns
                        // the id, which is read back below.
                        command.Parameters.AddWithValue("@number", product.Number);

                        if (product.Category != null)
                            command.Parameters.AddWithValue("@category_id", product.Category.Id);
                        else
                            command.Parameters.AddWithValue("@category_id", null);

                        command.Parameters.AddWithValue("@price", product.Price);
                        command.Parameters.AddWithValue("@tax", product.Tax);
                        command.Parameters.AddWithValue("@unit", product.Unit);
                        // A null Attributes is stored as an empty string, so GetProducts can read
                        // the column with GetString.
                        command.Parameters.AddWithValue("@attributes", product.Attributes ?? "");
                        command.Parameters.AddWithValue("@valid", product.Valid);

                        command.ExecuteNonQuery();
                        productId = (int)command.LastInsertedId;
                    }

                    // vlozim ciarove kody
                    if (product.BarCodes != null && product.BarCodes.Count > 0)
                    {
                        // Builds a single multi-row insert; for two codes on product 15 it yields
                        // "VALUES (15,@bar_code_0),(15,@bar_code_1)". The id is an int, formatted
                        // in directly, while the codes themselves are bound as parameters.
                        string query = "INSERT INTO product_bar_code (product_id, code) VALUES ";
                        for (int i = 0; i < product.BarCodes.Count; i++)
                            query += (i == 0 ? "" : ",") + string.Format("({0},@bar_code_{1})", productId, i);

                        using (MySqlCommand command = new MySqlCommand(query, connection))
                        {
                            // Indices must match those used when the VALUES list was built.
                            for (int i = 0; i < product.BarCodes.Count; i++)
                                command.Parameters.AddWithValue(string.Format("@bar_code_{0}", i), product.BarCodes[i]);

                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();

                    return productId;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // 0 serves as the failure value for callers.
            return 0;
        }

        /// <summary>
        /// Overwrites every editable product column except color, then replaces the product's bar
        /// codes, and returns true once this is committed. It does not check whether a row with
        /// product.Id existed.
        /// </summary>
        public static bool UpdateProduct(Product product)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // The update, the delete and the re-insert are committed as one unit through
                    // this transaction.
                    MySqlTransaction transaction = connection.BeginTransaction();

                    using (MySqlCommand command = new MySqlCommand("UPDATE product SET name = @name, number = @number, category_id = @category_id, price = @price, tax = @tax, unit = @unit, attributes = @attributes, valid = @valid WHERE id = @id", connection))
                    {
                        command.Parameters.AddWithValue("@id", product.Id);
                        command.Parameters.AddWithValue("@name", product.Name);
                        command.Parameters.AddWithValue("@number", product.Number);

                        if (product.Category != null)
                            command.Parameters.AddWithValue("@category_id", product.Category.Id);
                        else
                            command.Parameters.AddWithValue("@category_id", null);

                        command.Parameters.AddWithValue("@price", product.Price);
                        command.Parameters.AddWithValue("@tax", product.Tax);
                        command.Parameters.AddWithValue("@unit", product.Unit);
                        // As in InsertProduct, a null Attributes becomes an empty string.
                        command.Parameters.AddWithValue("@attributes", product.Attributes ?? "");
                        command.Parameters.AddWithValue("@valid", product.Valid);

                        command.ExecuteNonQuery();
                    }

                    // vymazem vsetky ciarove kody
                    using (MySqlCommand command = new MySqlCommand("DELETE FROM product_bar_code WHERE product_id = @id", connection))
                    {
                        // Clearing first makes the stored codes exactly equal to product.BarCodes;
                        // a null or empty list leaves the product with no bar codes.
                        command.Parameters.AddWithValue("@id", product.Id);
                        command.ExecuteNonQuery();
                    }

                    // vlozim ciarove kody
                    if (product.BarCodes != null && product.BarCodes.Count > 0)
                    {
                        // This is the same multi-row insert as in InsertProduct, using the
                        // existing product.Id.
                        string query = "INSERT INTO product_bar_code (product_id, code) VALUES ";
                        for (int i = 0; i < product.BarCodes.Count; i++)
                            query += (i == 0 ? "" : ",") + string.Format("({0},@bar_code_{1})", product.Id, i);

                        using (MySqlCommand command = new MySqlCommand(query, connection))
                        {
                            for (int i = 0; i < product.BarCodes.Count; i++)
                                command.Parameters.AddWithValue(string.Format("@bar_code_{0}", i), product.BarCodes[i]);

                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();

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
        /// Stores the color as its ARGB int, the form GetProducts restores with Color.FromArgb.
        /// Returns true even when no row had this id.
        /// </summary>
        public static bool UpdateProductColor(int id, Color color)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE product SET color = @color WHERE id = @id", connection))
                {
                    connection.Open();

                    command.Parameters.AddWithValue("@id", id);
                    command.Parameters.AddWithValue("@color", color.ToArgb());

                    command.ExecuteNonQuery();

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
        /// Changes only the name column; returns true even if no row matched the id.
        /// </summary>
        public static bool UpdateProductName(int id, string name)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE product SET name = @name WHERE id = @id", connection))
                {
                    connection.Open();

                    command.Parameters.AddWithValue("@id", id);
                    command.Parameters.AddWithValue("@name", name);

                    command.ExecuteNonQuery();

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
        /// Changes only the price column; returns true even if no row matched the id.
        /// </summary>
        public static bool UpdateProductPrice(int id, decimal price)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE product SET price = @price WHERE id = @id", connection))
                {
                    connection.Open();

                    command.Parameters.AddWithValue("@id", id);
                    command.Parameters.AddWithValue("@price", price);

                    command.ExecuteNonQuery();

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
        /// Applies the same changes to many products at once: only the fields that are not null are
        /// written. Returns true right away for an empty id list.
        /// </summary>
        public static bool UpdateProducts(MultipleProducts products)
        {
            // Returning early also avoids generating "IN ()", which MySQL rejects.
            if (products.Ids.Count == 0)
                return true;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    // Assigning deleted to itself changes nothing but gives the SET clause a fixed
                    // first item, so each optional field can be appended with a leading comma. For
                    // Price and Valid on ids 3 and 7 the query becomes "UPDATE product SET deleted
                    // = deleted,price = @price,valid = @valid WHERE id IN (3,7)".
                    string query = "UPDATE product SET deleted = deleted";

                    if (products.Category != null)
                        query += ",category_id = @category_id";

                    if (products.Price != null)
                        query += ",price = @price";

                    if (products.Tax != null)
                        query += ",tax = @tax";

                    if (products.Valid != null)
                        query += ",valid = @valid";

                    // The ids are ints converted to text, so they are written into the IN list
                    // directly instead of being bound as parameters.
                    query += " WHERE id IN (" + string.Join(",", products.Ids.Select(x => x.ToString()).ToArray()) + ")";

                    using (MySqlCommand command = new MySqlCommand(query, connection))
                    {
                        connection.Open();

                        // Each parameter is bound under the same condition that added its
                        // assignment to the query.
                        if (products.Category != null)
                            command.Parameters.AddWithValue("@category_id", products.Category.Id);

                        if (products.Price != null)
                            command.Parameters.AddWithValue("@price", products.Price);

                        if (products.Tax != null)
                            command.Parameters.AddWithValue("@tax", products.Tax);

                        if (products.Valid != null)
                            command.Parameters.AddWithValue("@valid", products.Valid);

                        command.ExecuteNonQuery();
                    }
                }

                // When Valid was supplied, every listed product's availability is replaced with
                // products.Availability (a null one just clears it). Each call uses its own
                // connection outside the update above, so on the first failure the method returns
                // false while the product update and any earlier availability changes stay in
                // place.
                if (products.Valid != null)
                    foreach (int id in products.Ids)
                        if (!UpdateProductAvailability(id, products.Availability))
                            return false;

                return true;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Replaces a product's availability with at most one row. A null availability only
        /// deletes, which the simple-product reads then treat as available at any time, because
        /// they accept pa.id IS NULL.
        /// </summary>
        public static bool UpdateProductAvailability(int productId, ProductAvailability availability)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    // The delete and the insert run as separate statements on this connection,
                    // without a transaction.
                    connection.Open();

                    // vymazem vsetky
                    using (MySqlCommand command = new MySqlCommand("DELETE FROM product_available WHERE product_id = @product_id", connection))
                    {
                        command.Parameters.AddWithValue("@product_id", productId);
                        command.ExecuteNonQuery();
                    }

                    // vlozim dostupnost
                    if (availability != null)
                        using (MySqlCommand command = new MySqlCommand("INSERT INTO product_available (product_id, `date`, datetime_from, datetime_to, monday, tuesday, wednesday, thursday, friday, saturday, sunday, valid) VALUES (@product_id, @date, @datetime_from, @datetime_to, @monday, @tuesday, @wednesday, @thursday, @friday, @saturday, @sunday, 1)", connection))
                        {
                            command.Parameters.AddWithValue("@product_id", productId);
                            // A set Date makes the reads accept the product only on that calendar
                            // day. When Date is empty they use the From/To window together with
                            // the weekday flags below.
                            command.Parameters.AddWithValue("@date", availability.Date);
                            command.Parameters.AddWithValue("@datetime_from", availability.From);
                            command.Parameters.AddWithValue("@datetime_to", availability.To);
                            command.Parameters.AddWithValue("@monday", availability.Monday);
                            command.Parameters.AddWithValue("@tuesday", availability.Tuesday);
                            command.Parameters.AddWithValue("@wednesday", availability.Wednesday);
                            command.Parameters.AddWithValue("@thursday", availability.Thursday);
                            command.Parameters.AddWithValue("@friday", availability.Friday);
                            command.Parameters.AddWithValue("@saturday", availability.Saturday);
                            command.Parameters.AddWithValue("@sunday", availability.Sunday);

                            command.ExecuteNonQuery();
                        }

                    // Returns true after the delete alone when availability is null.
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }
    }
}
