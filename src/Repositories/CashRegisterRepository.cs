/*
 * Reads cash figures from the cash_register table for the half-open time window [from, to): a
 * converted total of cash receipt rows, raw cash sums per currency, and the rows that have no
 * receipt. Each method opens its own connection and binds the window as parameters. On any
 * exception it logs through Logger.Log and returns what it has instead of throwing: 0, or an empty
 * or partly filled collection.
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
    class CashRegisterRepository
    {
        /// <summary>
        /// Totals cash rows tied to a receipt, multiplying each amount by its currency_rate before
        /// summing so rows in different currencies add up to one figure. Rows with a null
        /// receipt_id, such as manual deposits and withdrawals, are left out. Returns 0 when the
        /// read fails.
        /// </summary>
        public static decimal GetBalance(DateTime from, DateTime to)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT SUM(amount * currency_rate) FROM cash_register WHERE datetime >= @from AND datetime < @to AND payment_method_id = @payment_method_id AND receipt_id IS NOT NULL", conn))
                    {
                        cmd.Parameters.AddWithValue("@from", from);
                        cmd.Parameters.AddWithValue("@to", to);
                        cmd.Parameters.AddWithValue("@payment_method_id", PaymentMethod.Cash);
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return reader.GetDecimal(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            // Reached after a failure or when the reader yields no row.
            return 0;
        }

        /// <summary>
        /// Sums raw amounts per currency with no rate conversion. Unlike GetBalance there is no
        /// receipt_id filter, so receipt payments and manual movements both count. Example: two
        /// cash rows of 10 and -3 in one currency give that currency 7.
        /// </summary>
        public static Dictionary<CurrencyCode, decimal> GetCurrenciesBalance(DateTime from, DateTime to)
        {
            var balanceDictionary = new Dictionary<CurrencyCode, decimal>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT currency_id, SUM(amount) FROM cash_register WHERE datetime >= @from AND datetime < @to AND payment_method_id = @payment_method_id GROUP BY currency_id", conn))
                    {
                        cmd.Parameters.AddWithValue("@from", from);
                        cmd.Parameters.AddWithValue("@to", to);
                        cmd.Parameters.AddWithValue("@payment_method_id", PaymentMethod.Cash);
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // GROUP BY currency_id yields one row per currency, so Add never
                                // meets a duplicate key. If reading fails midway, the entries
                                // added before the failure are returned.
                                balanceDictionary.Add((CurrencyCode)reader.GetInt32(0), reader.GetDecimal(1));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return balanceDictionary;
        }

        /// <summary>
        /// Returns only rows without a receipt, oldest first. Amount is the stored amount, not
        /// multiplied by currency_rate, and every payment method is included, not just cash.
        /// </summary>
        public static List<CashRegisterMovement> GetAllDepositsAndWithdrawals(DateTime from, DateTime to)
        {
            var depositsAndWithdrawals = new List<CashRegisterMovement>();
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
                                depositsAndWithdrawals.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return depositsAndWithdrawals;
        }
    }
}
