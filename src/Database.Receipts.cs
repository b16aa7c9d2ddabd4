/*
 * Records sales receipts in a MySQL database and reads them back, as static methods of the partial
 * Database class. InsertReceipt applies the customer's discount to the order and computes the
 * total and the cash rounding. In one transaction it then writes the receipt, its cash register
 * entries and its lines, closes the order once every item is fully covered by receipt lines, and
 * marks the order's table for syncing. The read methods each open their own connection, load the
 * receipt row and then its lines. On failure they log the exception and return null, an empty or
 * partial list, or 0. The remaining methods set the printed and read flag columns, change a
 * receipt's payment method, or pick a printed receipt whose eet_fik is still empty.
 */
namespace SyroFen.CytaVik {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using System.Text;
  using System.Windows.Forms;
  using MySql.Data.MySqlClient;

  using SyroFen.CytaVik.Data;
  using SyroFen.CytaVik.Services;

  partial class Database {

    /// <summary>
    /// Returns the new receipt id, or 0 when any database step fails; errors are logged, not
    /// thrown. The order's items are changed in memory before the database is touched, so the
    /// caller sees the discount even when 0 is returned. read, printerId and paymentData are stored
    /// on the receipt row as given.
    /// </summary>
    public static int InsertReceipt(Order order, PaymentMethod paymentMethod, decimal receivedAmount, Currency currency, Customer customer, bool read = false, int? printerId = null, String paymentData = null) {
      int id = 0;
      // A null customer or a discount of 0 skips both discount paths. Discount is a percentage, so
      // 10 takes a tenth off.
      if (customer != null && customer.Discount != 0) {
        // With the separated setting, item prices stay as they are and one negative line per tax
        // rate is added; otherwise each item with nothing paid at its price has that price reduced
        // in place.
        if (Program.Config.CustomerDiscountSeparated) {
          List<OrderItem> discountItems = new List<OrderItem>();
          // Grouping by tax rate gives each discount line the same rate as the items it reduces.
          // Example: at rate 21, items 2 × 100 and 1 × 50 with nothing paid sum to 250, so a 10
          // percent discount gives one line priced -25 with quantity 1.
          foreach (IGrouping<decimal, OrderItem> tax in order.Items.GroupBy(x => x.Tax)) {
            discountItems.Add(new OrderItem {
              Order = order,
              Name = "Sleva",
              Price = -order.Items.Where(x => x.Tax == tax.Key).Sum(x => (x.Quantity - x.PaidQuantity) * x.Price) * (customer.Discount / 100),
              Tax = tax.Key,
              Quantity = 1,
              Unit = "",
              PaidPrice = 0
            });
          }
          // The lines are appended to the caller's order.Items list, so they count towards the
          // total, the receipt's items column and the receipt_item rows below. Their Id and
          // ProductId are not set here; left at 0, they are written below as null order_item_id
          // and product_id.
          order.Items.AddRange(discountItems);
        } else {
          // This changes the caller's OrderItem objects. The reduced prices remain in memory even
          // if the database work below fails. A line with a paid part keeps the price its earlier
          // receipt lines were written at.
          foreach (OrderItem orderItem in order.Items.Where(x => x.PaidPrice == 0)) {
            // Example: a price of 150 with a 10 percent discount becomes 150 - 15 = 135.
            orderItem.Price -= orderItem.Price * (customer.Discount / 100);
          }
        }
      }
      // Only the unpaid part of each line counts: quantity 3 with 1 already paid at price 40 adds
      // 80.
      decimal total = order.Items.Sum(x => (x.Quantity - x.PaidQuantity) * x.Price);
      decimal rounding = 0;
      // Only these three methods are rounded to a whole unit; every other method keeps rounding at
      // 0. Math.Round on a decimal rounds halves to even: 123.40 gives rounding -0.40 and a price
      // of 123, while 122.50 gives -0.50 and 122.
      if (paymentMethod == PaymentMethod.Cash || paymentMethod == PaymentMethod.Ticket || paymentMethod == PaymentMethod.Combined) {
        rounding = Math.Round(total) - total;
      }
      // In the default currency the received amount passed in is replaced by the rounded total, so
      // the cash register entry equals the receipt price.
      if (currency == Currency.Default) {
        receivedAmount = total + rounding;
      }
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          connection.Open();
          // Every command below runs on this connection inside this transaction. Nothing is
          // committed until the end, so an exception before the commit leaves the transaction
          // uncommitted.
          MySqlTransaction transaction = connection.BeginTransaction();
          // Writes the reduced prices back so order_item rows match what goes into receipt_item;
          // the order-closing check further down compares the two. Items that were not reduced,
          // including those with a paid part, are written back at their current price.
          if (customer != null && customer.Discount != 0 && !Program.Config.CustomerDiscountSeparated) {
            foreach (OrderItem orderItem in order.Items) {
              using (MySqlCommand command = new MySqlCommand("UPDATE order_item SET price = @price WHERE id = @id", connection)) {
                command.Parameters.AddWithValue("@id", orderItem.Id);
                command.Parameters.AddWithValue("@price", orderItem.Price);
                command.ExecuteNonQuery();
              }
            }
          }
          // The receipt number is built in SQL as today's date in yyyymmdd form followed by a
          // six-digit counter. The counter is today's latest number's last six characters plus
          // one, left-padded with zeros, so a latest number ending 000041 gives one ending 000042.
          // With no receipt yet today, IFNULL supplies the 000001 suffix. eet is written as false
          // and the two eet text columns as empty strings.
          using (MySqlCommand command = new MySqlCommand("INSERT INTO receipt (number, custom_number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, items, `read`, printer_id, customer_name, customer_address, customer_ic, customer_dic, payment_data) SELECT IFNULL((SELECT CONCAT(DATE_FORMAT(NOW(), '%Y%m%d'), LPAD((SUBSTR(number, -6) + 1), 6, '0')) FROM receipt WHERE DATE(datetime) = CURDATE() ORDER BY datetime DESC LIMIT 1), CONCAT(DATE_FORMAT(NOW(), '%Y%m%d'), '000001')), @custom_number, NOW(), @price, @rounding, @payment_method_id, @eet, '', '', @items, @read, @printer_id, @customer_name, @customer_address, @customer_ic, @customer_dic, @payment_data", connection)) {
            command.Parameters.AddWithValue("@custom_number", order.Number);
            command.Parameters.AddWithValue("@payment_method_id", (int)paymentMethod);
            command.Parameters.AddWithValue("@price", total + rounding);
            command.Parameters.AddWithValue("@rounding", rounding);
            command.Parameters.AddWithValue("@eet", false);
            // The stored count includes any separated discount lines; GetReceiptToPrint picks a
            // receipt only once this count equals its number of receipt_item rows.
            command.Parameters.AddWithValue("@items", order.Items.Count);
            command.Parameters.AddWithValue("@read", read);
            if (printerId == null) {
              command.Parameters.AddWithValue("@printer_id", null);
            } else {
              command.Parameters.AddWithValue("@printer_id", printerId);
            }
            // Without a customer the four customer columns get empty strings rather than NULL,
            // which the read methods depend on because they use GetString on them.
            command.Parameters.AddWithValue("@customer_name", customer == null ? "" : customer.Name);
            command.Parameters.AddWithValue("@customer_address", customer == null ? "" : customer.Address);
            command.Parameters.AddWithValue("@customer_ic", customer == null ? "" : customer.IC);
            command.Parameters.AddWithValue("@customer_dic", customer == null ? "" : customer.DIC);
            command.Parameters.AddWithValue("@payment_data", paymentData);
            command.ExecuteNonQuery();
            // The id is set here, before the remaining steps run. If a later step throws, the
            // id is reset to 0 so the method does not return it.
            id = (int)command.LastInsertedId;
          }
          // Copies datetime and payment_method_id from the receipt row just inserted, so the
          // register entry has the same timestamp and method. The amount is in the given currency
          // and is stored with its code and rate.
          using (MySqlCommand command = new MySqlCommand("INSERT INTO cash_register (datetime, amount, currency_id, currency_rate, payment_method_id, comment, receipt_id) SELECT datetime, @amount, @currency_id, @currency_rate, payment_method_id, '', id FROM receipt WHERE id = @receipt_id", connection)) {
            command.Parameters.AddWithValue("@amount", receivedAmount);
            command.Parameters.AddWithValue("@currency_id", (int)currency.Code);
            command.Parameters.AddWithValue("@currency_rate", currency.Rate);
            command.Parameters.AddWithValue("@receipt_id", id);
            command.ExecuteNonQuery();
          }
          // Runs only for a foreign currency when the received amount, converted at its rate,
          // exceeds the rounded total. Example: a total of 500 and 25 received at rate 25 makes
          // 625, so a second entry of Math.Round(500 - 625) = -125 is written with currency id 1
          // and rate 1.
          if (currency != Currency.Default && total + rounding < receivedAmount * currency.Rate) {
            using (MySqlCommand command = new MySqlCommand("INSERT INTO cash_register (datetime, amount, currency_id, currency_rate, payment_method_id, comment, receipt_id) SELECT datetime, @amount, @currency_id, @currency_rate, payment_method_id, '', id FROM receipt WHERE id = @receipt_id", connection)) {
              command.Parameters.AddWithValue("@amount", Math.Round(total + rounding - (receivedAmount * currency.Rate)));
              command.Parameters.AddWithValue("@currency_id", 1);
              command.Parameters.AddWithValue("@currency_rate", 1);
              command.Parameters.AddWithValue("@receipt_id", id);
              command.ExecuteNonQuery();
            }
          }
          // Writes one receipt_item per item in the list, discount lines included, with the item's
          // UnpaidQuantity as quantity. category_id is looked up from product and becomes NULL
          // when product_id is NULL.
          foreach (OrderItem orderItem in order.Items) {
            using (MySqlCommand command = new MySqlCommand("INSERT INTO receipt_item (receipt_id, order_item_id, product_id, category_id, name, price, tax, quantity, unit) VALUES (@receipt_id, @order_item_id, @product_id, (SELECT category_id FROM product WHERE id = @product_id), @name, @price, @tax, @quantity, @unit)", connection)) {
              command.Parameters.AddWithValue("@receipt_id", id);
              if (orderItem.ProductId != 0) {
                command.Parameters.AddWithValue("@product_id", orderItem.ProductId);
              } else {
                command.Parameters.AddWithValue("@product_id", null);
              }
              // Id 0 marks an item with no order_item row, such as a separated discount line, so
              // its link is left NULL.
              if (orderItem.Id == 0) {
                command.Parameters.AddWithValue("@order_item_id", null);
              } else {
                command.Parameters.AddWithValue("@order_item_id", orderItem.Id);
              }
              command.Parameters.AddWithValue("@name", orderItem.Name);
              command.Parameters.AddWithValue("@price", orderItem.Price);
              command.Parameters.AddWithValue("@tax", orderItem.Tax);
              command.Parameters.AddWithValue("@quantity", orderItem.UnpaidQuantity);
              command.Parameters.AddWithValue("@unit", orderItem.Unit);
              command.ExecuteNonQuery();
            }
          }
          // Closes the order only when no order item is left uncovered: each must have at least
          // one receipt_item, and their summed price × quantity must equal its own price ×
          // quantity. Example: an item of 3 × 50 = 150 billed first as 2 × 50 and later as 1 × 50
          // closes the order on the second receipt. Receipt lines with no order item play no part
          // in this check.
          using (MySqlCommand command = new MySqlCommand("UPDATE `order` SET closed = 1 WHERE id = @order_id AND NOT EXISTS(SELECT * FROM order_item oi WHERE oi.order_id = @order_id AND (NOT EXISTS(SELECT * FROM receipt_item ri WHERE ri.order_item_id = oi.id) OR (oi.price * oi.quantity) != (SELECT SUM(ri.price * ri.quantity) FROM receipt_item ri WHERE ri.order_item_id = oi.id GROUP BY ri.order_item_id)))", connection)) {
            command.Parameters.AddWithValue("@order_id", order.Id);
            command.ExecuteNonQuery();
          }
          // Clears synced and stamps last_update on the table the order points to through
          // table_id; an order with no matching table updates nothing.
          using (MySqlCommand command = new MySqlCommand("UPDATE `table` t, `order` o SET t.synced = NULL, t.last_update = NOW() WHERE o.id = @id AND t.id = o.table_id", connection)) {
            command.Parameters.AddWithValue("@id", order.Id);
            command.ExecuteNonQuery();
          }
          // The commit comes last, so the receipt, register entries, lines, order status and table
          // change are stored together or not at all.
          transaction.Commit();
        }
      } catch (Exception ex) {
        // Clears the id that may have been set after the receipt insert, so a failed call returns
        // 0.
        id = 0;
        Logger.Log(ex);
      }
      return id;
    }

    /// <summary>
    /// Without dates the range is unbounded, because the overload below treats MinValue and
    /// MaxValue as no limit.
    /// </summary>
    public static List<Receipt> GetReceipts(string search = null) {
      return GetReceipts(search, DateTime.MinValue, DateTime.MaxValue);
    }

    public static List<Receipt> GetReceipts(string search, DateTime from, DateTime to) {
      List<Receipt> receipts = new List<Receipt>();
      try {
        // total_vat sums the tax part of each line's gross amount: 121 at rate 21 gives 121 - 121
        // / 1.21 = 21. IFNULL turns a receipt with no lines into 0. WHERE 1=1 lets each filter
        // below be appended with AND.
        string query = "SELECT r.id, r.number, r.custom_number, r.datetime, r.price, r.rounding, r.payment_method_id, r.eet_bkp, r.eet_pkp, r.eet_fik, r.eet_request_datetime, r.printed, r.canceled, IFNULL((SELECT SUM((ri.quantity * ri.price) - (ri.quantity * ri.price / (1 + ri.tax / 100))) FROM receipt_item ri WHERE ri.receipt_id = r.id), 0) total_vat, r.customer_name, r.customer_address, r.customer_ic, r.customer_dic FROM receipt r WHERE 1=1";
        // A null or empty search adds no filter; otherwise the number is matched anywhere in it.
        // Each clause here and its parameter further down use the same condition, so the two must
        // be changed together.
        if (search != null && search.Length > 0) {
          query += " AND number LIKE @search";
        }
        // from is inclusive and to is exclusive, so consecutive ranges do not overlap.
        if (from != DateTime.MinValue) {
          query += " AND datetime >= @from";
        }
        if (to != DateTime.MaxValue) {
          query += " AND datetime < @to";
        }
        query += " ORDER BY datetime";
        using (MySqlConnection connection = new MySqlConnection(connectionString))
        using (MySqlCommand command = new MySqlCommand(query, connection)) {
          connection.Open();
          if (search != null && search.Length > 0) {
            command.Parameters.AddWithValue("@search", "%" + search + "%");
          }
          if (from != DateTime.MinValue) {
            command.Parameters.AddWithValue("@from", from);
          }
          if (to != DateTime.MaxValue) {
            command.Parameters.AddWithValue("@to", to);
          }
          using (MySqlDataReader reader = command.ExecuteReader()) {
            while (reader.Read()) {
              // custom_number may be NULL and is checked before reading; the customer columns are
              // read with GetString, which needs them to be non-NULL.
              receipts.Add(new Receipt {
                Id = reader.GetInt32("id"),
                CustomNumber = reader.IsDBNull(reader.GetOrdinal("custom_number")) ? (int?)null : reader.GetInt32("custom_number"),
                Canceled = reader.GetBoolean("canceled"),
                Customer = new Customer {
                  Address = reader.GetString("customer_address"),
                  DIC = reader.GetString("customer_dic"),
                  IC = reader.GetString("customer_ic"),
                  Name = reader.GetString("customer_name")
                },
                DateTime = reader.GetDateTime("datetime"),
                Number = reader.GetString("number"),
                PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id"),
                Price = reader.GetDecimal("price"),
                Printed = reader.GetBoolean("printed"),
                Rounding = reader.GetDecimal("rounding"),
                TotalVat = reader.GetDecimal("total_vat")
              });
            }
          }
        }
      } catch (Exception ex) {
        // On error the rows already read stay in the list, so the result can be partial as well as
        // empty.
        Logger.Log(ex);
      }
      return receipts;
    }

    /// <summary>
    /// Returns the receipt with its lines, or null when no row has this id or a query fails.
    /// </summary>
    public static Receipt GetReceipt(int id) {
      try {
        Receipt receipt;
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          connection.Open();
          using (MySqlCommand command = new MySqlCommand("SELECT id, number, custom_number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, eet_fik, eet_request_datetime, eet_fix, printed, canceled, `read`, customer_name, customer_address, customer_ic, customer_dic, IFNULL((SELECT SUM((ri.quantity * ri.price) - (ri.quantity * ri.price / (1 + ri.tax / 100))) FROM receipt_item ri WHERE ri.receipt_id = r.id), 0) total_vat FROM receipt r WHERE id = @id", connection)) {
            command.Parameters.AddWithValue("@id", id);
            using (MySqlDataReader reader = command.ExecuteReader()) {
              if (reader.Read()) {
                receipt = new Receipt {
                  Id = reader.GetInt32("id"),
                  CustomNumber = reader.IsDBNull(reader.GetOrdinal("custom_number")) ? (int?)null : reader.GetInt32("custom_number"),
                  Canceled = reader.GetBoolean("canceled"),
                  Customer = new Customer {
                    Address = reader.GetString("customer_address"),
                    DIC = reader.GetString("customer_dic"),
                    IC = reader.GetString("customer_ic"),
                    Name = reader.GetString("customer_name")
                  },
                  DateTime = reader.GetDateTime("datetime"),
                  Number = reader.GetString("number"),
                  PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id"),
                  Price = reader.GetDecimal("price"),
                  Printed = reader.GetBoolean("printed"),
                  Read = reader.GetBoolean("read"),
                  Rounding = reader.GetDecimal("rounding"),
                  TotalVat = reader.GetDecimal("total_vat")
                };
              } else {
                // Returning inside the using blocks still disposes the reader, command and
                // connection.
                return null;
              }
            }
          }
          // Runs after the first reader is disposed, so the same connection can serve this query.
          // SELECT * is read by column name, so extra columns do not affect it.
          using (MySqlCommand command = new MySqlCommand("SELECT * FROM receipt_item WHERE receipt_id = @receipt_id", connection)) {
            command.Parameters.AddWithValue("@receipt_id", id);
            using (MySqlDataReader reader = command.ExecuteReader()) {
              while (reader.Read()) {
                receipt.Items.Add(new ReceiptItem {
                  Id = reader.GetInt32("id"),
                  Name = reader.GetString("name"),
                  Price = reader.GetDecimal("price"),
                  Tax = reader.GetDecimal("tax"),
                  Quantity = reader.GetDecimal("quantity"),
                  Unit = reader.GetString("unit")
                });
              }
            }
          }
          return receipt;
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
      return null;
    }

    /// <summary>
    /// Finds today's receipt by the end of its number: the leading % matches any number ending in
    /// the given text, so "42" matches a number ending 000042 and one ending 000142 alike. With no
    /// ORDER BY, the first row the server returns is used when several match. CustomNumber is not
    /// read into the result.
    /// </summary>
    public static Receipt GetTodayReceipt(string number) {
      try {
        Receipt receipt;
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          connection.Open();
          // datetime >= CURDATE() compares against the start of the server's current day.
          using (MySqlCommand command = new MySqlCommand("SELECT id, number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, eet_fik, eet_request_datetime, printed, canceled, `read`, customer_name, customer_address, customer_ic, customer_dic, IFNULL((SELECT SUM((ri.quantity * ri.price) - (ri.quantity * ri.price / (1 + ri.tax / 100))) FROM receipt_item ri WHERE ri.receipt_id = r.id), 0) total_vat FROM receipt r WHERE number LIKE @number AND datetime >= CURDATE()", connection)) {
            command.Parameters.AddWithValue("@number", "%" + number);
            using (MySqlDataReader reader = command.ExecuteReader()) {
              if (reader.Read()) {
                receipt = new Receipt {
                  Id = reader.GetInt32("id"),
                  Canceled = reader.GetBoolean("canceled"),
                  Customer = new Customer {
                    Address = reader.GetString("customer_address"),
                    DIC = reader.GetString("customer_dic"),
                    IC = reader.GetString("customer_ic"),
                    Name = reader.GetString("customer_name")
                  },
                  DateTime = reader.GetDateTime("datetime"),
                  Number = reader.GetString("number"),
                  PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id"),
                  Price = reader.GetDecimal("price"),
                  Printed = reader.GetBoolean("printed"),
                  Read = reader.GetBoolean("read"),
                  Rounding = reader.GetDecimal("rounding"),
                  TotalVat = reader.GetDecimal("total_vat")
                };
              } else {
                return null;
              }
            }
          }
          using (MySqlCommand command = new MySqlCommand("SELECT * FROM receipt_item WHERE receipt_id = @receipt_id", connection)) {
            // Looks up lines by the id of the matched row, not by the number passed in.
            command.Parameters.AddWithValue("@receipt_id", receipt.Id);
            using (MySqlDataReader reader = command.ExecuteReader()) {
              while (reader.Read()) {
                receipt.Items.Add(new ReceiptItem {
                  Id = reader.GetInt32("id"),
                  Name = reader.GetString("name"),
                  Price = reader.GetDecimal("price"),
                  Tax = reader.GetDecimal("tax"),
                  Quantity = reader.GetDecimal("quantity"),
                  Unit = reader.GetString("unit")
                });
              }
            }
          }
          return receipt;
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
      return null;
    }

    /// <summary>
    /// Picks the oldest unprinted receipt from the last five minutes whose stored items count is
    /// positive and equals its receipt_item rows, so a receipt is returned only with all of its
    /// lines. Returns null when none qualifies or on error; unprinted receipts older than five
    /// minutes are not returned.
    /// </summary>
    public static Receipt GetReceiptToPrint() {
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          connection.Open();
          Receipt receipt = new Receipt();
          using (MySqlCommand command = new MySqlCommand("SELECT r.id, r.number, r.custom_number, r.datetime, r.price, r.rounding, r.payment_method_id, r.eet, r.eet_bkp, r.eet_pkp, r.eet_fik, r.eet_request_datetime, r.canceled, r.read, r.printer_id, r.customer_name, r.customer_address, r.customer_ic, r.customer_dic FROM receipt r WHERE r.printed = 0 AND r.datetime > NOW() - INTERVAL 5 MINUTE AND r.items > 0 AND r.items = (SELECT COUNT(*) FROM receipt_item ri WHERE ri.receipt_id = r.id) ORDER BY r.id LIMIT 1", connection)) {
            using (MySqlDataReader reader = command.ExecuteReader()) {
              if (reader.Read()) {
                receipt.Id = reader.GetInt32("id");
                receipt.Number = reader.GetString("number");
                receipt.CustomNumber = reader.IsDBNull(reader.GetOrdinal("custom_number")) ? (int?)null : reader.GetInt32("custom_number");
                receipt.DateTime = reader.GetDateTime("datetime");
                receipt.Price = reader.GetDecimal("price");
                receipt.Read = reader.GetBoolean("read");
                receipt.Rounding = reader.GetDecimal("rounding");
                receipt.PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id");
                receipt.Canceled = reader.GetBoolean("canceled");
                receipt.Customer = new Customer {
                  Address = reader.GetString("customer_address"),
                  DIC = reader.GetString("customer_dic"),
                  IC = reader.GetString("customer_ic"),
                  Name = reader.GetString("customer_name")
                };
                // A NULL printer_id stays null on the result.
                if (reader.IsDBNull(reader.GetOrdinal("printer_id"))) {
                  receipt.PrinterId = null;
                } else {
                  receipt.PrinterId = reader.GetInt32("printer_id");
                }
              } else {
                return null;
              }
            }
          }
          // The LEFT JOIN keeps lines whose product_id is NULL.
          using (MySqlCommand command = new MySqlCommand("SELECT ri.id, ri.name, ri.price, ri.tax, ri.quantity, ri.unit FROM receipt_item ri LEFT JOIN product p ON p.id = ri.product_id WHERE ri.receipt_id = @receipt_id", connection)) {
            command.Parameters.AddWithValue("@receipt_id", receipt.Id);
            using (MySqlDataReader reader = command.ExecuteReader()) {
              while (reader.Read()) {
                receipt.Items.Add(new ReceiptItem {
                  Id = reader.GetInt32("id"),
                  Name = reader.GetString("name"),
                  Price = reader.GetDecimal("price"),
                  Tax = reader.GetDecimal("tax"),
                  Quantity = reader.GetDecimal("quantity"),
                  Unit = reader.GetString("unit")
                });
              }
            }
          }
          return receipt;
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
      return null;
    }

    /// <summary>
    /// Setting printed to 1 takes the receipt out of GetReceiptToPrint and lets
    /// GetReceiptIdToResendEET consider it. No result is reported; errors are only logged.
    /// </summary>
    public static void SetReceiptPrinted(int id) {
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          using (MySqlCommand command = new MySqlCommand("UPDATE receipt SET printed = 1 WHERE id = @id", connection)) {
            connection.Open();
            command.Parameters.AddWithValue("@id", id);
            command.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
    }

    /// <summary>
    /// Sets the read column that InsertReceipt first fills from its read argument. The backticks
    /// are needed because READ is a reserved word in MySQL.
    /// </summary>
    public static void SetReceiptRead(int id) {
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          using (MySqlCommand command = new MySqlCommand("UPDATE receipt SET `read` = 1 WHERE id = @id", connection)) {
            connection.Open();
            command.Parameters.AddWithValue("@id", id);
            command.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
    }

    /// <summary>
    /// Reverses SetReceiptRead on the same column; errors are only logged.
    /// </summary>
    public static void SetReceiptUnread(int id) {
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          using (MySqlCommand command = new MySqlCommand("UPDATE receipt SET `read` = 0 WHERE id = @id", connection)) {
            connection.Open();
            command.Parameters.AddWithValue("@id", id);
            command.ExecuteNonQuery();
          }
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
    }

    /// <summary>
    /// Returns the id of a printed receipt with eet set and no eet_fik whose last request is
    /// missing or older than five minutes. Returns 0 when none exists or the query fails, and with
    /// no ORDER BY takes the first row returned. InsertReceipt writes eet as false, so its receipts
    /// qualify only after eet is set to 1.
    /// </summary>
    public static int GetReceiptIdToResendEET() {
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          using (MySqlCommand command = new MySqlCommand("SELECT id FROM receipt WHERE eet = 1 AND eet_fik IS NULL AND printed = 1 AND (eet_request_datetime IS NULL OR eet_request_datetime < NOW() - INTERVAL 5 MINUTE)", connection)) {
            connection.Open();
            using (MySqlDataReader reader = command.ExecuteReader()) {
              if (reader.Read()) {
                return reader.GetInt32(0);
              }
            }
          }
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
      return 0;
    }

    /// <summary>
    /// Changes the payment method on the receipt and on all of its cash register entries in one
    /// transaction, so the two tables agree. If either update throws, nothing is committed and the
    /// error is logged. Price and rounding are left as stored.
    /// </summary>
    public static void UpdateReceiptPaymentMethod(int id, PaymentMethod paymentMethod) {
      try {
        using (MySqlConnection connection = new MySqlConnection(connectionString)) {
          connection.Open();
          MySqlTransaction transaction = connection.BeginTransaction();
          using (MySqlCommand command = new MySqlCommand("UPDATE receipt SET payment_method_id = @payment_method WHERE id = @id", connection)) {
            command.Parameters.AddWithValue("@id", id);
            command.Parameters.AddWithValue("@payment_method", (int)paymentMethod);
            command.ExecuteNonQuery();
          }
          using (MySqlCommand command = new MySqlCommand("UPDATE cash_register SET payment_method_id = @payment_method WHERE receipt_id = @id", connection)) {
            command.Parameters.AddWithValue("@id", id);
            command.Parameters.AddWithValue("@payment_method", (int)paymentMethod);
            command.ExecuteNonQuery();
          }
          transaction.Commit();
        }
      } catch (Exception ex) {
        Logger.Log(ex);
      }
    }

    /// <summary>
    /// Passes the current station's id from Program.Station to the overload that takes an id.
    /// </summary>
    public static List<Printer> GetAllPrinters() {
      return GetAllPrinters(Program.Station.Id);
    }
  }
}
