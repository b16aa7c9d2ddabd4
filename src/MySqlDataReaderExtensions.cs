/*
 * Maps MySQL result rows to data objects by column name. The two list readers call Read themselves
 * and consume every remaining row. GetProduct reads only the current row, so the caller must
 * already have advanced the reader. Each reader expects the named columns to be present in the
 * result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SyroFen.CytaVik.Data;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik {
   [EditorBrowsable(EditorBrowsableState.Never)]
   public static class MySqlDataReaderExtensions {
      public static List<CashRegisterMovement> ReadCashRegisterMovements(this MySqlDataReader reader) {
         List<CashRegisterMovement> result = new List<CashRegisterMovement>();
         while (reader.Read()) {
            CashRegisterMovement item = new CashRegisterMovement {
               Date = reader.GetDateTime("datetime"),
               Amount = reader.GetDecimal("amount"),
               Currency = new Currency((CurrencyCode)reader.GetInt32("currency_id"), reader.GetDecimal("currency_rate")),
               PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id"),
               Note = reader.GetString("comment")
            };
            // A receipt is attached only when receipt_id is not NULL. Its PaymentMethod is taken
            // from the movement rather than from a column.
            if (!reader.IsDBNull(reader.GetOrdinal("receipt_id"))) {
               item.Receipt = new SimpleReceipt {
                  Id = reader.GetInt32("receipt_id"),
                  Number = reader.GetString("receipt_number"),
                  DateTime = reader.GetDateTime("receipt_datetime"),
                  Price = reader.GetDecimal("receipt_price"),
                  Rounding = reader.GetDecimal("receipt_rounding"),
                  PaymentMethod = item.PaymentMethod,
                  Printed = reader.GetBoolean("receipt_printed"),
                  Canceled = reader.GetBoolean("receipt_canceled"),
                  Read = reader.GetBoolean("receipt_read")
               };
            }
            result.Add(item);
         }
         return result;
      }
      public static List<SimpleProduct> ReadSimpleProducts(this MySqlDataReader reader) {
         List<SimpleProduct> result = new List<SimpleProduct>();
         while (reader.Read()) {
            result.Add(new SimpleProduct {
               Id = reader.GetInt32("id"),
               Number = reader.GetInt32("number"),
               BarCodes = reader.IsDBNull(reader.GetOrdinal("bar_codes")) ? null : Product.ParseBarCodes(reader.GetString("bar_codes"), '|', false),
               Name = reader.GetString("name"),
               Price = reader.GetDecimal("price"),
               Tax = reader.GetDecimal("tax"),
               Unit = reader.GetString("unit"),
               Color = System.Drawing.Color.FromArgb(reader.GetInt32("color"))
            });
         }
         return result;
      }
      public static Product GetProduct(this MySqlDataReader reader, string prefix = null) {
         // A prefix such as "p" turns every column name into "p_id", "p_name" and so on. This lets
         // product columns be read from a joined row next to other tables.
         prefix = prefix != null ? prefix + "_" : "";
         return new Product {
            Id = reader.GetInt32(prefix + "id"),
            Number = reader.GetInt32(prefix + "number"),
            BarCodes = reader.IsDBNull(reader.GetOrdinal(prefix + "bar_codes")) ? null : Product.ParseBarCodes(reader.GetString(prefix + "bar_codes"), '|', false),
            Category = reader.IsDBNull(reader.GetOrdinal(prefix + "category_id"))
               ? null
               : new Category {
                  Id = reader.GetInt32(prefix + "category_id"),
                  Name = reader.GetString(prefix + "category_name"),
                  Order = reader.GetInt32(prefix + "category_order"),
                  Tax = reader.GetDecimal(prefix + "category_tax")
               },
            Name = reader.GetString(prefix + "name"),
            Price = reader.GetDecimal(prefix + "price"),
            Tax = reader.GetDecimal(prefix + "tax"),
            Unit = reader.GetString(prefix + "unit"),
            Color = System.Drawing.Color.FromArgb(reader.GetInt32(prefix + "color"))
         };
      }
   }
}
