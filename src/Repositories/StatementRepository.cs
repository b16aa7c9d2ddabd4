/*
 * Reads statement data for reports over the half-open window [from, to). The two list methods
 * apply per-user restrictions. A Statements restriction caps the number of results, newest first.
 * A Days restriction moves from forward so no more than DaysLimit + 1 days before to are covered.
 * Other methods return receipt line items and non-receipt cash register movements. Failures are
 * logged and yield the rows read so far; only GetAllByInterval throws, and only for
 * StatementInterval.None.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace SyroFen.CytaVik.Repositories
{
    class StatementRepository
    {
        /// <summary>
        /// Lists statement rows newest first, with the usernames for user_id and refer_user_id.
        /// LEFT JOIN keeps statements whose user row is missing, giving null names.
        /// </summary>
        public static List<Statement> GetAll(DateTime from, DateTime to, User user = null)
        {
            var statements = new List<Statement>();
            try
            {
                var query = "SELECT s.id, s.datetime, s.balance, u1.username, u2.username refer_username FROM statement s LEFT JOIN user u1 ON u1.id = s.user_id LEFT JOIN user u2 ON u2.id = s.refer_user_id WHERE datetime >= @from AND datetime < @to ORDER BY datetime DESC";
                // LIMIT follows ORDER BY datetime DESC, so a limit of 5 keeps the five newest
                // statements in the window; a negative limit means no cap.
                if (user != null && user.Restriction == User.RestrictionType.Statements && user.StatementsLimit >= 0)
                {
                    query += " LIMIT " + user.StatementsLimit;
                }
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        // This must run before the parameters are bound, since it narrows from.
                        // Example: with DaysLimit 6, f is to minus 7 days; if the caller asked for
                        // a wider window, from moves up to f, otherwise the caller's from is kept.
                        // DaysLimit 0 still leaves one day.
                        if (user != null && user.Restriction == User.RestrictionType.Days && user.DaysLimit >= 0)
                        {
                            var f = to.AddDays(-user.DaysLimit - 1);
                            if (f > from)
                            {
                                from = f;
                            }
                        }
                        cmd.Parameters.AddWithValue("@from", from);
                        cmd.Parameters.AddWithValue("@to", to);
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = new Statement
                                {
                                    Id = reader.GetInt32(0),
                                    DateTime = reader.GetDateTime(1),
                                    Username = reader.IsDBNull(reader.GetOrdinal("username")) ? null : reader.GetString("username"),
                                    ReferUsername = reader.IsDBNull(reader.GetOrdinal("refer_username")) ? null : reader.GetString("refer_username"),
                                    Balance = reader.GetDecimal(2)
                                };
                                statements.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return statements;
        }

        /// <summary>
        /// Groups cash receipt rows by day or by calendar month and sums amount times currency_rate
        /// per group. None is rejected before the try block, so that ArgumentException reaches the
        /// caller instead of being logged. The same Statements and Days restrictions as in GetAll
        /// apply, with the limit counting groups rather than rows.
        /// </summary>
        public static List<GroupedStatements> GetAllByInterval(DateTime from, DateTime to, StatementInterval interval, User user = null)
        {
            if (interval == StatementInterval.None)
            {
                throw new ArgumentException();
            }
            var statements = new List<GroupedStatements>();
            try
            {
                var query = "SELECT";
                if (interval == StatementInterval.Day)
                {
                    // A day group covers [date, date + 1 day).
                    query += " DATE(datetime) `from`, DATE(datetime) + INTERVAL 1 DAY `to`, SUM(amount * currency_rate) balance ";
                }
                else if (interval == StatementInterval.Month)
                {
                    // Grouping is by year and month, so the earliest and latest rows of a group
                    // share a month. Both are truncated to its first day and the end is pushed one
                    // month later, giving the whole month even when the rows cover only part of
                    // it. Example: rows between the 3rd and the 20th of a month give [1st of that
                    // month, 1st of the next).
                    query += " DATE_FORMAT(MIN(datetime), '%Y-%m-01') `from`, DATE_FORMAT(MAX(datetime), '%Y-%m-01') + INTERVAL 1 MONTH `to`, SUM(amount * currency_rate) balance ";
                }
                query += " FROM cash_register WHERE datetime >= @from AND datetime < @to AND receipt_id IS NOT NULL";
                if (interval == StatementInterval.Day)
                {
                    query += " GROUP BY DATE(datetime)";
                }
                else if (interval == StatementInterval.Month)
                {
                    query += " GROUP BY YEAR(datetime), MONTH(datetime)";
                }
                // Newest group first, so the LIMIT added below keeps the most recent groups.
                query += " ORDER BY MIN(datetime) DESC";
                if (user != null && user.Restriction == User.RestrictionType.Statements && user.StatementsLimit >= 0)
                {
                    query += " LIMIT " + user.StatementsLimit;
                }
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        if (user != null && user.Restriction == User.RestrictionType.Days && user.DaysLimit >= 0)
                        {
                            // Same narrowing as in GetAll. It applies to the rows before grouping,
                            // so the oldest day or month group can be partial.
                            var f = to.AddDays(-user.DaysLimit - 1);
                            if (f > from)
                            {
                                from = f;
                            }
                        }
                        cmd.Parameters.AddWithValue("@from", from);
                        cmd.Parameters.AddWithValue("@to", to);
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = new GroupedStatements
                                {
                                    Interval = interval,
                                    DateRange = new DateTimeRange(reader.GetDateTime("from"), reader.GetDateTime("to")),
                                    Balance = reader.GetDecimal("balance")
                                };
                                statements.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return statements;
        }

        /// <summary>
        /// Returns every receipt line item whose receipt falls in the window, with the receipt
        /// number and time, the payment method name, and the product's first bar code (or null).
        /// </summary>
        public static List<Data.Statements.Item> GetAllItems(DateTime from, DateTime to)
        {
            var items = new List<Data.Statements.Item>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    // Categories roll up one level. An item whose category has a parent is
                    // reported under the parent's id and name, and a top-level category under
                    // itself. An item with no category gets id 0 and an empty name.
                    using (var cmd = new MySqlCommand("SELECT ri.id, r.number, r.datetime, ri.name, ri.quantity, ri.unit, ri.price, ri.tax, pm.name payment_method, IFNULL(c.parent_id, IFNULL(c.id, 0)) category_id, IFNULL(IF(c.parent_id IS NOT NULL, (SELECT name FROM category WHERE id = c.parent_id), c.name), '') category_name, (SELECT code FROM product_bar_code WHERE product_id = ri.product_id LIMIT 1) bar_code FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id JOIN payment_method pm ON pm.id = r.payment_method_id LEFT JOIN product p ON p.id = ri.product_id LEFT JOIN category c ON c.id = ri.category_id WHERE r.datetime >= @from AND r.datetime < @to", conn))
                    {
                        cmd.Parameters.AddWithValue("@from", from);
                        cmd.Parameters.AddWithValue("@to", to);
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = new Data.Statements.Item
                                {
                                    Id = reader.GetInt32("id"),
                                    ReceiptNo = reader.GetString("number"),
                                    DateTime = reader.GetDateTime("datetime"),
                                    BarCode = reader.IsDBNull(reader.GetOrdinal("bar_code")) ? null : reader.GetString("bar_code"),
                                    Name = reader.GetString("name"),
                                    Quantity = reader.GetDecimal("quantity"),
                                    Unit = reader.GetString("unit"),
                                    Price = reader.GetDecimal("price"),
                                    PaymentMethod = reader.GetString("payment_method"),
                                    Tax = reader.GetDecimal("tax"),
                                    CategoryId = reader.GetInt32("category_id"),
                                    CategoryName = reader.GetString("category_name")
                                };
                                items.Add(item);
                            }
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
        /// Returns cash register rows without a receipt, oldest first, with raw amounts and every
        /// payment method; it reads the same rows and fields as
        /// CashRegisterRepository.GetAllDepositsAndWithdrawals.
        /// </summary>
        public static List<CashRegisterMovement> GetCashRegisterMovements(DateTime from, DateTime to)
        {
            var items = new List<CashRegisterMovement>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT * FROM cash_register WHERE datetime >= @from AND datetime < @to AND receipt_id IS NULL ORDER BY datetime", conn))
                    {
                        cmd.Parameters.AddWithValue("@from", from);
                        cmd.Parameters.AddWithValue("@to", to);
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = new CashRegisterMovement();
                                item.Date = reader.GetDateTime("datetime");
                                item.Amount = reader.GetDecimal("amount");
                                item.Note = reader.GetString("comment");
                                item.PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id");
                                items.Add(item);
                            }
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
    }
}
