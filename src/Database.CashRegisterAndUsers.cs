/*
 * Data access for the cash register, day-end statements, configuration, customers and users, each
 * method opening its own MySQL connection from the shared connection string and closing it before
 * returning. Cash movements are written with no statement, and InsertStatement later stamps every
 * unassigned movement and receipt with a new statement id, so the "unassigned" queries always read
 * the period since the last statement. Every method catches its own exceptions, logs them, and
 * returns a neutral value (empty list, 0, null, false or true), so callers cannot tell a failure
 * from an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik {
   internal partial class Database {
      /// <summary>
      /// A statementId of 0 selects movements not yet closed into any statement (statement_id IS
      /// NULL); any other value selects that statement's movements. The LEFT JOIN keeps movements
      /// without a receipt, leaving the receipt_* columns NULL for the reader extension to handle.
      /// </summary>
      public static List<CashRegisterMovement> GetCashRegisterMovements (int statementId = 0)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT cr.datetime, cr.amount, cr.currency_id, cr.currency_rate, cr.comment, cr.payment_method_id, cr.receipt_id, r.number receipt_number, r.datetime receipt_datetime, r.price receipt_price, r.rounding receipt_rounding, r.eet receipt_eet, r.printed receipt_printed, r.canceled receipt_canceled, r.read receipt_read FROM cash_register cr LEFT JOIN receipt r ON r.id = cr.receipt_id WHERE cr.statement_id " + (statementId != 0 ? "= @statement_id" : "IS NULL") + " ORDER BY cr.datetime DESC, cr.id DESC", conn))
            {
               // The parameter is bound only when the query text contains @statement_id, matching
               // the conditional built above.
               if (statementId != 0) cmd.Parameters.AddWithValue("@statement_id", statementId);
               conn.Open();
               using (MySqlDataReader reader = cmd.ExecuteReader())
                  return reader.ReadCashRegisterMovements();
            }
         } catch(Exception e) {
            // A failure is logged and falls through to an empty list, the same result as a
            // statement with no movements.
            Logger.Log(e);
         }
         return new List<CashRegisterMovement>();
      }

      /// <summary>
      /// Returns unassigned movements with from &lt;= datetime &lt; to, so consecutive ranges never
      /// count a movement twice. With a tableName only movements tied to a receipt are returned,
      /// and only if that receipt has an item traced back through order item and order to a table
      /// of that name.
      /// </summary>
      public static List<CashRegisterMovement> GetCashRegisterMovements(DateTime from, DateTime to, string tableName = null)
      {
         try {
            var query = "SELECT cr.datetime, cr.amount, cr.currency_id, cr.currency_rate, cr.comment, cr.payment_method_id, cr.receipt_id, r.number receipt_number, r.datetime receipt_datetime, r.price receipt_price, r.rounding receipt_rounding, r.eet receipt_eet, r.printed receipt_printed, r.canceled receipt_canceled, r.read receipt_read FROM cash_register cr";
            // The inner JOIN in the table branch drops movements with no receipt, which the plain
            // branch keeps through LEFT JOIN.
            query += tableName == null 
               ? " LEFT JOIN receipt r ON r.id = cr.receipt_id WHERE cr.datetime >= @from AND cr.datetime < @to AND cr.statement_id IS NULL" 
               : " JOIN receipt r ON r.id = cr.receipt_id WHERE cr.datetime >= @from AND cr.datetime < @to AND cr.statement_id IS NULL AND EXISTS(SELECT * FROM `table` t, `order` o, order_item oi, receipt_item ri WHERE ri.receipt_id = r.id AND oi.id = ri.order_item_id AND o.id = oi.order_id AND t.id = o.table_id AND t.name = @table_name)";
            // cr.id breaks ties between movements sharing a timestamp, so the order stays the same
            // between calls.
            query += " ORDER BY cr.datetime DESC, cr.id DESC";
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand(query, conn)) {
               cmd.Parameters.AddWithValue("@from", from);
               cmd.Parameters.AddWithValue("@to", to);
               // Bound only in the table branch, the only one whose SQL references @table_name.
               if (tableName != null)
                  cmd.Parameters.AddWithValue("@table_name", tableName);
               conn.Open();
               using(var reader = cmd.ExecuteReader())
                  return reader.ReadCashRegisterMovements();
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return new List<CashRegisterMovement>();
      }

      /// <summary>
      /// Matches on the calendar day alone via DATE() on both sides and ignores statement_id, so
      /// movements already closed into a statement are included too. Unlike the other overloads it
      /// sorts by datetime alone.
      /// </summary>
      public static List<CashRegisterMovement> GetCashRegisterMovements (DateTime dateTime)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT cr.datetime, cr.amount, cr.currency_id, cr.currency_rate, cr.comment, cr.payment_method_id, cr.receipt_id, r.number receipt_number, r.datetime receipt_datetime, r.price receipt_price, r.rounding receipt_rounding, r.eet receipt_eet, r.printed receipt_printed, r.canceled receipt_canceled, r.read receipt_read FROM cash_register cr LEFT JOIN receipt r ON r.id = cr.receipt_id WHERE DATE(cr.datetime) = DATE(@date) ORDER BY cr.datetime DESC", conn))
            {
               cmd.Parameters.AddWithValue("@date", dateTime);
               conn.Open();
               using (MySqlDataReader reader = cmd.ExecuteReader())
                  return reader.ReadCashRegisterMovements();
            }
         } catch(Exception e) {
            Logger.Log(e);
         }
         return new List<CashRegisterMovement>();
      }

      /// <summary>
      /// Records a manual movement: the timestamp comes from the database server's NOW(), and
      /// neither receipt_id nor statement_id is set by this insert, so the row appears among
      /// unassigned movements until the next statement.
      /// </summary>
      public static void InsertCashRegisterMovement (CashRegisterMovement item)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("INSERT INTO cash_register (datetime, amount, currency_id, currency_rate, comment, payment_method_id) VALUES (NOW(), @amount, @currency_id, @currency_rate, @comment, @payment_method_id)", conn))
            {
               conn.Open();
               cmd.Parameters.AddWithValue("@amount", item.Amount);
               cmd.Parameters.AddWithValue("@comment", item.Note);
               // Currency code and payment method are enums stored as their integer values in the
               // id columns.
               cmd.Parameters.AddWithValue("@currency_id", (int)item.Currency.Code);
               cmd.Parameters.AddWithValue("@currency_rate", item.Currency.Rate);
               cmd.Parameters.AddWithValue("@payment_method_id", (int)item.PaymentMethod);
               cmd.ExecuteNonQuery();
            }
         } catch(Exception e) {
            // Errors are only logged; the method has no return value, so the caller is not told
            // the insert failed.
            Logger.Log(e);
         }
      }

      /// <summary>
      /// Closes the current period: inserts a statement row, then assigns it to every cash movement
      /// and receipt that has none, all in one transaction. Returns the new id, or 0 if anything
      /// failed.
      /// </summary>
      public static int InsertStatement(int? userId = null, int? referUserId = null)
      {
         int statementId = 0;
         try {
            using (var conn = new MySqlConnection(connectionString)) {
               conn.Open();
               // Serializable isolation makes the balance subquery and the two UPDATEs below work
               // on the same set of unassigned rows, so a movement written meanwhile cannot be
               // counted in the balance but left unassigned, or the reverse.
               var tx = conn.BeginTransaction(IsolationLevel.Serializable);
               // The stored balance is the rate-converted sum of unassigned receipt movements
               // across all payment methods, unlike GetCashRegisterBalance, which counts cash
               // only. IFNULL turns an empty period into 0 instead of NULL.
               using (var cmd = new MySqlCommand("INSERT INTO statement (datetime, user_id, refer_user_id, balance) VALUES (NOW(), @user_id, @refer_user_id, IFNULL((SELECT SUM(amount * currency_rate) FROM cash_register WHERE statement_id IS NULL AND receipt_id IS NOT NULL), 0))", conn)) {
                  cmd.Transaction = tx;
                  // Null user ids are passed as-is, leaving user_id or refer_user_id NULL on the
                  // statement.
                  cmd.Parameters.AddWithValue("@user_id", userId);
                  cmd.Parameters.AddWithValue("@refer_user_id", referUserId);
                  cmd.ExecuteNonQuery();
                  // LastInsertedId is a long; the cast assumes statement ids stay within int
                  // range.
                  statementId = (int)cmd.LastInsertedId;
               }
               // Movements are stamped before receipts; both happen inside the transaction, so
               // nothing is visible until the commit below.
               using (var cmd = new MySqlCommand("UPDATE cash_register SET statement_id = @statement_id WHERE statement_id IS NULL", conn)) {
                  cmd.Transaction = tx;
                  cmd.Parameters.AddWithValue("@statement_id", statementId);
                  cmd.ExecuteNonQuery();
               }
               using (var cmd = new MySqlCommand("UPDATE receipt SET statement_id = @statement_id WHERE statement_id IS NULL", conn)) {
                  cmd.Transaction = tx;
                  cmd.Parameters.AddWithValue("@statement_id", statementId);
                  cmd.ExecuteNonQuery();
               }
               // Without this commit nothing is saved and the method still returns 0 from the
               // catch path.
               tx.Commit();
               return statementId;
            }
         } catch(Exception e) {
            Logger.Log(e);
         }
         return 0;
      }

      /// <summary>
      /// Totals the cash movements of one statement (or the unassigned ones when statementId is
      /// null) per currency, in each currency's own units with no rate conversion. Movements
      /// without a receipt are included, so manual deposits and withdrawals count.
      /// </summary>
      public static Dictionary<CurrencyCode, decimal> GetCashRegisterCurrenciesBalance(int? statementId = null)
      {
         var balance = new Dictionary<CurrencyCode, decimal>();
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT currency_id, SUM(amount) FROM cash_register WHERE statement_id " + (statementId == null ? "IS NULL" : "= @statement_id") + " AND payment_method_id = @payment_method_id GROUP BY currency_id", conn)) {
               conn.Open();
               // Restricts the sum to the cash payment method; card or other movements are left
               // out.
               cmd.Parameters.AddWithValue("@payment_method_id", PaymentMethod.Cash);
               if (statementId != null) cmd.Parameters.AddWithValue("@statement_id", statementId);
               using (var reader = cmd.ExecuteReader()) {
                  // GROUP BY currency_id yields one row per currency, so Add never meets a
                  // duplicate key.
                  while (reader.Read())
                     balance.Add((CurrencyCode)reader.GetInt32(0), reader.GetDecimal(1));
               }
            }
         } catch(Exception e) {
            // On failure, any currencies read before the exception remain in the dictionary that
            // is returned.
            Logger.Log(e);
         }
         return balance;
      }

      /// <summary>
      /// Returns the cash balance of receipt movements of the given statement, or of those that do not have a statement assigned yet.
      /// </summary>
      /// <returns>total balance</returns>
      public static decimal GetCashRegisterBalance(int? statementId = null)
      {
         // Amounts are converted with the rate stored on each movement; for example 100 at rate 1
         // plus 10 at rate 25 gives 100 + 250 = 350. Movements without a receipt are excluded, so
         // manual movements do not affect this total.
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT IFNULL(SUM(amount * currency_rate), 0) FROM cash_register WHERE statement_id " + (statementId == null ? "IS NULL" : "= @statement_id") + " AND payment_method_id = @payment_method_id AND receipt_id IS NOT NULL", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@payment_method_id", PaymentMethod.Cash);
               if (statementId != null) cmd.Parameters.AddWithValue("@statement_id", statementId);
               using (var reader = cmd.ExecuteReader())
                  if (reader.Read())
                     return reader.GetDecimal(0);
            }
         } catch(Exception e) {
            // An error and an empty period both yield 0.
            Logger.Log(e);
         }
         return 0;
      }
      
      /// <summary>
      /// Returns the stored value for the key, or null when the key is absent or the query fails; a
      /// NULL value column makes GetString throw, which also ends in null.
      /// </summary>
      public static string GetConfigValue(string key)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT `value` FROM `config` WHERE `key` = @key", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@key", key);
               using (var reader = cmd.ExecuteReader())
                  if (reader.Read())
                     return reader.GetString(0);
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return null;
      }

      /// <summary>
      /// Upsert done in two statements: try to update the key, and insert it only if the update
      /// reported no affected rows. Returns true once both steps ran without an exception.
      /// </summary>
      public static bool UpdateConfig(string key, string value)
      {
         try {
            using (var conn = new MySqlConnection(connectionString)) {
               int rows = 0;
               conn.Open();

               using (var cmd = new MySqlCommand("UPDATE `config` SET `value` = @value WHERE `key` = @name", conn)) {
                  cmd.Parameters.AddWithValue("@name", key);
                  cmd.Parameters.AddWithValue("@value", value);
                  rows = cmd.ExecuteNonQuery();
               }

               // Zero rows from the UPDATE is taken to mean the key does not exist yet.
               if (rows == 0) {
                  using (var cmd = new MySqlCommand("INSERT INTO `config` (`key`, `value`) VALUES (@name, @value)", conn)) {
                     cmd.Parameters.AddWithValue("@name", key);
                     cmd.Parameters.AddWithValue("@value", value);
                     cmd.ExecuteNonQuery();
                  }
               }
            }
            return true;
         } catch (Exception e) {
            Logger.Log(e);
         }
         return false;
      }
      /// <summary>
      /// Stores booleans as the strings "1" and "0".
      /// </summary>
      public static bool UpdateConfig(string key, bool value)
      {
         return UpdateConfig(key, value ? "1" : "0");
      }

      /// <summary>
      /// Returns false when at least one admin user has an empty password column, true when none
      /// does. An exception also yields true.
      /// </summary>
      public static bool HasAdminPassword()
      {
         try {
            using(var conn = new MySqlConnection(connectionString))
            using(var cmd = new MySqlCommand("SELECT * FROM user WHERE password = '' AND admin = 1", conn)) {
               conn.Open();
               using(var reader = cmd.ExecuteReader())
                  return !reader.Read();
            }
         } catch(Exception e) {
            Logger.Log(e);
         }
         return true;
      }

      /// <summary>
      /// Looks a user up by password alone and maps the first matching row; null means no match or
      /// a failed query.
      /// </summary>
      public static User GetUser(string password)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT * FROM user WHERE password = @password", conn)) {
               cmd.Parameters.AddWithValue("@password", password);
               conn.Open();
               using (var reader = cmd.ExecuteReader())
                  if (reader.Read())
                     return new User {
                        ID = reader.GetInt32("id"),
                        Username = reader.GetString("username"),
                        Password = reader.GetString("password"),
                        Admin = reader.GetBoolean("admin"),
                        ViewCashRegister = reader.GetBoolean("view_cash_register"),
                        ViewStock = reader.GetBoolean("view_stock"),
                        ViewStatements = reader.GetBoolean("view_statements"),
                        ViewStatistics = reader.GetBoolean("view_statistics"),
                        EditProducts = (User.EditProductsPermission)reader.GetByte("edit_products"),
                        DaysLimit = reader.GetInt32("stats_days"),
                        StatementsLimit = reader.GetInt32("statements_limit")
                     };
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return null;
      }

      /// <summary>
      /// Lists all customers, or only those in one category when category is not null.
      /// </summary>
      public static List<Customer> GetCustomers(string category = null)
      {
         var customers = new List<Customer>();
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT * FROM customer" + (category != null ? " WHERE category = @category" : "") + " ORDER BY IF(number = 0, 999999, number), name", conn)) {
               conn.Open();
               // Bound only when the WHERE clause with @category was appended above.
               if(category != null)
                  cmd.Parameters.AddWithValue("@category", category);

               using (var reader = cmd.ExecuteReader())
                  while (reader.Read())
                     customers.Add(new Customer {
                        Id       = reader.GetInt32("id"),
                        Number   = reader.GetInt32("number"),
                        Name     = reader.GetString("name"),
                        Address  = reader.GetString("address"),
                        IC       = reader.GetString("ic"),
                        DIC      = reader.GetString("dic"),
                        Discount = reader.GetDecimal("discount"),
                        Category = reader.GetString("category")
                     });
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return customers;
      }
      /// <summary>
      /// Returns the new customer's id, or 0 on failure.
      /// </summary>
      public static int InsertCustomer(Customer customer)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("INSERT INTO customer (number, name, address, ic, dic, discount, category) VALUES (@number, @name, @address, @ic, @dic, @discount, @category)", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@number",   customer.Number);
               cmd.Parameters.AddWithValue("@name",     customer.Name);
               cmd.Parameters.AddWithValue("@address",  customer.Address);
               cmd.Parameters.AddWithValue("@ic",       customer.IC);
               cmd.Parameters.AddWithValue("@dic",      customer.DIC);
               cmd.Parameters.AddWithValue("@discount", customer.Discount);
               cmd.Parameters.AddWithValue("@category", customer.Category);
               cmd.ExecuteNonQuery();
               return (int)cmd.LastInsertedId;
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return 0;
      }
      /// <summary>
      /// Matches on customer.Id and returns true whenever the statement runs, even if no row had
      /// that id.
      /// </summary>
      public static bool UpdateCustomer(Customer customer)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("UPDATE customer SET number = @number, name = @name, address = @address, ic = @ic, dic = @dic, discount = @discount, category = @category WHERE id = @id", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@number",   customer.Number);
               cmd.Parameters.AddWithValue("@id",       customer.Id);
               cmd.Parameters.AddWithValue("@name",     customer.Name);
               cmd.Parameters.AddWithValue("@address",  customer.Address);
               cmd.Parameters.AddWithValue("@ic",       customer.IC);
               cmd.Parameters.AddWithValue("@dic",      customer.DIC);
               cmd.Parameters.AddWithValue("@discount", customer.Discount);
               cmd.Parameters.AddWithValue("@category", customer.Category);
               cmd.ExecuteNonQuery();
               return true;
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return false;
      }
      /// <summary>
      /// Returns true whenever the statement runs, even if no customer had that id.
      /// </summary>
      public static bool DeleteCustomer(int id)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("DELETE FROM customer WHERE id = @id", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@id", id);
               cmd.ExecuteNonQuery();
               return true;
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return false;
      }
      /// <summary>
      /// GROUP BY makes each category appear once; empty categories are left out by the != '' test,
      /// and NULL ones are too, since that comparison with NULL is not true. The order of the list
      /// is not specified by the query.
      /// </summary>
      public static List<string> GetCustomerCategories()
      {
         var categories = new List<string>();
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT category FROM customer WHERE category != '' GROUP BY category", conn)) {
               conn.Open();
               using (var reader = cmd.ExecuteReader())
                  while (reader.Read())
                     categories.Add(reader.GetString(0));
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return categories;
      }
      
      /// <summary>
      /// Same column mapping as GetUser, for every user, sorted by username.
      /// </summary>
      public static List<User> GetUsers()
      {
         var users = new List<User>();
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("SELECT * FROM user ORDER BY username", conn)) {
               conn.Open();
               using (var reader = cmd.ExecuteReader())
                  while (reader.Read())
                     users.Add(new User {
                        ID                = reader.GetInt32("id"),
                        Username          = reader.GetString("username"),
                        Password          = reader.GetString("password"),
                        Admin             = reader.GetBoolean("admin"),
                        ViewCashRegister  = reader.GetBoolean("view_cash_register"),
                        ViewStock         = reader.GetBoolean("view_stock"),
                        ViewStatements    = reader.GetBoolean("view_statements"),
                        ViewStatistics    = reader.GetBoolean("view_statistics"),
                        EditProducts      = (User.EditProductsPermission)reader.GetByte("edit_products"),
                        DaysLimit         = reader.GetInt32("stats_days"),
                        StatementsLimit   = reader.GetInt32("statements_limit")
                     });
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return users;
      }
      /// <summary>
      /// Writes the permission flags, limits and password exactly as held in the object and returns
      /// the new id, or 0 on failure.
      /// </summary>
      public static int InsertUser(User user)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("INSERT INTO user (username, password, admin, view_cash_register, view_stock, view_statements, view_statistics, edit_products, stats_days, statements_limit) VALUES (@username, @password, @admin, @view_cash_register, @view_stock, @view_statements, @view_statistics, @edit_products, @stats_days, @statements_limit)", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@username",          user.Username);
               cmd.Parameters.AddWithValue("@password",          user.Password);
               cmd.Parameters.AddWithValue("@admin",             user.Admin);
               cmd.Parameters.AddWithValue("@view_cash_register",user.ViewCashRegister);
               cmd.Parameters.AddWithValue("@view_stock",        user.ViewStock);
               cmd.Parameters.AddWithValue("@view_statements",   user.ViewStatements);
               cmd.Parameters.AddWithValue("@view_statistics",   user.ViewStatistics);
               cmd.Parameters.AddWithValue("@edit_products",     user.EditProducts);
               cmd.Parameters.AddWithValue("@stats_days",        user.DaysLimit);
               cmd.Parameters.AddWithValue("@statements_limit",  user.StatementsLimit);
               cmd.ExecuteNonQuery();
               return (int)cmd.LastInsertedId;
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return 0;
      }
      /// <summary>
      /// Overwrites every column of the user matched by ID, password included, so the caller must
      /// pass the full current object; returns true even when no row matched.
      /// </summary>
      public static bool UpdateUser(User user)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("UPDATE user SET username = @username, password = @password, admin = @admin, view_cash_register = @view_cash_register, view_stock = @view_stock, view_statements = @view_statements, view_statistics = @view_statistics, edit_products = @edit_products, stats_days = @stats_days, statements_limit = @statements_limit WHERE id = @id", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@id",                user.ID);
               cmd.Parameters.AddWithValue("@username",          user.Username);
               cmd.Parameters.AddWithValue("@password",          user.Password);
               cmd.Parameters.AddWithValue("@admin",             user.Admin);
               cmd.Parameters.AddWithValue("@view_cash_register",user.ViewCashRegister);
               cmd.Parameters.AddWithValue("@view_stock",        user.ViewStock);
               cmd.Parameters.AddWithValue("@view_statements",   user.ViewStatements);
               cmd.Parameters.AddWithValue("@view_statistics",   user.ViewStatistics);
               cmd.Parameters.AddWithValue("@edit_products",     user.EditProducts);
               cmd.Parameters.AddWithValue("@stats_days",        user.DaysLimit);
               cmd.Parameters.AddWithValue("@statements_limit",  user.StatementsLimit);
               cmd.ExecuteNonQuery();
               return true;
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return false;
      }
      /// <summary>
      /// Returns true whenever the statement runs, even if no user had that id.
      /// </summary>
      public static bool DeleteUser(int id)
      {
         try {
            using (var conn = new MySqlConnection(connectionString))
            using (var cmd = new MySqlCommand("DELETE FROM user WHERE id = @id", conn)) {
               conn.Open();
               cmd.Parameters.AddWithValue("@id", id);
               cmd.ExecuteNonQuery();
               return true;
            }
         } catch (Exception e) {
            Logger.Log(e);
         }
         return false;
      }
   }
}
