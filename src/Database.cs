/*
 * Static MySQL data access for licenses, stations, categories and products. Every method opens its
 * own connection from the shared static connectionString, runs one parameterized statement and
 * maps the rows into model objects. On any exception it logs through Logger and returns a fallback
 * such as null, 0, "", false or an empty list, so callers check the result instead of catching.
 * Init must run before any other call, because every method reads connectionString. Categories
 * form a tree through parent_id and are soft-deleted by a deleted flag, and the default category
 * id is kept in configuration through GetConfigValue and UpdateConfig.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Threading;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /// <summary>
        /// Shared by every method and set only by Init. It stays null until Init runs, so any call
        /// made earlier fails inside its try block and returns that method's fallback value.
        /// </summary>
        public static string connectionString;
        /// <summary>
        /// Same connection string with user variables switched on, for statements that need
        /// @-variables inside the SQL itself. The replace only works when the exact text "Allow
        /// User Variables=False" is present. Different spacing or casing leaves the string
        /// unchanged, and a null connectionString throws here.
        /// </summary>
        public static string ConnectionStringAllowingUserVariables
        {
            get
            {
                return connectionString.Replace("Allow User Variables=False", "Allow User Variables=True");
            }
        }

        public static void Init()
        {
            // The configured "connectionString" app setting wins. When the key is absent, the
            // built-in local server string on port 3309 is used instead.
            connectionString = ConfigurationManager.AppSettings["connectionString"] ?? "Server=127.0.0.1; Port=3309; Database=cytavik; UID=root; Password=<db-password>; Allow User Variables=False";
        }

        /// <summary>
        /// Returns true once a connection opens. After repeated failures it logs the last exception
        /// and returns false, so this method never throws to the caller.
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                // waitTime counts failed attempts. When Utils.Uptime is above 300, it starts at
                // int.MaxValue, so the first failure already passes the "> 4" check and there is
                // no retry. Otherwise it starts at 0, and failures at counts 0 to 4 each sleep
                // 2000 ms. That gives six attempts in total and about 10 seconds of waiting before
                // the sixth failure throws.
                int waitTime = Utils.Uptime > 300 ? int.MaxValue : 0;
                while (true)
                {
                    try
                    {
                        // The connection is opened only to prove it can be opened, and the using
                        // block disposes it at once.
                        using (MySqlConnection connection = new MySqlConnection(connectionString))
                            connection.Open();
                        return true;
                    }
                    catch (MySqlException exception)
                    {
                        // A failure whose inner exception carries server error code 1045 is
                        // rethrown at once, without using up any of the retries.
                        if (exception.InnerException != null && exception.InnerException.Data.Contains("Server Error Code") && (int) exception.InnerException.Data["Server Error Code"] == 1045)
                        {
                            throw exception;
                        }
                        // Post-increment compares the old value. With waitTime at 5 this throws on
                        // the sixth failure, and the outer catch turns that into a logged false.
                        if (waitTime++ > 4)
                        {
                            throw exception;
                        }
                        Thread.Sleep(2000);
                    }
                    catch (Exception exception)
                    {
                        // Non-MySQL exceptions follow the same retry count and 2-second pause as
                        // the MySQL branch, but they get no early exit for error 1045.
                        if (waitTime++ > 4)
                        {
                            throw exception;
                        }
                        Thread.Sleep(2000);
                    }
                }
            }
            catch (Exception exception)
            {
                // The retry throws land here, so the caller sees false, never an exception.
                Logger.Log(exception);
                return false;
            }
        }

        /// <summary>
        /// Reads the schema version from the first row of the version table. It returns 0 when the
        /// table has no row or the query fails, so 0 cannot be told apart from an error.
        /// </summary>
        public static int GetDatabaseVersion()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // Only the first row is read. Any further rows in the version table are
                    // ignored.
                    using (MySqlCommand command = new MySqlCommand("SELECT version FROM version", connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return reader.GetInt32(0);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return 0;
        }

        /// <summary>
        /// Returns the `key` column of the first license row. It returns null when there is no row,
        /// when the query fails, or when the column is NULL, because GetString throws on NULL and
        /// the catch handles it.
        /// </summary>
        public static string GetLicenseKey()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    using (MySqlCommand command = new MySqlCommand("SELECT `key` FROM license", connection))
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return reader.GetString(0);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Builds a License from the first license row and accepts it only when it matches its
        /// stored checksum. A missing row, a NULL column or any read error all give null.
        /// </summary>
        public static License GetLicense()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT * FROM license", connection))
                {
                    connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                        {
                            License license = new License
                            {
                                Key = reader.GetString("key"),
                                Expires = reader.GetDateTime("expires"),
                                Version = reader.GetString("version"),
                                Price = reader.GetInt32("price"),
                            };
                            // The license is rejected when its key is empty or when its Checksum
                            // property differs from the checksum column. This way an edited row
                            // yields null rather than a license with altered values.
                            return license.Key.Length > 0 && license.Checksum == reader.GetString("checksum") ? license : null;
                        }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Writes the license values and the license's own Checksum together, so a later GetLicense
        /// accepts the same values. The UPDATE has no WHERE clause, so it overwrites every row of
        /// the license table. On an empty table it changes nothing and adds no row.
        /// </summary>
        public static void UpdateLicense(License license)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE license SET `key` = @key, expires = @expires, checksum = @checksum, version = @version, price = @price", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@key", license.Key);
                    command.Parameters.AddWithValue("@expires", license.Expires);
                    // The checksum is taken from the License object instead of being passed in
                    // separately. The stored checksum therefore always matches the values written
                    // with it.
                    command.Parameters.AddWithValue("@checksum", license.Checksum);
                    command.Parameters.AddWithValue("@version", license.Version);
                    command.Parameters.AddWithValue("@price", license.Price);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                // Failures are only logged. The method has no return value, so the caller is not
                // told that the write failed.
                Logger.Log(exception);
            }
        }

        /// <summary>
        /// Inserts a station with the given name and returns it with the id the server generated.
        /// It returns null if the insert fails.
        /// </summary>
        public static Station InsertStation(string name)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("INSERT INTO station (name) VALUES(@name)", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@name", name);
                    command.ExecuteNonQuery();

                    // LastInsertedId is a long and is cast to int here. This assumes the id fits
                    // in 32 bits.
                    return new Station
                    {
                        Id = (int) command.LastInsertedId,
                        Name = name
                    };
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Looks up a station by exact name through a parameter and returns the first match. It
        /// returns null when no row matches or the query fails.
        /// </summary>
        public static Station GetStation(string name)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT id, name FROM station WHERE name = @name", connection))
                {
                    command.Parameters.AddWithValue("@name", name);

                    connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                        {
                            return new Station
                            {
                                Id = reader.GetInt32(0),
                                Name = reader.GetString(1)
                            };
                        }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Lists top-level, not-deleted categories whose `group` flag is 1, sorted by `order` and
        /// then by name. A failure part-way through keeps the rows read so far, because the list
        /// exists before the try block.
        /// </summary>
        public static List<Category> GetCategoryGroups()
        {
            List<Category> categories = new List<Category>();
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT c.*, c0.name parent_name, c0.group parent_group, " +
                        "IFNULL((SELECT COUNT(*) FROM product p WHERE p.category_id = c.id OR p.category_id IN (" +
                            "SELECT c1.id FROM category c1 WHERE c1.deleted = 0 AND c1.parent_id = c.id)), 0) `count`, " +
                        "(SELECT GROUP_CONCAT(id SEPARATOR ',') FROM category WHERE deleted = 0 AND parent_id = c.id) subcategories " +
                        "FROM category c " +
                        "LEFT JOIN category c0 ON c0.deleted = 0 AND c0.id = c.parent_id " +
                        "WHERE c.`group` = 1 AND c.deleted = 0 AND c.parent_id IS NULL ORDER BY c.`order`, c.name", connection))
                {
                    connection.Open();

                    using (MySqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            Category category = new Category
                            {
                                Id = reader.GetInt32("id"),
                                Parent = !reader.IsDBNull(reader.GetOrdinal("parent_id")) ?
                                    new Category
                                    {
                                        Id = reader.GetInt32("parent_id"),
                                        Group = reader.GetBoolean("parent_group"),
                                        Name = reader.GetString("parent_name")
                                    } : null,
                                Hot = reader.GetBoolean("hot"),
                                Group = reader.GetBoolean("group"),
                                Name = reader.GetString("name"),
                                Order = reader.GetInt32("order"),
                                Tax = reader.GetDecimal("tax"),
                                Count = reader.GetInt32("count"),
                            };

                            // A NULL list leaves SubcategoriesId unassigned, so categories without
                            // children get no list from this method. For example, "4,9" becomes
                            // [4, 9].
                            if (!reader.IsDBNull(reader.GetOrdinal("subcategories")))
                            {
                                category.SubcategoriesId = new List<int>();
                                foreach (string subId in reader.GetString("subcategories").Split(','))
                                    category.SubcategoriesId.Add(Convert.ToInt32(subId));
                            }
                            categories.Add(category);
                        }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return categories;
        }

        /// <summary>
        /// With parentId 0 this lists top-level categories. Any other value lists the direct,
        /// not-deleted children of that id. Both groups and non-groups are included, and each row
        /// is marked Default when its id matches the configured default.
        /// </summary>
        public static List<Category> GetCategories(int parentId = 0)
        {
            List<Category> categories = new List<Category>();

            int defGroup;
            // If the "defaultCategoryGroup" setting is missing or not a number, TryParse leaves
            // defGroup at 0, and no category is marked Default.
            int.TryParse(GetConfigValue("defaultCategoryGroup"), out defGroup);
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT c.*, c0.name parent_name, c0.group parent_group, " +
                        "IFNULL((SELECT COUNT(*) FROM product p WHERE p.deleted = 0 AND (p.category_id = c.id OR p.category_id IN (" +
                            "SELECT c1.id FROM category c1 WHERE c1.deleted = 0 AND c1.parent_id = c.id))), 0) `count`, " +
                        "(SELECT GROUP_CONCAT(id SEPARATOR ',') FROM category WHERE deleted = 0 AND parent_id = c.id) subcategories " +
                        "FROM category c " +
                        "LEFT JOIN category c0 ON c0.deleted = 0 AND c0.id = c.parent_id " +
                        "WHERE c.deleted = 0 AND c.parent_id " + (parentId == 0 ? " IS NULL" : "= @parent_id") + " ORDER BY c.`order`, c.name", connection))
                {
                    // The parameter is added only when the SQL text contains @parent_id, so both
                    // branches stay consistent with the query built above.
                    if (parentId != 0)
                        command.Parameters.AddWithValue("@parent_id", parentId);

                    connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            Category category = new Category
                            {
                                Id = reader.GetInt32("id"),
                                Parent = !reader.IsDBNull(reader.GetOrdinal("parent_id")) ? 
                                    new Category
                                    {
                                        Id = reader.GetInt32("parent_id"),
                                        Group = reader.GetBoolean("parent_group"),
                                        Name = reader.GetString("parent_name")
                                    } : null,
                                Group = reader.GetBoolean("group"),
                                Hot = reader.GetBoolean("hot"),
                                Default = defGroup != 0 && reader.GetInt32("id") == defGroup,
                                Name = reader.GetString("name"),
                                Order = reader.GetInt32("order"),
                                Tax = reader.GetDecimal("tax"),
                                Count = reader.GetInt32("count")
                            };

                            if (!reader.IsDBNull(reader.GetOrdinal("subcategories")))
                            {
                                category.SubcategoriesId = new List<int>();
                                foreach (string subId in reader.GetString("subcategories").Split(','))
                                    category.SubcategoriesId.Add(Convert.ToInt32(subId));
                            }
                            categories.Add(category);
                        }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return categories;
        }

        /// <summary>
        /// Returns only id and name of not-deleted, non-group categories under the given parent,
        /// where 0 means the top level. The rows are sorted like GetCategories.
        /// </summary>
        public static List<SimpleCategory> GetSimpleCategories(int parentId = 0)
        {
            List<SimpleCategory> categories = new List<SimpleCategory>();
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    string sql = "SELECT id, name FROM category WHERE deleted = 0 AND `group` = 0";
                    // The WHERE clause and the parameter follow the same parentId test, so the SQL
                    // never holds an unbound @parent_id.
                    if (parentId != 0)
                    {
                        sql += " AND parent_id = @parent_id";
                    }
                    else
                    {
                        sql += " AND parent_id IS NULL";
                    }
                    sql += " ORDER BY `order`, name";
                    
                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                    {
                        if (parentId != 0)
                            command.Parameters.AddWithValue("@parent_id", parentId);

                        connection.Open();
                        using (MySqlDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                categories.Add(new SimpleCategory
                                {
                                    Id = reader.GetInt32(0),
                                    Name = reader.GetString(1)
                                });
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return categories;
        }

        /// <summary>
        /// Loads one not-deleted category by id, with its parent's details and its child ids. It
        /// returns null when the id is missing, the category is deleted, or the query fails. Count
        /// is not filled here.
        /// </summary>
        public static Category GetCategory(int id)
        {
            int defGroup;
            int.TryParse(GetConfigValue("defaultCategoryGroup"), out defGroup);

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT c.*, parent.name parent_name, parent.order parent_order, parent.tax parent_tax, parent.hot parent_hot, " +
                        "(SELECT GROUP_CONCAT(id SEPARATOR ',') FROM category WHERE deleted = 0 AND parent_id = c.id) subcategories " +
                        "FROM category c LEFT JOIN category parent ON parent.deleted = 0 AND parent.id = c.parent_id WHERE c.deleted = 0 AND c.id = @id", connection))
                {
                    command.Parameters.AddWithValue("@id", id);

                    connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                        {
                            Category category = new Category
                            {
                                Id = reader.GetInt32("id"),
                                Parent = !reader.IsDBNull(reader.GetOrdinal("parent_id")) ?
                                    new Category
                                    {
                                        Id = reader.GetInt32("parent_id"),
                                        Hot = reader.GetBoolean("parent_hot"),
                                        Name = reader.GetString("parent_name"),
                                        Order = reader.GetInt32("parent_order"),
                                        Tax = reader.GetDecimal("parent_tax")
                                    } : null,
                                Hot = reader.GetBoolean("hot"),
                                Group = reader.GetBoolean("group"),
                                Default = defGroup != 0 && reader.GetInt32("id") == defGroup,
                                Name = reader.GetString("name"),
                                Order = reader.GetInt32("order"),
                                Tax = reader.GetDecimal("tax")
                            };

                            if (!reader.IsDBNull(reader.GetOrdinal("subcategories")))
                            {
                                category.SubcategoriesId = new List<int>();
                                foreach (string subId in reader.GetString("subcategories").Split(','))
                                    category.SubcategoriesId.Add(Convert.ToInt32(subId));
                            }

                            return category;
                        }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Counts the not-deleted direct children of a category. It returns 0 both when there are
        /// none and when the query fails.
        /// </summary>
        public static int GetSubcategoriesCount(int categoryId)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT COUNT(*) FROM category WHERE deleted = 0 AND parent_id = @parent_id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@parent_id", categoryId);
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return 0;
        }

        /// <summary>
        /// Returns the tax value shared by the most category rows. Deleted rows are included
        /// because the query has no filter. For example, taxes 20, 20 and 10 give 20. A tie picks
        /// one of the tied values. An empty table or an error gives 0.
        /// </summary>
        public static decimal GetDefaultCategoryTax()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT tax FROM category GROUP BY tax ORDER BY COUNT(*) DESC LIMIT 1", connection))
                {
                    connection.Open();
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return reader.GetDecimal(0);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return 0;
        }

        /// <summary>
        /// Inserts the category and returns its new id, or 0 when the insert fails.
        /// </summary>
        public static int InsertCategory(Category category)
        {
            int lastInsertId = 0;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("INSERT INTO category (parent_id, `order`, name, tax, hot, `group`) VALUES " +
                    "(@parent_id, @order, @name, @tax, @hot, @group)", connection))
                {
                    connection.Open();
                    // A category without a Parent is stored with a NULL parent_id, which makes it
                    // top-level for the "IS NULL" queries.
                    if (category.Parent != null)
                        command.Parameters.AddWithValue("@parent_id", category.Parent.Id);
                    else
                        command.Parameters.AddWithValue("@parent_id", null);
                    command.Parameters.AddWithValue("@order", category.Order);
                    command.Parameters.AddWithValue("@name", category.Name);
                    command.Parameters.AddWithValue("@tax", category.Tax);
                    command.Parameters.AddWithValue("@hot", category.Hot);
                    command.Parameters.AddWithValue("@group", category.Group);
                    command.ExecuteNonQuery();
                    lastInsertId = (int) command.LastInsertedId;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            // The config is updated only after the insert has produced an id, because the default
            // setting stores that id. A failed insert leaves lastInsertId at 0 and the setting
            // unchanged.
            if (category.Default && lastInsertId != 0)
            {
                UpdateConfig("defaultCategoryGroup", lastInsertId.ToString());
            }
            return lastInsertId;
        }

        /// <summary>
        /// Saves every editable column of the category by id. It returns true once the statement
        /// runs, even if no row has that id.
        /// </summary>
        public static bool UpdateCategory(Category category)
        {
            // The default setting is written before the UPDATE runs, so it changes even if the
            // UPDATE then fails. Clearing Default does not remove the setting. Only a true value
            // writes it.
            if (category.Default)
            {
                UpdateConfig("defaultCategoryGroup", category.Id.ToString());
            }

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE category SET parent_id = @parent_id, `order` = @order, name = @name, " +
                    "tax = @tax, hot = @hot, `group` = @group WHERE id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", category.Id);
                    if (category.Parent != null)
                        command.Parameters.AddWithValue("@parent_id", category.Parent.Id);
                    else
                        command.Parameters.AddWithValue("@parent_id", null);
                    command.Parameters.AddWithValue("@order", category.Order);
                    command.Parameters.AddWithValue("@name", category.Name);
                    command.Parameters.AddWithValue("@tax", category.Tax);
                    command.Parameters.AddWithValue("@hot", category.Hot);
                    command.Parameters.AddWithValue("@group", category.Group);
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return false;
        }

        /// <summary>
        /// Soft-deletes by setting deleted = 1, so rows stay in the tables and every query that
        /// filters on deleted hides them. Both statements are sent in one command.
        /// </summary>
        public static bool DeleteCategory(int id)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                // The category goes with its subcategories and their subcategories, and with the
                // products in any of them, as the delete confirmations say.
                using (MySqlCommand command = new MySqlCommand("UPDATE product p JOIN category c ON c.id = p.category_id LEFT JOIN category c0 ON c0.id = c.parent_id SET p.deleted = 1 WHERE c.id = @id OR c.parent_id = @id OR c0.parent_id = @id; " +
                    "UPDATE category c LEFT JOIN category c0 ON c0.id = c.parent_id SET c.deleted = 1 WHERE c.id = @id OR c.parent_id = @id OR c0.parent_id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", id);
                    command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return false;
        }

        /// <summary>
        /// Returns the name of the not-deleted product with this number. It returns "" when none is
        /// found or the query fails.
        /// </summary>
        public static string GetProductNameByNumber(int number)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT name FROM product WHERE number = @number AND deleted = 0", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@number", number);
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return reader.GetString(0);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return "";
        }

        /// <summary>
        /// Formats the numeric code as a plain decimal string and looks it up through the string
        /// overload.
        /// </summary>
        public static string GetProductNameByBarCode(ulong code)
        {
            return GetProductNameByBarCode(code.ToString());
        }

        /// <summary>
        /// Finds a product name through the product_bar_code table and returns the first match. It
        /// returns "" when no code matches or the query fails.
        /// </summary>
        public static string GetProductNameByBarCode(string code)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT p.name FROM product_bar_code pbc JOIN product p ON p.id = pbc.product_id WHERE pbc.code = @bar_code", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@bar_code", code);
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return reader.GetString(0);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return "";
        }

        /// <summary>
        /// Loads one product by id, including AttributesString, which the number and bar-code
        /// lookups leave unset. It returns null when the product is missing or the read fails.
        /// </summary>
        public static SimpleProduct GetSimpleProduct(int id)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') " +
                        "FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, " +
                        "p.unit, p.color, p.attributes FROM product p WHERE p.id = @id", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@id", id);
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return new SimpleProduct
                            {
                                Id = reader.GetInt32("id"),
                                Number = reader.GetInt32("number"),
                                BarCodes = reader.IsDBNull(reader.GetOrdinal("bar_codes")) ? null : Product.ParseBarCodes(reader.GetString("bar_codes"), '|', false),
                                Name = reader.GetString("name"),
                                Price = reader.GetDecimal("price"),
                                Tax = reader.GetDecimal("tax"),
                                Unit = reader.GetString("unit"),
                                Color = Color.FromArgb(reader.GetInt32("color")),
                                AttributesString = reader.GetString("attributes")
                            };
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Loads a not-deleted product by its number, with the same columns and mapping as
        /// GetSimpleProduct except for attributes. It returns null when none is found.
        /// </summary>
        public static SimpleProduct GetSimpleProductByNumber(int number)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') " +
                        "FROM product_bar_code pbc WHERE pbc.product_id = p.id) bar_codes, p.name, p.price, p.tax, " +
                        "p.unit, p.color FROM product p WHERE p.number = @number AND p.deleted = 0", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@number", number);
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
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
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }

        /// <summary>
        /// Formats the numeric code as a decimal string and forwards it to the string overload.
        /// </summary>
        public static SimpleProduct GetSimpleProductByBarCode(ulong code)
        {
            return GetSimpleProductByBarCode(code.ToString());
        }

        /// <summary>
        /// Finds the not-deleted product that owns the scanned code and returns it as a
        /// SimpleProduct.
        /// </summary>
        public static SimpleProduct GetSimpleProductByBarCode(string code)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand command = new MySqlCommand("SELECT p.id, p.number, (SELECT GROUP_CONCAT(pbc1.code SEPARATOR '|') " +
                        "FROM product_bar_code pbc1 WHERE pbc1.product_id = p.id) bar_codes, p.name, p.price, p.tax, p.unit, p.color " +
                        "FROM product_bar_code pbc JOIN product p ON p.id = pbc.product_id WHERE pbc.code = @bar_code AND p.deleted = 0", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@bar_code", code);
                    // Only the first row is used. If several products share the code, one of them
                    // is returned.
                    using (MySqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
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
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return null;
        }
    }
}
