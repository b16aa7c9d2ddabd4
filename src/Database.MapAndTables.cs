/*
 * Static MySQL data-access helpers for an application with orders, receipts, stock, table groups
 * and a floor-plan map. Each method opens its own connection from the shared connectionString,
 * runs its SQL and disposes the connection, so no connection state carries over between calls.
 * Every method catches its exceptions, passes them to Logger.Log and returns a fallback: a default
 * or partly filled object, an empty list, null, 0 or false. Map tables are the rows of `table`
 * whose image_key is not NULL; UpdateMap writes that subset and GetMapTables reads it back, while
 * the other table methods work on rows by hash or id. InsertTable, UpdateTable and DeleteTable
 * also keep table groups in step through TableGroupRepository.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /// <summary>
        /// Builds a Config from the key/value rows of `config`. Every property starts at whatever
        /// Config's constructor sets, and each recognised key overwrites one property. Unknown keys
        /// are ignored. If reading fails partway, the exception is logged and the config is still
        /// returned, holding the keys read so far plus defaults.
        /// </summary>
        public static Config GetConfig()
        {
            Config config = new Config();

            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("SELECT `key`, `value` FROM `config`", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                        {
                            while (mySqlDataReader.Read())
                            {
                                // Both columns are read as strings, so every setting is stored as
                                // text and converted per key below.
                                var key = mySqlDataReader.GetString(0);
                                var value = mySqlDataReader.GetString(1);

                                switch (key)
                                {
                                    case "adminUsers":
                                        // Boolean settings are true only for the exact text "1".
                                        // Any other value, including "true" or an empty string,
                                        // gives false.
                                        config.AdminUsers = value == "1";
                                        break;
                                    case "backupPath":
                                        // An empty value is skipped, so the default from Config's
                                        // constructor stays in place instead of being replaced by
                                        // an empty path.
                                        if (value.Length == 0) break;

                                        config.BackupPath = value;

                                        break;
                                    case "barcodeReaderCodeFormat":
                                        if (value.Length == 0) break;

                                        config.BarcodeReaderCodeFormat = value;

                                        break;
                                    case "barcodeReaderCodePriceDecimals":
                                        // A non-numeric value is skipped and the default decimal
                                        // count stays. For example, "3" sets 3, while "x" or ""
                                        // leaves the property untouched.
                                        if (!int.TryParse(value, out var barcodeReaderCodePriceDecimals)) break;

                                        config.BarcodeReaderCodePriceDecimals = barcodeReaderCodePriceDecimals;

                                        break;
                                    case "barcodeReaderCodeWeightDecimals":
                                        if (!int.TryParse(value, out var barcodeReaderCodeWeightDecimals)) break;

                                        config.BarcodeReaderCodeWeightDecimals = barcodeReaderCodeWeightDecimals;

                                        break;
                                    case "barcodeReaderCodeWeightUnit":
                                        if (value.Length == 0) break;

                                        config.BarcodeReaderCodeWeightUnit = value;

                                        break;
                                    case "companyCity":
                                        config.CompanyCity = value;
                                        break;
                                    case "companyDIC":
                                        config.CompanyDIC = value;
                                        break;
                                    case "companyIC":
                                        config.CompanyIC = value;
                                        break;
                                    case "companyIsVatPayer":
                                        config.CompanyIsVatPayer = value == "1";
                                        break;
                                    case "companyName":
                                        config.CompanyName = value;
                                        break;
                                    case "companyRecord":
                                        config.CompanyRecord = value;
                                        break;
                                    case "companyAddress":
                                        config.CompanyAddress = value;
                                        break;
                                    case "companyZIP":
                                        config.CompanyZIP = value;
                                        break;
                                    case "contactPhone":
                                        config.ContactPhone = value;
                                        break;
                                    case "contactEmail":
                                        config.ContactEmail = value;
                                        break;
                                    case "currencies":
                                        config.Currencies = value == "1";
                                        break;
                                    case "customerDiscountSeparated":
                                        config.CustomerDiscountSeparated = value == "1";
                                        break;
                                    case "customPaymentMethodName":
                                        // An empty name is stored as null, not as an empty string,
                                        // so consumers can test for null alone.
                                        config.CustomPaymentMethodName = value.Length > 0 ? value : null;
                                        break;
                                    case "defaultPaymentMethod":
                                        // Three fixed text values map to Cash, Card and Ticket,
                                        // and an empty string means no forced method. Any other
                                        // value is treated as the enum's underlying number.
                                        switch (value)
                                        {
                                            case "Hotově":
                                                config.ForcePaymentMethod = PaymentMethod.Cash;
                                                break;
                                            case "Kartou":
                                                config.ForcePaymentMethod = PaymentMethod.Card;
                                                break;
                                            case "Stravenkami":
                                                config.ForcePaymentMethod = PaymentMethod.Ticket;
                                                break;
                                            case "":
                                                config.ForcePaymentMethod = PaymentMethod.None;
                                                break;
                                            default:
                                                // The integer is cast without range checking, so "2"
                                                // becomes (PaymentMethod)2 even if no member has
                                                // that value. A non-numeric value throws, and the
                                                // catch logs it and falls back to None without
                                                // stopping the read loop.
                                                try { config.ForcePaymentMethod = (PaymentMethod)int.Parse(value); }
                                                catch (Exception exception)
                                                {
                                                    Logger.Log(exception);
                                                    config.ForcePaymentMethod = PaymentMethod.None;
                                                }
                                                break;
                                        }
                                        break;
                                    case "eurRate":
                                        // decimal.TryParse uses the current culture, so the stored
                                        // rate must use that culture's decimal separator.
                                        // Otherwise the value is skipped and the default rate
                                        // stays.
                                        if (!decimal.TryParse(value, out var eurRate)) break;

                                        config.EurRate = eurRate;

                                        break;
                                    case "firstRun":
                                        config.FirstRun = value == "1";
                                        break;
                                    case "hideEmptyTables":
                                        config.HideEmptyTables = value == "1";
                                        break;
                                    case "httpServerEnabled":
                                        config.HttpServerEnabled = value == "1";
                                        break;
                                    case "httpServerAddresses":
                                        // The value is split on commas without trimming, so "a,b"
                                        // gives two entries and "a, b" keeps the leading space on
                                        // the second. An empty value gives an empty array rather
                                        // than one empty entry.
                                        config.HttpServerAddresses = value.Length > 0 ? value.Split(new[] { ',' }) : new string[0];
                                        break;
                                    case "map":
                                        config.Map = value == "1";
                                        break;
                                    case "minimalisticPrint":
                                        config.MinimalisticPrint = value == "1";
                                        break;
                                    case "name":
                                        config.Name = value;
                                        break;
                                    case "orders":
                                        config.Orders = value == "1";
                                        break;
                                    case "paymentForm":
                                        config.PaymentForm = value == "1";
                                        break;
                                    case "pricesWithoutVat":
                                        config.PricesWithoutVat = value == "1";
                                        break;
                                    case "printCustomNumber":
                                        config.PrintCustomNumber = value == "1";
                                        break;
                                    case "printLogo":
                                        config.PrintLogo = value == "1";
                                        break;
                                    case "printStatement":
                                        config.PrintStatement = value == "1";
                                        break;
                                    case "printTaxDate":
                                        config.PrintTaxDate = value == "1";
                                        break;
                                    case "printTicketLogo":
                                        config.PrintTicketLogo = value == "1";
                                        break;
                                    case "receiptText":
                                        config.ReceiptText = value;
                                        break;
                                    case "requireLogin":
                                        config.RequireLogin = value == "1";
                                        break;
                                    case "screenOrders":
                                        config.ScreenOrders = value == "1";
                                        break;
                                    case "spacebar":
                                        config.Spacebar = value == "1";
                                        break;
                                    case "statementEmail":
                                        config.StatementEmail = value;
                                        break;
                                    case "terminalAddress":
                                        config.TerminalAddress = value;
                                        break;
                                    case "terminalEnabled":
                                        config.TerminalEnabled = value == "1";
                                        break;
                                    case "terminalPassword":
                                        config.TerminalPassword = value;
                                        break;
                                    case "weightingScale":
                                        config.WeightingScale = value;
                                        break;
                                    case "weightingScalePortName":
                                        config.WeightingScalePortName = value;
                                        break;
                                    case "weightingScaleBaudRate":
                                        // TryParse writes straight into the field. On failure it
                                        // sets the field to 0, so an unparsable baud rate
                                        // overwrites the default with 0 instead of leaving it.
                                        int.TryParse(value, out config.WeightingScaleBaudRate);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return config;
        }

        /// <summary>
        /// Returns every tax rate, sorted ascending by the SQL ORDER BY. The list is empty when
        /// there are no rows or the query fails, and holds the rates read so far if reading fails
        /// midway.
        /// </summary>
        public static List<decimal> GetTaxes()
        {
            var taxes = new List<decimal>();

            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("SELECT `value` FROM `tax` ORDER BY `value`", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                        {
                            while (mySqlDataReader.Read()) taxes.Add(mySqlDataReader.GetDecimal(0));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return taxes;
        }

        /// <summary>
        /// Replaces the map image and syncs the map tables in one transaction. Returns true only
        /// after Commit. Any exception is logged and false is returned, without reaching Commit.
        /// </summary>
        public static bool UpdateMap(Bitmap image, List<MapTable> tables)
        {
            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    mySqlConnection.Open();

                    // All the statements below run on this one connection between BeginTransaction
                    // and Commit.
                    var transaction = mySqlConnection.BeginTransaction();

                    // There is no WHERE clause, so every row of `map` gets the new image.
                    using (var command = new MySqlCommand("UPDATE map SET image = @image", mySqlConnection))
                    {
                        using (var memoryStream = new MemoryStream())
                        {

                            // The bitmap is encoded as PNG into memory, and the raw bytes are
                            // bound as the parameter. GetMap later decodes the same bytes.
                            image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                            command.Parameters.AddWithValue("@image", memoryStream.ToArray());

                            command.ExecuteNonQuery();
                        }
                    }

                    // An empty list means the map has no tables left, so every map table, meaning
                    // every row with an image_key, is removed. Rows without image_key are not
                    // touched.
                    if (tables.Count == 0)
                    {
                        using (var command = new MySqlCommand("DELETE FROM `table` WHERE image_key IS NOT NULL", mySqlConnection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // Only tables that already have an Id count as kept. Tables without an Id
                        // are new and are added by the INSERT below.
                        var ids = tables.Where(x => x.Id.HasValue).Select(x => x.Id).ToArray();

                        // Map tables whose id is absent from the list are deleted. For Ids 3 and 7
                        // the SQL reads "DELETE FROM `table` WHERE id NOT IN (3,7) AND image_key
                        // IS NOT NULL". With no Ids at all, the NOT IN part is left out and every
                        // map table is deleted. This runs before the INSERT, because the new rows'
                        // ids are not in the list either and would otherwise be removed.
                        using (var command = new MySqlCommand("DELETE FROM `table` WHERE " + (ids.Length > 0 ? ("id NOT IN (" + string.Join(",", ids) + ") AND ") : "") + "image_key IS NOT NULL", mySqlConnection))
                        {
                            command.ExecuteNonQuery();
                        }

                        var sql = "INSERT INTO `table`(id, name, image_key, x, y, width, height, angle) VALUES ";

                        // Builds a single multi-row INSERT with one parameter group per table. The
                        // index suffix keeps names apart, so two tables give "(@id_0, …),(@id_1,
                        // …)".
                        for (var i = 0; i < tables.Count; i++)
                        {
                            if (i > 0) sql += ",";

                            sql += $"(@id_{i}, @name_{i}, @image_key_{i}, @x_{i}, @y_{i}, @width_{i}, @height_{i}, @angle_{i})";
                        }

                        // A row whose key already exists is updated in place with the new name,
                        // key, geometry and angle instead of failing. This turns the INSERT into
                        // an upsert for the tables that kept their Id.
                        sql += " ON DUPLICATE KEY UPDATE name = VALUES(name), image_key = VALUES(image_key), x = VALUES(x), y = VALUES(y), width = VALUES(width), height = VALUES(height), angle = VALUES(angle)";

                        using (var command = new MySqlCommand(sql, mySqlConnection))
                        {
                            for (var i = 0; i < tables.Count; i++)
                            {
                                // A table without an Id binds a null id, so it cannot match an
                                // existing id and is added as a new row.
                                command.Parameters.AddWithValue("@id_" + i, tables[i].Id);
                                command.Parameters.AddWithValue("@name_" + i, tables[i].Name);
                                command.Parameters.AddWithValue("@image_key_" + i, tables[i].ImageKey);
                                // Position and size come from the table's Rectangle and are stored
                                // in separate columns. GetMapTables rebuilds the Rectangle from
                                // those same four columns.
                                command.Parameters.AddWithValue("@x_" + i, tables[i].Rectangle.X);
                                command.Parameters.AddWithValue("@y_" + i, tables[i].Rectangle.Y);
                                command.Parameters.AddWithValue("@width_" + i, tables[i].Rectangle.Width);
                                command.Parameters.AddWithValue("@height_" + i, tables[i].Rectangle.Height);
                                command.Parameters.AddWithValue("@angle_" + i, tables[i].Angle);
                            }

                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();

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
        /// Reads the map image from the first row of `map` and decodes it into a Bitmap. Returns
        /// null when there is no row or on any exception.
        /// </summary>
        public static Bitmap GetMap()
        {
            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("SELECT * FROM map", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                        {
                            // If the image column is NULL, as FactoryReset leaves it, the indexer
                            // returns DBNull. Casting that to byte[] throws, the catch logs it,
                            // and null is returned. The MemoryStream is left undisposed, because a
                            // Bitmap built from a stream needs that stream for its lifetime.
                            if (mySqlDataReader.Read()) return new Bitmap(new MemoryStream((byte[])mySqlDataReader["image"]));
                        }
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
        /// Loads every map table, meaning every row of `table` with a non-NULL image_key, the same
        /// subset UpdateMap deletes and upserts. Returns an empty list on failure, or the rows read
        /// so far if reading fails midway.
        /// </summary>
        public static List<MapTable> GetMapTables()
        {
            var mapTables = new List<MapTable>();

            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("SELECT * FROM `table` WHERE image_key IS NOT NULL", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                        {
                            while (mySqlDataReader.Read()) mapTables.Add(new MapTable(mySqlDataReader.GetInt32("id"), mySqlDataReader.GetString("name"), mySqlDataReader.GetString("image_key"), new Rectangle(mySqlDataReader.GetInt32("x"), mySqlDataReader.GetInt32("y"), mySqlDataReader.GetInt32("width"), mySqlDataReader.GetInt32("height")), mySqlDataReader.GetInt32("angle")));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return mapTables;
        }

        /// <summary>
        /// Finds one table by its hash column and loads its group name through a LEFT JOIN. Returns
        /// null when no row matches or on any exception.
        /// </summary>
        public static Table GetTable(int hash)
        {
            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("SELECT t.*, tg.name table_group_name FROM `table` t LEFT JOIN table_group tg ON tg.id = t.table_group_id WHERE t.`hash` = @hash", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        mySqlCommand.Parameters.AddWithValue("@hash", hash);

                        using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                        {
                            // Only the first matching row is used. A table with no group still
                            // comes back because of the LEFT JOIN, and a NULL table_group_id gives
                            // a null Group.
                            if (mySqlDataReader.Read())
                                return new Table
                                {
                                    Id = mySqlDataReader.GetInt32("id"),
                                    Group = mySqlDataReader.IsDBNull(mySqlDataReader.GetOrdinal("table_group_id")) ? null : new TableGroup(mySqlDataReader.GetInt32("table_group_id"), mySqlDataReader.GetString("table_group_name")),
                                    Name = mySqlDataReader.GetString("name"),
                                    LastUpdate = mySqlDataReader.IsDBNull(mySqlDataReader.GetOrdinal("last_update")) ? DateTime.MinValue : mySqlDataReader.GetDateTime("last_update")
                                };
                        }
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
        /// Returns the id of the newest order at the given table that is neither canceled nor
        /// closed, picked by datetime descending with LIMIT 1.
        /// </summary>
        public static int GetTableLastOrderId(int id)
        {
            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("SELECT o.id FROM `order` o WHERE o.table_id = @id AND o.canceled = 0 AND o.closed = 0 ORDER BY o.datetime DESC LIMIT 1", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        mySqlCommand.Parameters.AddWithValue("@id", id);

                        using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                        {
                            if (mySqlDataReader.Read()) return mySqlDataReader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            // 0 is returned both when the table has no open order and when the query fails, so
            // callers cannot tell these two cases apart.
            return 0;
        }

        /// <summary>
        /// Inserts a table row with its group id and name and returns the new id. Returns 0 on any
        /// exception.
        /// </summary>
        public static int InsertTable(Table table)
        {
            try
            {
                // A group with Id 0 counts as not yet stored. It is inserted through
                // TableGroupRepository only when no group with the same name exists, and this
                // happens before the table insert so the group step comes first.
                if (table.Group != null && table.Group.Id == 0 && TableGroupRepository.GetFirstByName(table.Group.Name) == null) TableGroupRepository.Insert(table.Group);

                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("INSERT INTO `table` (table_group_id, name) VALUES (@table_group_id, @name)", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        // With a null Group, the null-conditional gives null, and the row is
                        // stored with a NULL table_group_id.
                        mySqlCommand.Parameters.AddWithValue("@table_group_id", table.Group?.Id);
                        mySqlCommand.Parameters.AddWithValue("@name", table.Name);

                        mySqlCommand.ExecuteNonQuery();

                        return (int)mySqlCommand.LastInsertedId;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return 0;
        }

        /// <summary>
        /// Updates a table's group and name by id, storing a new group first the same way
        /// InsertTable does. Returns true unless an exception is thrown.
        /// </summary>
        public static bool UpdateTable(Table table)
        {
            try
            {
                if (table.Group != null && table.Group.Id == 0 && TableGroupRepository.GetFirstByName(table.Group.Name) == null) TableGroupRepository.Insert(table.Group);

                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("UPDATE `table` SET table_group_id = @table_group_id, name = @name WHERE id = @id", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        mySqlCommand.Parameters.AddWithValue("@id", table.Id);
                        mySqlCommand.Parameters.AddWithValue("@table_group_id", table.Group?.Id);
                        mySqlCommand.Parameters.AddWithValue("@name", table.Name);

                        // The statement does not check how many rows it changed, so an id that
                        // matches no row still leads to true.
                        mySqlCommand.ExecuteNonQuery();
                    }
                }

                // Runs after the UPDATE has finished, so the table's new group assignment is
                // already in the database when groups are cleaned up.
                TableGroupRepository.DeleteAllEmpty();

                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return false;
        }

        /// <summary>
        /// Marks the table as deleted by setting its deleted flag. The row itself stays in `table`.
        /// </summary>
        public static bool DeleteTable(int id)
        {
            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand("UPDATE `table` SET deleted = 1 WHERE id = @id", mySqlConnection))
                    {
                        mySqlConnection.Open();

                        mySqlCommand.Parameters.AddWithValue("@id", id);

                        mySqlCommand.ExecuteNonQuery();
                    }
                }

                // Runs after the flag is set, so the group cleanup sees the table as deleted.
                TableGroupRepository.DeleteAllEmpty();

                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return false;
        }

        /// <summary>
        /// Empties all order, receipt, statement, cash-register and stock-movement data and sets
        /// every stock quantity to 0. Products, categories, users, tables and config are kept.
        /// Returns true if every statement ran.
        /// </summary>
        public static bool DeleteHistory()
        {
            Logger.Log("Mažu historii a resetuji skladové zásoby");

            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    mySqlConnection.Open();

                    // MySQL refuses to TRUNCATE a table that a foreign key references while checks
                    // are on. The setting is per session, so it applies only to the statements on
                    // this connection.
                    using (var mySqlCommand = new MySqlCommand("SET foreign_key_checks = 0", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

                    // Each name is wrapped in backticks when the SQL is built, because names such
                    // as order are reserved words in MySQL.
                    var tables = new[] { "cancellation", "cash_register", "order", "order_item", "order_item_print", "receipt", "receipt_item", "statement", "stock_invoice", "stock_movement" };

                    foreach (var table in tables)
                    {
                        // TRUNCATE commits implicitly and no transaction is used. If one table
                        // fails, the ones before it are already empty, the loop stops, and false
                        // is returned.
                        using (var mySqlCommand = new MySqlCommand($"TRUNCATE TABLE `{table}`", mySqlConnection))
                        {
                            mySqlCommand.ExecuteNonQuery();
                        }
                    }

                    // Quantities are reset after the movements are cleared, so stock levels start
                    // from zero with no movement history behind them.
                    using (var mySqlCommand = new MySqlCommand("UPDATE stock_item SET quantity = 0", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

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
        /// Wipes almost all data, clears the map image, recreates a single admin user, and resets a
        /// fixed set of config keys to default values. Returns true if every step ran.
        /// </summary>
        public static bool FactoryReset()
        {
            Logger.Log("Provádím reset do továrního nastavení");

            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    mySqlConnection.Open();

                    using (var mySqlCommand = new MySqlCommand("SET foreign_key_checks = 0", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

                    // This list adds master data to the one in DeleteHistory: categories,
                    // customers, printers, products and their extras, stock items, tables and
                    // users. The tax table is not in it and keeps its rows.
                    var tables = new[]
                    {
                    "cancellation",
                    "cash_register",
                    "category",
                    "customer",
                    "order",
                    "order_item",
                    "order_item_print",
                    "printer",
                    "product",
                    "product_available",
                    "product_bar_code",
                    "product_recipe",
                    "receipt",
                    "receipt_item",
                    "statement",
                    "stock_invoice",
                    "stock_item",
                    "stock_movement",
                    "table",
                    "user"
                };

                    foreach (var table in tables)
                    {
                        using (var mySqlCommand = new MySqlCommand($"TRUNCATE TABLE `{table}`", mySqlConnection))
                        {
                            mySqlCommand.ExecuteNonQuery();
                        }
                    }

                    // The map row stays but its image becomes NULL, so GetMap returns null
                    // afterwards.
                    using (var mySqlCommand = new MySqlCommand("UPDATE `map` SET image = NULL", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

                    // This insert must come after the loop has truncated `user`, or it would add a
                    // second admin next to the existing users. The account has admin rights, all
                    // view rights and an empty password.
                    using (var mySqlCommand = new MySqlCommand("INSERT INTO `user` (`username`, `password`, `last_login`, `admin`, `view_cash_register`, `view_stock`, `view_statements`, `view_statistics`, `stats_days`, `statements_limit`) VALUES('admin', '', NULL, 1, 1, 1, 1, 1, 0, 0)", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

                    // Only these keys are reset. Others, such as currencies, map or orders, keep
                    // their current values. firstRun is set to "1", so GetConfig reports FirstRun
                    // as true afterwards.
                    var config = new Dictionary<string, string>
                    {
                        { "backupPath", "" },
                        { "companyAddress", "" },
                        { "companyCity", "" },
                        { "companyDIC", "" },
                        { "companyIC", "" },
                        { "companyIsVatPayer", "0" },
                        { "companyName", "" },
                        { "companyRecord", "" },
                        { "companyZIP", "" },
                        { "contactEmail", "" },
                        { "contactPhone", "" },
                        { "defaultPaymentMethod", "" },
                        { "firstRun", "1" },
                        { "minimalisticPrint", "0" },
                        { "name", "" },
                        { "pricesWithoutVat", "0" },
                        { "printLogo", "0" },
                        { "printStatement", "1" },
                        { "receiptText", "Děkujeme za Vaši návštěvu!" },
                        { "requireLogin", "0" },
                        { "spacebar", "0" },
                        { "statementEmail", "" },
                        { "weightingScale", "" },
                        { "weightingScaleBaudRate", "9600" },
                        { "weightingScalePortName", "COM1" },
                    };

                    foreach (var item in config)
                    {
                        // UPDATE only changes keys that already exist in `config`. A key missing
                        // from the table is not created and raises no error.
                        using (var mySqlCommand = new MySqlCommand("UPDATE config SET `value` = @value WHERE `key` = @key", mySqlConnection))
                        {
                            mySqlCommand.Parameters.AddWithValue("@key", item.Key);
                            mySqlCommand.Parameters.AddWithValue("@value", item.Value);

                            mySqlCommand.ExecuteNonQuery();
                        }
                    }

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
        /// Marks every category and every product as deleted by setting their deleted flag. No rows
        /// are removed.
        /// </summary>
        public static bool DeleteAllProductsAndCategories()
        {
            Logger.Log("Mažu všechny kategorie a produkty");

            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    mySqlConnection.Open();

                    using (var mySqlCommand = new MySqlCommand("UPDATE category SET deleted = 1", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

                    // The two updates run separately without a transaction. If this one fails, the
                    // categories stay flagged and false is returned.
                    using (var mySqlCommand = new MySqlCommand("UPDATE product SET deleted = 1", mySqlConnection))
                    {
                        mySqlCommand.ExecuteNonQuery();
                    }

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
        /// Runs the SQL dump in the given file against the configured database using MySqlBackup.
        /// Returns true if the import finishes without an exception.
        /// </summary>
        public static bool ImportDatabase(string filename)
        {
            try
            {
                using (var mySqlConnection = new MySqlConnection(connectionString))
                {
                    using (var mySqlCommand = new MySqlCommand())
                    {
                        using (var mySqlBackup = new MySqlBackup(mySqlCommand))
                        {
                            // The command needs its connection set and opened before
                            // ImportFromFile, since MySqlBackup runs the file's statements through
                            // this command.
                            mySqlCommand.Connection = mySqlConnection;
                            mySqlConnection.Open();
                            mySqlBackup.ImportFromFile(filename);

                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return false;
        }
    }
}
