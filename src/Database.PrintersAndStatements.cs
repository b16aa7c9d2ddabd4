/*
 * Reads and writes printer settings, printer-to-category links, the stock reset, invoice rows and
 * statement and receipt data in MySQL, as static members of the Database partial class. Each
 * method opens its own connection from Database.connectionString, runs one or more commands and
 * closes it in its using blocks, so no connection or transaction is shared between calls. Almost
 * every method catches any exception, passes it to Logger.Log and returns a fallback: the rows
 * collected so far, an empty list, 0, false, null or DateTime.Now. Printer rows marked removed are
 * skipped on read, and DeletePrinter sets that mark instead of deleting the row. Lookups that take
 * an int[] of statement ids put the ids straight into an IN list, while the single-id versions
 * bind a parameter.
 */
using MySql.Data.MySqlClient;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Printing;
using SyroFen.CytaVik.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SyroFen.CytaVik.Data.Statements;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        #region Printer

        /// <summary>
        /// Lists every printer of the station not marked removed, including disabled ones, with
        /// the categories each prints. A row that fails to map is logged and skipped. A connection
        /// or query failure is logged and returns the printers read so far, possibly none.
        /// </summary>
        public static List<Printer> GetAllPrinters(int stationId)
        {
            // Created before the try so the outer catch can still return whatever rows were added
            // before a failure.
            List<Printer> printers = new List<Printer>();

            try
            {
                // The correlated subquery joins the printer's category ids into one
                // comma-separated string, for example "3,7,12". GROUP_CONCAT returns NULL when
                // there are no category_printer rows, so IFNULL turns that into an empty string
                // and GetString does not meet a NULL for printers without categories.
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                using (MySqlCommand selectCommand = new MySqlCommand("SELECT p.*, IFNULL((SELECT GROUP_CONCAT(category_id SEPARATOR ',') FROM category_printer cp WHERE cp.printer_id = p.id), '') category_ids FROM printer p WHERE p.station_id = @station_id AND p.removed = 0", connection))
                {
                    selectCommand.Parameters.AddWithValue("@station_id", stationId);
                    connection.Open();

                    using (MySqlDataReader dataReader = selectCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            try
                            {
                                // Enabled is stored inverted in the disabled column, and the same
                                // inversion is applied when writing in InsertPrinter and
                                // UpdatePrinter. CategoryIds comes from splitting the joined
                                // category_ids string on commas, so "3,7,12" becomes { 3, 7, 12 }.
                                Printer printer = new Printer(dataReader.GetString("name"))
                                {
                                    Id = dataReader.GetInt32("id"),
                                    Model = dataReader.GetString("model"),
                                    Portable = dataReader.GetBoolean("portable"),
                                    Enabled = !dataReader.GetBoolean("disabled"),
                                    PrintBold = dataReader.GetBoolean("print_bold"),
                                    PrintInfo = dataReader.GetBoolean("print_info"),
                                    PrintOrders = dataReader.GetBoolean("print_orders"),
                                    PrintReceipts = dataReader.GetBoolean("print_receipts"),
                                    PrintReceiptBarcode = dataReader.GetBoolean("print_receipt_barcode"),
                                    ReceiptCopies = dataReader.GetInt32("receipt_copies"),
                                    CategoryIds = StringExtensions.Split<int>(dataReader.GetString("category_ids"), ',').ToArray(),
                                    CashDrawer = dataReader.GetSByte("cash_drawer")
                                };

                                // The manufacturer has its own try so that a bad value only resets
                                // that field to Unknown instead of dropping the whole printer.
                                // Enum.Parse needs the exact enum member name, which is the form
                                // InsertPrinter and UpdatePrinter store through ToString.
                                try
                                {
                                    string stringValue = dataReader.GetString("manufacturer");
                                    if (stringValue != "")
                                    {
                                        // An empty string leaves Manufacturer at whatever the
                                        // Printer constructor set.
                                        printer.Manufacturer = (PrinterManufacturer)Enum.Parse(typeof(PrinterManufacturer), stringValue);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(ex);
                                    printer.Manufacturer = PrinterManufacturer.Unknown;
                                }

                                // A stored 0 means no value was chosen, so the printer keeps the
                                // CharacterCodeTable set by its constructor. The same zero rule
                                // applies to line_spacing and chars_per_line below.
                                byte byteValue = dataReader.GetByte("chartable");
                                if (byteValue != 0) printer.CharacterCodeTable = byteValue;

                                // An empty string keeps the constructor's encoding. A name that
                                // Encoding.GetEncoding cannot resolve throws, and the row-level
                                // catch then skips this printer entirely.
                                string strValue = dataReader.GetString("encoding");
                                if (strValue != "") printer.Encoding = System.Text.Encoding.GetEncoding(strValue);

                                // byteValue is reused for a second byte column, with the same rule
                                // that 0 keeps the default.
                                byteValue = dataReader.GetByte("line_spacing");
                                if (byteValue != 0) printer.LineSpacing = byteValue;

                                int value = dataReader.GetInt32("chars_per_line");
                                if (value != 0) printer.CharsPerLine = value;
                                    
                                // The printer is added only after every column has been read, so a
                                // row that throws midway never shows up half-filled.
                                printers.Add(printer);
                            }
                            catch (Exception ex)
                            {
                                // Catches any mapping error for this row only, so the loop moves
                                // on to the next printer.
                                Logger.Log(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached on connection, command or reader failures. Printers added before the
                // failure are still returned.
                Logger.Log(ex);
            }

            return printers;
        }

        /// <summary>
        /// Uses the station of the running program, Program.Station.Id.
        /// </summary>
        public static List<Printer> GetEnabledPrinters() => GetEnabledPrinters(Program.Station.Id);

        /// <summary>
        /// Only the station's printers that are neither disabled nor removed. Failures are logged
        /// and yield the printers collected up to that point.
        /// </summary>
        public static List<Printer> GetEnabledPrinters(int stationId)
        {
            List<Printer> printers = new List<Printer>();

            try
            {
                // Same SELECT and mapping as GetAllPrinters, except that disabled = 0 also filters
                // out disabled printers, so every returned printer has Enabled set to true.
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand selectCommand = new MySqlCommand("SELECT p.*, IFNULL((SELECT GROUP_CONCAT(category_id SEPARATOR ',') FROM category_printer cp WHERE cp.printer_id = p.id), '') category_ids FROM printer p WHERE p.station_id = @station_id AND p.disabled = 0 AND p.removed = 0", connection))
                {
                    selectCommand.Parameters.AddWithValue("@station_id", stationId);
                    connection.Open();

                    // The reader must be disposed before the loop below runs, because a MySQL
                    // connection can have only one open data reader while further commands are
                    // executed on it.
                    using (MySqlDataReader dataReader = selectCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            try
                            {
                                Printer printer = new Printer(dataReader.GetString("name"))
                                {
                                    Id = dataReader.GetInt32("id"),
                                    Model = dataReader.GetString("model"),
                                    Portable = dataReader.GetBoolean("portable"),
                                    Enabled = !dataReader.GetBoolean("disabled"),
                                    PrintBold = dataReader.GetBoolean("print_bold"),
                                    PrintInfo = dataReader.GetBoolean("print_info"),
                                    PrintOrders = dataReader.GetBoolean("print_orders"),
                                    PrintReceipts = dataReader.GetBoolean("print_receipts"),
                                    PrintReceiptBarcode = dataReader.GetBoolean("print_receipt_barcode"),
                                    ReceiptCopies = dataReader.GetInt32("receipt_copies"),
                                    CategoryIds = StringExtensions.Split<int>(dataReader.GetString("category_ids"), ',').ToArray(),
                                    CashDrawer = dataReader.GetSByte("cash_drawer")
                                };

                                try
                                {
                                    string stringValue = dataReader.GetString("manufacturer");
                                    // An empty value leaves the constructor's manufacturer; a
                                    // value that does not parse falls to the catch and becomes
                                    // Unknown.
                                    if (stringValue != "") printer.Manufacturer = (PrinterManufacturer)Enum.Parse(typeof(PrinterManufacturer), stringValue);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(ex);
                                    printer.Manufacturer = PrinterManufacturer.Unknown;
                                }

                                byte byteValue = dataReader.GetByte("chartable");
                                if (byteValue != 0) printer.CharacterCodeTable = byteValue;

                                string strValue = dataReader.GetString("encoding");
                                // An unknown encoding name throws here and the printer is skipped
                                // by the row-level catch.
                                if (strValue != "") printer.Encoding = System.Text.Encoding.GetEncoding(strValue);

                                byteValue = dataReader.GetByte("line_spacing");
                                if (byteValue != 0) printer.LineSpacing = byteValue;

                                int value = dataReader.GetInt32("chars_per_line");
                                if (value != 0) printer.CharsPerLine = value;

                                // Only printers that mapped without error reach the category pass
                                // below.
                                printers.Add(printer);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        }
                    }


                    // A second pass over the collected printers runs one query per printer on the
                    // same open connection and replaces CategoryIds with that result. A printer
                    // with no links ends with an empty array. A failure here ends the method
                    // through the outer catch, so the printers after the failing one keep the ids
                    // parsed from category_ids.
                    foreach (var printer in printers)
                    {
                        using (MySqlCommand select = new MySqlCommand("SELECT category_id FROM category_printer WHERE printer_id = @printer_id", connection))
                        {
                            select.Parameters.AddWithValue("@printer_id", printer.Id);

                            var ids = new List<int>();
                            using (var dataReader = select.ExecuteReader())
                            {
                                while (dataReader.Read())
                                {
                                    ids.Add(dataReader.GetInt32(0));
                                }
                            }

                            // Overwrites the array built from the GROUP_CONCAT string with the ids
                            // read row by row.
                            printer.CategoryIds = ids.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return printers;
        }

        /// <summary>
        /// Returns the category ids linked to one printer in the order MySQL returns them. The list
        /// is empty when there are no links and also when the query fails, so the two cases look
        /// the same to the caller.
        /// </summary>
        public static List<int> GetPrinterCategories(int printerId)
        {
            List<int> ids = new List<int>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT category_id FROM category_printer WHERE printer_id = @printer_id", connection))
                {
                    select.Parameters.AddWithValue("@printer_id", printerId);
                    connection.Open();

                    using (var dataReader = select.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ids.Add(dataReader.GetInt32(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return ids;
        }

        /// <summary>
        /// Inserts a new printer row for the current station and returns its auto-increment id, or
        /// 0 when anything fails. Category links are not written here; UpdatePrinterCategories
        /// stores them once the new id is known.
        /// </summary>
        public static int InsertPrinter(Printer printer)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand insert = new MySqlCommand("INSERT INTO printer (station_id, name, manufacturer, model, disabled, print_receipts, print_receipt_barcode, print_orders, receipt_copies, print_info, print_bold, cash_drawer, chartable, encoding, line_spacing, chars_per_line) VALUES (@station_id, @name, @manufacturer, @model, @disabled, @print_receipts, @print_receipt_barcode, @print_orders, @receipt_copies, @print_info, @print_bold, @cash_drawer, @chartable, @encoding, @line_spacing, @chars_per_line)", connection))
                {
                    connection.Open();

                    // The station comes from Program.Station, not from the Printer object, so a
                    // printer is always inserted for the station the program runs as.
                    insert.Parameters.AddWithValue("@station_id", Program.Station.Id);
                    insert.Parameters.AddWithValue("@name", printer.Name);
                    // Stored as the enum member name, which is exactly what Enum.Parse in the read
                    // methods expects.
                    insert.Parameters.AddWithValue("@manufacturer", printer.Manufacturer.ToString());
                    insert.Parameters.AddWithValue("@model", printer.Model);
                    insert.Parameters.AddWithValue("@disabled", !printer.Enabled);
                    insert.Parameters.AddWithValue("@print_receipts", printer.PrintReceipts);
                    insert.Parameters.AddWithValue("@print_receipt_barcode", printer.PrintReceiptBarcode);
                    insert.Parameters.AddWithValue("@print_orders", printer.PrintOrders);
                    insert.Parameters.AddWithValue("@receipt_copies", printer.ReceiptCopies);
                    insert.Parameters.AddWithValue("@print_info", printer.PrintInfo);
                    insert.Parameters.AddWithValue("@print_bold", printer.PrintBold);
                    insert.Parameters.AddWithValue("@cash_drawer", printer.CashDrawer);
                    insert.Parameters.AddWithValue("@chartable", printer.CharacterCodeTable);
                    // Stores the encoding's header name in upper case, for example "utf-8" becomes
                    // "UTF-8". Encoding.GetEncoding resolves names without regard to case, so the
                    // read methods turn it back into the same encoding.
                    insert.Parameters.AddWithValue("@encoding", printer.Encoding.HeaderName.ToUpper());
                    insert.Parameters.AddWithValue("@line_spacing", printer.LineSpacing);
                    insert.Parameters.AddWithValue("@chars_per_line", printer.CharsPerLine);

                    insert.ExecuteNonQuery();

                    // LastInsertedId is the id MySQL generated for this INSERT, read as a long and
                    // cast to int.
                    return (int)insert.LastInsertedId;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // 0 tells the caller that the insert failed; auto-increment ids start at 1, so it does
            // not clash with a real id.
            return 0;
        }

        /// <summary>
        /// Writes every setting of an existing printer, found by Id. The name and station_id are
        /// not part of the SET list, so they stay as stored. Failures are only logged, and the
        /// method gives the caller no sign that the update did not happen.
        /// </summary>
        public static void UpdatePrinter(Printer printer)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                using (MySqlCommand update = new MySqlCommand("UPDATE printer SET manufacturer = @manufacturer, model = @model, portable = @portable, disabled = @disabled, print_receipts = @print_receipts, print_receipt_barcode = @print_receipt_barcode, print_orders = @print_orders, receipt_copies = @receipt_copies, print_info = @print_info, print_bold = @print_bold, cash_drawer = @cash_drawer, chartable = @chartable, encoding = @encoding, line_spacing = @line_spacing, chars_per_line = @chars_per_line WHERE id = @id", connection))
                {
                    connection.Open();

                    update.Parameters.AddWithValue("@id", printer.Id);
                    update.Parameters.AddWithValue("@manufacturer", printer.Manufacturer.ToString());
                    update.Parameters.AddWithValue("@model", printer.Model);
                    update.Parameters.AddWithValue("@portable", printer.Portable);
                    // Inverted in the same way as on read: Enabled true is stored as disabled 0.
                    update.Parameters.AddWithValue("@disabled", !printer.Enabled);
                    update.Parameters.AddWithValue("@print_receipts", printer.PrintReceipts);
                    update.Parameters.AddWithValue("@print_receipt_barcode", printer.PrintReceiptBarcode);
                    update.Parameters.AddWithValue("@print_orders", printer.PrintOrders);
                    update.Parameters.AddWithValue("@receipt_copies", printer.ReceiptCopies);
                    update.Parameters.AddWithValue("@print_info", printer.PrintInfo);
                    update.Parameters.AddWithValue("@print_bold", printer.PrintBold);
                    update.Parameters.AddWithValue("@cash_drawer", printer.CashDrawer);
                    update.Parameters.AddWithValue("@chartable", printer.CharacterCodeTable);
                    // Same upper-case header name as in InsertPrinter, so the read methods can
                    // resolve it with Encoding.GetEncoding.
                    update.Parameters.AddWithValue("@encoding", printer.Encoding.HeaderName.ToUpper());
                    update.Parameters.AddWithValue("@line_spacing", printer.LineSpacing);
                    update.Parameters.AddWithValue("@chars_per_line", printer.CharsPerLine);

                    update.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Replaces a printer's category links by deleting all of its category_printer rows and
        /// then inserting one row per id. The two statements are not in a transaction, so if the
        /// insert fails the delete has already run, the printer is left with no links and the
        /// method returns false.
        /// </summary>
        public static bool UpdatePrinterCategories(int printerId, int[] categoryIds)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                {
                    connection.Open();

                    // Deleting first makes the stored set exactly match categoryIds, which also
                    // removes links that are no longer wanted.
                    using (MySqlCommand delete = new MySqlCommand("DELETE FROM category_printer WHERE printer_id = @printer_id", connection))
                    {
                        delete.Parameters.AddWithValue("@printer_id", printerId);

                        delete.ExecuteNonQuery();
                    }

                    // An empty array clears all links for the printer and still returns true.
                    if (categoryIds.Length > 0)
                    {
                        string sql = "INSERT INTO category_printer (category_id, printer_id) VALUES ";

                        for (int i = 0; i < categoryIds.Length; i++)
                        {
                            // Builds one multi-row VALUES list; for ids { 3, 7 } and printer 5 the
                            // statement ends in "(3, 5),(7, 5)". The values are ints formatted
                            // directly into the SQL text, not bound parameters.
                            sql += (i == 0 ? "" : ",") + string.Format("({0}, {1})", categoryIds[i], printerId);
                        }

                        using (MySqlCommand insert = new MySqlCommand(sql, connection))
                        {
                            insert.ExecuteNonQuery();
                        }
                    }

                    // Returned only after the delete and any insert have both completed without an
                    // exception.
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
        /// Soft-deletes a printer by setting removed = 1, which hides it from GetAllPrinters and
        /// GetEnabledPrinters while keeping the row and its category links. The result of
        /// ExecuteNonQuery is ignored, so an id that matches no row still returns true; false means
        /// only that an exception was logged.
        /// </summary>
        public static bool DeletePrinter(int id)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                using (MySqlCommand update = new MySqlCommand("UPDATE printer SET removed = 1 WHERE id = @id", connection))
                {
                    connection.Open();

                    update.Parameters.AddWithValue("@id", id);
                    update.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        #endregion

        #region Stock

        /// <summary>
        /// Sets quantity to 0 on every row of stock_item. The UPDATE has no WHERE clause, so it is
        /// not limited to a station, product or category. Failures are only logged.
        /// </summary>
        public static void ResetStock()
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                using (MySqlCommand update = new MySqlCommand("UPDATE stock_item SET quantity = 0", connection))
                {
                    connection.Open();

                    update.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #endregion
        
        #region Faktura

        /// <summary>
        /// Runs the caller's complete SELECT text unchanged and maps each row of the first result
        /// table to a FakturaItem. The statement must return the columns id, number, datetime,
        /// price and payment_method. A conversion error on any row jumps to the catch, so the list
        /// then holds only the rows before it.
        /// </summary>
        public static SortableBindingList<FakturaItem> FakturaGetItems(string selectStatement)
        {
            SortableBindingList<FakturaItem> fakturas = new SortableBindingList<FakturaItem>();
            DataSet tmp = new DataSet();
                
            try
            {
                using (MySqlConnection connection = new MySqlConnection(Database.connectionString))
                {
                    connection.Open();

                    MySqlDataAdapter select = new MySqlDataAdapter(selectStatement, connection);
                    // Fill loads the whole result into the DataSet in memory before any row is
                    // mapped.
                    select.Fill(tmp);

                    foreach (DataRow row in tmp.Tables[0].Rows)
                    {
                        FakturaItem faktura = new FakturaItem();

                        // ReceiptId is filled through an out argument; an id that does not parse
                        // as an int leaves it at 0 instead of throwing.
                        int.TryParse(row["id"].ToString(), out faktura.ReceiptId);
                        faktura.ID = row["number"].ToString();
                        // The value goes through its string form, so DateTime.Parse uses the
                        // current culture's date format; text it cannot parse throws and stops the
                        // loop.
                        faktura.DatumVystaveni = DateTime.Parse(row["datetime"].ToString());
                        // The cast drops the fractional part toward zero: a price of 199.90
                        // becomes 199 and -5.50 becomes -5.
                        faktura.CenaCelkem = (int)decimal.Parse(row["price"].ToString());
                        // A NULL payment method leaves ZpusobPlatby at its default instead of
                        // turning it into an empty string.
                        if (!DBNull.Value.Equals(row["payment_method"])) faktura.ZpusobPlatby = row["payment_method"].ToString();

                        // DPH is always set to 0 for rows read here.
                        faktura.DPH = 0;

                        fakturas.Add(faktura);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return fakturas;
        }

        #endregion

        #region Statements / receipts

        /// <summary>
        /// Returns the lines of one receipt with identical lines merged. Rows that share
        /// product_id, name, price, tax and unit form one item whose Quantity is the summed
        /// quantity and whose Price is the summed price: two lines of price 25 and quantity 1 give
        /// Price 50 and Quantity 2. Lines with no product are grouped together under their NULL
        /// product_id and reported with ProductId 0.
        /// </summary>
        public static List<SimpleOrderItem> GetReceiptItems(int id)
        {
            List<SimpleOrderItem> items = new List<SimpleOrderItem>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT IFNULL(product_id, 0) product_id, name, SUM(price) price, tax, SUM(quantity) quantity, unit FROM receipt_item WHERE receipt_id = @id GROUP BY product_id, name, price, tax, unit", connection))
                {
                    select.Parameters.AddWithValue("@id", id);
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            var item = new SimpleOrderItem
                            {
                                ProductId = dataReader.GetInt32("product_id"),
                                Name = dataReader.GetString("name"),
                                Price = dataReader.GetDecimal("price"),
                                Tax = dataReader.GetDecimal("tax"),
                                Quantity = dataReader.GetDecimal("quantity"),
                                Unit = dataReader.GetString("unit")
                            };
                            items.Add(item);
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
        /// Returns the datetime of one statement. When no statement has this id, or the query
        /// fails, it returns the current time, which callers cannot tell apart from a real value.
        /// </summary>
        public static DateTime GetStatementDateTime(int id)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT * FROM statement WHERE id = @id", connection))
                {
                    select.Parameters.AddWithValue("@id", id);
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Returning from inside the using blocks still disposes the reader,
                            // command and connection.
                            return dataReader.GetDateTime("datetime");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Returns the username of the user linked through user_id to the statement. The LEFT JOIN
        /// keeps the statement row when no user matches, so the result is null when the statement
        /// has no user, when the statement does not exist and when the query fails.
        /// </summary>
        public static string GetStatementUsername(int id)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT u.username FROM statement s LEFT JOIN user u ON u.id = s.user_id WHERE s.id = @id", connection))
                {
                    select.Parameters.AddWithValue("@id", id);
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // A NULL username from the LEFT JOIN is turned into null instead of
                            // letting GetString throw.
                            return dataReader.IsDBNull(0) ? null : dataReader.GetString(0);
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
        /// Same lookup as GetStatementUsername, but follows refer_user_id. It returns null for a
        /// statement without that user, for an unknown statement and on failure.
        /// </summary>
        public static string GetStatementReferUsername(int id)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT u.username FROM statement s LEFT JOIN user u ON u.id = s.refer_user_id WHERE s.id = @id", connection))
                {
                    select.Parameters.AddWithValue("@id", id);
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            return dataReader.IsDBNull(0) ? null : dataReader.GetString(0);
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
        /// Returns a two-element array with the earliest and latest datetime over the given
        /// statements. The ids are joined into the IN list, so { 4, 9 } gives "IN (4,9)". An empty
        /// array produces "IN ()", which MySQL rejects, and the method then returns the fallback.
        /// </summary>
        public static DateTime[] GetStatementDateTime(int[] ids)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT MIN(datetime) a, MAX(datetime) b FROM statement WHERE id IN (" + string.Join(",", Array.ConvertAll(ids, x => x.ToString())) + ")", connection))
                {
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Element 0 is the MIN and element 1 is the MAX. An aggregate query
                            // always returns one row, so when no id matches, both columns are NULL
                            // and GetDateTime throws into the catch.
                            return new DateTime[] { dataReader.GetDateTime("a"), dataReader.GetDateTime("b") };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // The fallback gives both bounds as the current time, read twice, so the two values
            // may differ by a few ticks.
            return new DateTime[] { DateTime.Now, DateTime.Now };
        }

        /// <summary>
        /// Returns every receipt line of one statement, with the receipt number, payment method,
        /// top-level category and a bar code. Receipts are joined to payment_method with an inner
        /// JOIN, so lines of a receipt whose payment method has no row are left out.
        /// </summary>
        public static List<Item> GetStatementItems(int id)
        {
            List<Item> items = new List<Item>();

            try
            {
                // The category is lifted one level to its parent: a line in category 5 whose
                // parent is 2 gets CategoryId 2 and category 2's name. A line with no category
                // gets 0 and an empty name. The bar code subquery takes the first code of the
                // product with LIMIT 1 and no ORDER BY, so with several codes any one of them may
                // be returned.
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT ri.id, r.number, ri.name, ri.quantity, ri.unit, ri.price, ri.tax, pm.id payment_method_id, pm.name payment_method, IFNULL(c.parent_id, IFNULL(c.id, 0)) category_id, IFNULL(IF(c.parent_id IS NOT NULL, (SELECT name FROM category WHERE id = c.parent_id), c.name), '') category_name, (SELECT code FROM product_bar_code WHERE product_id = ri.product_id LIMIT 1) bar_code FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id JOIN payment_method pm ON pm.id = r.payment_method_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c ON c.id = ri.category_id WHERE r.statement_id = @id", connection))
                {
                    select.Parameters.AddWithValue("@id", id);
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // When the receipt's payment method id equals PaymentMethod.Ticket and
                            // the config sets CustomPaymentMethodName, that name replaces the
                            // stored one. BarCode is null for lines whose product has no bar code.
                            Item item = new Item
                            {
                                Id = dataReader.GetInt32("id"),
                                ReceiptNo = dataReader.GetString("number"),
                                BarCode = dataReader.IsDBNull(dataReader.GetOrdinal("bar_code")) ? null : dataReader.GetString("bar_code"),
                                Name = dataReader.GetString("name"),
                                Quantity = dataReader.GetDecimal("quantity"),
                                Unit = dataReader.GetString("unit"),
                                Price = dataReader.GetDecimal("price"),
                                PaymentMethod = (dataReader.GetInt32("payment_method_id") == (int)PaymentMethod.Ticket && Program.Config.CustomPaymentMethodName != null ? Program.Config.CustomPaymentMethodName : dataReader.GetString("payment_method")),
                                Tax = dataReader.GetDecimal("tax"),
                                CategoryId = dataReader.GetInt32("category_id"),
                                CategoryName = dataReader.GetString("category_name")
                            }; 
                            items.Add(item);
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
        /// Same lines as GetStatementItems(int), but for several statements at once through an IN
        /// list. This query has no bar_code column and keeps the stored payment method name, even
        /// for tickets. An empty ids array produces "IN ()", which fails and returns an empty list.
        /// </summary>
        public static List<Item> GetStatementItems(int[] ids)
        {
            List<Item> items = new List<Item>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT ri.id, r.number, ri.name, ri.quantity, ri.unit, ri.price, ri.tax, pm.name payment_method, IFNULL(c.parent_id, IFNULL(c.id, 0)) category_id, IFNULL(IF(c.parent_id IS NOT NULL, (SELECT name FROM category WHERE id = c.parent_id), c.name), '') category_name FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id JOIN payment_method pm ON pm.id = r.payment_method_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c ON c.id = ri.category_id WHERE r.statement_id IN (" + string.Join(",", Array.ConvertAll(ids, x => x.ToString())) + ")", connection))
                {
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Item item = new Item
                            {
                                Id = dataReader.GetInt32("id"),
                                ReceiptNo = dataReader.GetString("number"),
                                Name = dataReader.GetString("name"),
                                Quantity = dataReader.GetDecimal("quantity"),
                                Unit = dataReader.GetString("unit"),
                                Price = dataReader.GetDecimal("price"),
                                PaymentMethod = dataReader.GetString("payment_method"),
                                Tax = dataReader.GetDecimal("tax"),
                                CategoryId = dataReader.GetInt32("category_id"),
                                CategoryName = dataReader.GetString("category_name")
                            };
                            items.Add(item);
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
        /// Returns the cash register entries of one statement, ordered by datetime. receipt_id IS
        /// NULL keeps only entries not tied to a receipt. The list is empty when there are none and
        /// when the query fails.
        /// </summary>
        public static List<CashRegisterMovement> GetCashRegisterStatementMovements(int statementId)
        {
            List<CashRegisterMovement> movements = new List<CashRegisterMovement>();

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT * FROM cash_register WHERE statement_id = @statement_id AND receipt_id IS NULL ORDER BY datetime", connection))
                {
                    connection.Open();

                    // Adding the parameter after Open is fine, because parameters are only sent
                    // when ExecuteReader runs.
                    select.Parameters.AddWithValue("@statement_id", statementId);
                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            CashRegisterMovement movement = new CashRegisterMovement();
                            movement.Date = dataReader.GetDateTime("datetime");
                            movement.Amount = dataReader.GetDecimal("amount");
                            movement.Note = dataReader.GetString("comment");
                            // The stored payment_method_id is cast straight to the PaymentMethod
                            // enum; an id with no matching member still casts and keeps its
                            // numeric value.
                            movement.PaymentMethod = (PaymentMethod)dataReader.GetInt32("payment_method_id");

                            movements.Add(movement);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return movements;
        }

        /// <summary>
        /// Same filter and order as the single-statement version across several statements, with
        /// the ids put into an IN list. Mapping is left to the reader extension
        /// ReadCashRegisterMovements.
        /// </summary>
        public static List<CashRegisterMovement> GetCashRegisterStatementMovements(int[] ids)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                using (MySqlCommand select = new MySqlCommand("SELECT * FROM cash_register WHERE statement_id IN (" + string.Join(",", Array.ConvertAll(ids, x => x.ToString())) + ") AND receipt_id IS NULL ORDER BY datetime", connection))
                {
                    connection.Open();

                    using (MySqlDataReader dataReader = select.ExecuteReader())
                    {
                        // The list is returned before the using blocks close the reader, so
                        // ReadCashRegisterMovements has to finish reading while it is still open.
                        return dataReader.ReadCashRegisterMovements();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // Reached only after a logged failure, including the SQL error caused by an empty ids
            // array. A new empty list is returned, never null.
            return new List<CashRegisterMovement>();
        }

        #endregion
    }
}
