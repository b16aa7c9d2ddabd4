/*
 * Static MySQL data-access methods cover stock movements, cancelling orders and receipts,
 * statement dates, receipt lookup, kitchen statistics and cancellation records. Each method opens
 * its own connection from the shared connectionString and runs parameterized commands. Every
 * method catches any exception, logs it through Logger.Log and returns a fallback: a list as
 * filled so far, false, 0, null or a default date. The cancelling methods run their writes in a
 * fixed order between BeginTransaction and Commit on one connection. Stock is moved by item
 * quantity times product_recipe quantity, with a matching stock_movement row for each adjustment.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Statistics;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik {
	partial class Database {
		/// <summary>
		/// Reads movements in the half-open range from &lt;= datetime &lt; to, in time order, each
		/// joined with its non-deleted stock item. Three filters are optional: search matches a
		/// substring of the item name; a positive direction keeps only incoming movements, a
		/// negative one keeps only outgoing ones, and 0 keeps both; includeOrders false drops rows
		/// that have a receipt_id. If an error occurs mid-read, the rows already added are still
		/// returned.
		/// </summary>
		public static List<StockMovement> GetStockMovements(DateTime from, DateTime to, string search = null, int direction = 0, bool includeOrders = true) {
			var items = new List<StockMovement>();

			try {
				using(var conn = new MySqlConnection(connectionString)) {
					// For movements tied to an order item, the correlated subquery collects the
					// distinct receipts that billed that order item as "id,number" pairs joined by
					// '|', for example "12,A1|15,B2". The grouped LEFT JOIN fills supplier columns
					// only when both an invoice row and its supplier row match; otherwise they are
					// NULL.
					var sql = "SELECT sm.id, sm.datetime, sm.amount, sm.stock_item_id, si.name stock_item_name, si.quantity stock_item_quantity, si.unit stock_item_unit, si.alarm stock_item_alarm, si.category stock_item_category, sm.receipt_id, r.number receipt_number, (SELECT GROUP_CONCAT(DISTINCT CONCAT(_r.id, ',', _r.number) SEPARATOR '|') FROM receipt_item _ri JOIN receipt _r ON _r.id = _ri.receipt_id WHERE sm.order_item_id IS NOT NULL AND _ri.order_item_id = sm.order_item_id GROUP BY _ri.order_item_id) receipts, sp.id stock_supplier_id, sp.name stock_supplier_name FROM stock_movement sm JOIN stock_item si ON si.id = sm.stock_item_id AND si.deleted = 0 LEFT JOIN receipt r ON r.id = sm.receipt_id LEFT JOIN (stock_invoice sinv, stock_supplier sp) ON sinv.id = sm.stock_invoice_id AND sp.id = sinv.stock_supplier_id WHERE sm.datetime >= @from AND sm.datetime < @to";

					// An empty string counts as no search, and the same test at the parameter step
					// must agree with it, or the SQL and its parameters would not match.
					if(search != null && search.Length > 0) {
						sql += " AND si.name LIKE @search";
					}

					if(direction > 0) {
						sql += " AND sm.amount > 0";
					} else if(direction < 0) {
						sql += " AND sm.amount < 0";
					}

					// Only receipt_id is tested, so movements linked solely through order_item_id
					// still pass this filter.
					if(!includeOrders) {
						sql += " AND sm.receipt_id IS NULL";
					}

					sql += " ORDER BY datetime";

					using(var cmd = new MySqlCommand(sql, conn)) {
						cmd.Parameters.AddWithValue("@from", from);
						cmd.Parameters.AddWithValue("@to", to);

						if(search != null && search.Length > 0) {
							// The term is wrapped in % for a substring match, so any % or _ typed
							// by the user also acts as a LIKE wildcard.
							cmd.Parameters.AddWithValue("@search", "%" + search + "%");
						}

						conn.Open();

						using(var reader = cmd.ExecuteReader()) {
							while(reader.Read()) {
								var item = new StockMovement();

								item.Id = reader.GetInt32("id");
								item.Item = new StockItem();
								item.Item.Id = reader.GetInt32("stock_item_id");
								item.Item.Name = reader.GetString("stock_item_name");
								item.Item.Quantity = reader.GetDecimal("stock_item_quantity");
								item.Item.Unit = reader.GetString("stock_item_unit");
								item.Item.Alarm = reader.GetDecimal("stock_item_alarm");
								item.Item.Category = reader.GetString("stock_item_category");
								item.DateTime = reader.GetDateTime("datetime");
								item.Amount = reader.GetDecimal("amount");
								item.Receipts = new List<Receipt>();

								// A movement can get receipts from both sources: the direct
								// receipt_id is added first, then any receipts reached through its
								// order item.
								if(!reader.IsDBNull(reader.GetOrdinal("receipt_id"))) {
									item.Receipts.Add(new Receipt {
										Id = reader.GetInt32("receipt_id"),
										Number = reader.GetString("receipt_number")
									});
								}

								if(!reader.IsDBNull(reader.GetOrdinal("receipts"))) {
									// Each '|' piece is split on ',' into the receipt id (parsed
									// as int) and its number.
									foreach(var r in reader.GetString("receipts").Split('|')) {
										var p = r.Split(',');

										item.Receipts.Add(new Receipt {
											Id = int.Parse(p[0]),
											Number = p[1]
										});
									}
								}

								// Supplier is assigned only when the invoice and supplier join
								// matched, so movements without an invoice keep the StockSupplier
								// default.
								if(!reader.IsDBNull(reader.GetOrdinal("stock_supplier_id"))) {
									item.Supplier = new StockSupplier {
										Id = reader.GetInt32("stock_supplier_id"),
										Name = reader.GetString("stock_supplier_name")
									};
								}

								items.Add(item);
							}
						}
					}
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return items;
		}

		/// <summary>
		/// Maps each payment method to a fixed display label. For Ticket, a non-null
		/// Program.Config.CustomPaymentMethodName replaces the built-in label, and an empty
		/// configured name is returned as it is. Any value not listed gets the default label.
		/// </summary>
		public static string PaymentMethodToString(PaymentMethod paymentMethod) {
			switch(paymentMethod) {
				case PaymentMethod.Card: return "Platební kartou";
				case PaymentMethod.Cash: return "Hotově";
				case PaymentMethod.Ticket: return Program.Config.CustomPaymentMethodName == null ? "Stravenkami" : Program.Config.CustomPaymentMethodName;
				case PaymentMethod.Combined: return "Kombinovaně";
				case PaymentMethod.Invoice: return "Na fakturu";
				default: return "Jiným způsobem";
			}
		}

		/// <summary>
		/// Marks the order canceled. When stock is true, it also returns ingredients to stock and
		/// records the return. Finally it flags the order's table. The result is true after Commit,
		/// or false after logging an error.
		/// </summary>
		public static bool CancelOrder(int id, bool stock = true) {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					conn.Open();

					var transaction = conn.BeginTransaction();

					using(var cmd = new MySqlCommand("UPDATE `order` SET canceled = 1 WHERE id = @id", conn)) {
						cmd.Parameters.AddWithValue("@id", id);
						cmd.ExecuteNonQuery();
					}

					if(stock) {
						// Adds back ordered quantity times recipe quantity for each ingredient.
						// For example, 2 portions using 0.3 of an item raise that item by 0.6.
						using(var cmd = new MySqlCommand("UPDATE stock_item si, order_item oi, product_recipe pr SET si.quantity = si.quantity + oi.quantity * pr.quantity WHERE oi.order_id = @order_id AND pr.product_id = oi.product_id AND si.id = pr.stock_item_id", conn)) {
							cmd.Parameters.AddWithValue("@order_id", id);
							cmd.ExecuteNonQuery();
						}
					}

					if(stock) {
						// Uses the same join as the stock update, so each movement amount, for
						// example +0.6, equals what was added back. The movement is linked by
						// order_item_id, which GetStockMovements resolves to receipts through its
						// subquery.
						using(var cmd = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, order_item_id, datetime, amount) SELECT pr.stock_item_id, oi.id, NOW(), oi.quantity * pr.quantity FROM order_item oi JOIN product_recipe pr ON pr.product_id = oi.product_id WHERE oi.order_id = @order_id", conn)) {
							cmd.Parameters.AddWithValue("@order_id", id);
							cmd.ExecuteNonQuery();
						}
					}

					// The table is reached through the order's table_id; its synced value is
					// cleared and last_update is stamped.
					using(var cmd = new MySqlCommand("UPDATE `table` t, `order` o SET t.synced = NULL, t.last_update = NOW() WHERE o.id = @id AND t.id = o.table_id", conn)) {
						cmd.Parameters.AddWithValue("@id", id);
						cmd.ExecuteNonQuery();
					}

					transaction.Commit();
				}

				return true;
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return false;
		}

		/// <summary>
		/// Sets only the closed flag, with no stock or table changes. It returns true even when no
		/// row matched, because the affected-row count is not checked.
		/// </summary>
		public static bool CloseOrder(int id) {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					using(var cmd = new MySqlCommand("UPDATE `order` SET closed = 1 WHERE id = @id", conn)) {
						conn.Open();
						cmd.Parameters.AddWithValue("@id", id);
						cmd.ExecuteNonQuery();
					}
				}

				return true;
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return false;
		}

		/// <summary>
		/// Here id is a table id. The method cancels that table's newest order that is neither
		/// closed nor canceled, always returning its ingredients to stock. It then flags the table
		/// itself.
		/// </summary>
		public static bool CancelTableOrder(int id) {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					conn.Open();

					var transaction = conn.BeginTransaction();

					var orderId = 0;

					using(var cmd = new MySqlCommand("SELECT id FROM `order` WHERE table_id = @id AND closed = 0 AND canceled = 0 ORDER BY datetime DESC LIMIT 1", conn)) {
						cmd.Parameters.AddWithValue("@id", id);

						using(var reader = cmd.ExecuteReader()) {
							if(reader.Read()) {
								orderId = reader.GetInt32(0);
							}
						}
					}

					// orderId stays 0 when no open order is found, and the method returns false
					// before any write and without reaching Commit.
					if(orderId == 0) {
						return false;
					}

					using(var cmd = new MySqlCommand("UPDATE `order` SET canceled = 1 WHERE id = @id", conn)) {
						cmd.Parameters.AddWithValue("@id", orderId);
						cmd.ExecuteNonQuery();
					}

					using(var cmd = new MySqlCommand("UPDATE stock_item si, order_item oi, product_recipe pr SET si.quantity = si.quantity + oi.quantity * pr.quantity WHERE oi.order_id = @order_id AND pr.product_id = oi.product_id AND si.id = pr.stock_item_id", conn)) {
						cmd.Parameters.AddWithValue("@order_id", orderId);
						cmd.ExecuteNonQuery();
					}

					using(var cmd = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, order_item_id, datetime, amount) SELECT pr.stock_item_id, oi.id, NOW(), oi.quantity * pr.quantity FROM order_item oi JOIN product_recipe pr ON pr.product_id = oi.product_id WHERE oi.order_id = @order_id", conn)) {
						cmd.Parameters.AddWithValue("@order_id", orderId);
						cmd.ExecuteNonQuery();
					}

					// Unlike CancelOrder, the table is updated directly by the id it was given.
					using(var cmd = new MySqlCommand("UPDATE `table` SET synced = NULL, last_update = NOW() WHERE id = @id", conn)) {
						cmd.Parameters.AddWithValue("@id", id);
						cmd.ExecuteNonQuery();
					}

					transaction.Commit();
				}

				return true;
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return false;
		}

		/// <summary>
		/// Cancels receipt id by creating a new receipt that mirrors it with negated values. It
		/// then reverses its stock use, marks the original canceled and writes a cash entry. It
		/// returns the new receipt's id, or 0 after an error.
		/// </summary>
		public static int CancelReceipt(int id, PaymentMethod paymentMethod, Currency currency = null) {
			try {
				int receiptId;

				using(var conn = new MySqlConnection(connectionString)) {
					conn.Open();

					var transaction = conn.BeginTransaction();

					// Nová účtenka stornovací
					using(var cmd = new MySqlCommand("INSERT INTO receipt (number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, items, printed) SELECT IFNULL((SELECT CONCAT(DATE_FORMAT(NOW(), '%Y%m%d'), LPAD((SUBSTR(number, -6) + 1), 6, '0')) FROM receipt WHERE DATE(datetime) = CURDATE() ORDER BY datetime DESC LIMIT 1), CONCAT(DATE_FORMAT(NOW(), '%Y%m%d'), '000001')), NOW(), -price, -rounding, @payment_method_id, eet, '', '', items, 1 FROM receipt WHERE id = @id LIMIT 1", conn)) {
						// The new number uses today's date in yyyymmdd form followed by six
						// digits. The digits are the last six characters of today's latest receipt
						// number plus one, or 000001 if today has no receipt yet; for example, a
						// suffix of 000041 gives 000042. Price and rounding are negated, the eet
						// flag and items are copied, the EET codes are left empty and printed is
						// set to 1.
						cmd.Parameters.AddWithValue("@id", id);
						cmd.Parameters.AddWithValue("@payment_method_id", (int)paymentMethod);
						cmd.ExecuteNonQuery();

						// The new receipt's auto id drives every later step, which all read the
						// copied rows rather than the original receipt.
						receiptId = (int)cmd.LastInsertedId;
					}

					// Položky stornovací účtenky
					using(var cmd = new MySqlCommand("INSERT INTO receipt_item (receipt_id, product_id, category_id, name, price, tax, quantity, unit) SELECT @receipt_id, product_id, category_id, name, price, tax, -quantity, unit FROM receipt_item WHERE receipt_id = @id", conn)) {
						// Items keep their price and tax but get a negated quantity, so every line
						// total is negative.
						cmd.Parameters.AddWithValue("@receipt_id", receiptId);
						cmd.Parameters.AddWithValue("@id", id);
						cmd.ExecuteNonQuery();
					}

					// Odečítání skladu
					using(var cmd = new MySqlCommand("UPDATE stock_item si, receipt_item ri, product_recipe pr SET si.quantity = si.quantity - ri.quantity * pr.quantity WHERE ri.receipt_id = @receipt_id AND pr.product_id = ri.product_id AND si.id = pr.stock_item_id", conn)) {
						// Subtracting a negative product puts stock back. For example, an original
						// quantity of 3 with recipe 0.2 becomes -3 here, so the stock changes by
						// -(-3 × 0.2) = +0.6.
						cmd.Parameters.AddWithValue("@receipt_id", receiptId);
						cmd.ExecuteNonQuery();
					}

					// Přesuny skladu
					using(var cmd = new MySqlCommand("INSERT INTO stock_movement (stock_item_id, receipt_id, datetime, amount) SELECT pr.stock_item_id, ri.receipt_id, NOW(), -ri.quantity * pr.quantity FROM receipt_item ri JOIN product_recipe pr ON pr.product_id = ri.product_id WHERE ri.receipt_id = @receipt_id", conn)) {
						// The amount -ri.quantity × pr.quantity is positive for the negated items,
						// matching the stock increase. The movement is linked to the new receipt.
						cmd.Parameters.AddWithValue("@receipt_id", receiptId);
						cmd.ExecuteNonQuery();
					}

					// Zrušení původní účtenky
					using(var cmd = new MySqlCommand("UPDATE receipt SET canceled = 1 WHERE id = @id", conn)) {
						cmd.Parameters.AddWithValue("@id", id);
						cmd.ExecuteNonQuery();
					}

					// Vložení záznamu do pokladní knihy
					using(var cmd = new MySqlCommand("INSERT INTO cash_register (datetime, amount, currency_id, currency_rate, payment_method_id, comment, receipt_id) SELECT datetime, price / @currency_rate, @currency_id, @currency_rate, payment_method_id, '', id FROM receipt WHERE id = @receipt_id", conn)) {
						// The amount is the new receipt's negative price divided by the rate; for
						// example, a price of -250 at rate 25 gives -10. Without a currency,
						// currency id 1 and rate 1 are used, so the amount equals the price.
						cmd.Parameters.AddWithValue("@receipt_id", receiptId);
						cmd.Parameters.AddWithValue("@currency_id", currency != null ? (int)currency.Code : 1);
						cmd.Parameters.AddWithValue("@currency_rate", currency != null ? currency.Rate : 1m);
						cmd.ExecuteNonQuery();
					}

					transaction.Commit();
				}

				return receiptId;
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return 0;
		}

		/// <summary>
		/// Takes the newest limit + 1 statements and returns the oldest of them, which is the
		/// statement limit positions back from the newest. For example, limit 0 gives the newest
		/// and limit 2 the third newest. With fewer statements it returns the oldest one. With
		/// none, or after an error, it returns DateTime.Today.
		/// </summary>
		public static DateTime GetLastStatementDateTime(int limit) {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					using(var cmd = new MySqlCommand("SELECT datetime FROM (SELECT datetime FROM statement ORDER BY datetime DESC LIMIT @limit) t ORDER BY datetime LIMIT 1", conn)) {
						cmd.Parameters.AddWithValue("@limit", limit + 1);

						conn.Open();

						using(var reader = cmd.ExecuteReader()) {
							if(reader.Read()) {
								return reader.GetDateTime(0);
							}
						}
					}
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return DateTime.Today;
		}

		/// <summary>
		/// Returns the newest statement's datetime, or DateTime.MinValue when there are no
		/// statements or an error occurs.
		/// </summary>
		public static DateTime GetLastStatementDateTime() {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					using(var cmd = new MySqlCommand("SELECT datetime FROM statement ORDER BY datetime DESC LIMIT 1", conn)) {
						conn.Open();

						using(var reader = cmd.ExecuteReader()) {
							if(reader.Read()) {
								return reader.GetDateTime(0);
							}
						}
					}
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return DateTime.MinValue;
		}

		/// <summary>
		/// Looks up a receipt by its number and returns null if none exists. total_vat sums the
		/// gross line total minus its net part; for example, quantity 2, price 121 and tax 21 give
		/// 242 - 200 = 42, and a receipt with no items gives 0.
		/// </summary>
		public static Receipt GetReceipt(string number) {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					Receipt receipt;

					conn.Open();

					using(var cmd = new MySqlCommand("SELECT id, number, custom_number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, eet_fik, eet_request_datetime, printed, canceled, IFNULL((SELECT SUM((ri.quantity * ri.price) - (ri.quantity * ri.price / (1 + ri.tax / 100))) FROM receipt_item ri WHERE ri.receipt_id = r.id), 0) total_vat FROM receipt r WHERE number = @receipt_number", conn)) {
						cmd.Parameters.AddWithValue("@receipt_number", number);

						using(var reader = cmd.ExecuteReader()) {
							if(reader.Read()) {
								receipt = new Receipt {
									Id = reader.GetInt32("id"),
									Canceled = reader.GetBoolean("canceled"),
									CustomNumber = !reader.IsDBNull(reader.GetOrdinal("custom_number")) ? reader.GetInt32("custom_number") : (int?)null,
									DateTime = reader.GetDateTime("datetime"),
									Number = reader.GetString("number"),
									PaymentMethod = (PaymentMethod)reader.GetInt32("payment_method_id"),
									Price = reader.GetDecimal("price"),
									Printed = reader.GetBoolean("printed"),
									Rounding = reader.GetDecimal("rounding"),
									TotalVat = reader.GetDecimal("total_vat")
								};
							} else {
								return null;
							}
						}
					}

					// The first reader is disposed before this command runs, because one MySQL
					// connection allows only a single open reader at a time. Only id, name, price
					// and tax are read for each item here.
					using(var cmd = new MySqlCommand("SELECT * FROM receipt_item WHERE receipt_id = @receipt_id", conn)) {
						cmd.Parameters.AddWithValue("@receipt_id", receipt.Id);

						using(var reader = cmd.ExecuteReader()) {
							while(reader.Read()) {
								receipt.Items.Add(new ReceiptItem {
									Id = reader.GetInt32("id"),
									Name = reader.GetString("name"),
									Price = reader.GetDecimal("price"),
									Tax = reader.GetDecimal("tax")
								});
							}
						}
					}

					return receipt;
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return null;
		}

		/// <summary>
		/// Returns the receipt with the highest id, including its customer fields and each item's
		/// quantity and unit. It returns null when the table is empty or after an error.
		/// </summary>
		public static Receipt GetLastReceipt() {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					Receipt receipt;

					conn.Open();

					using(var cmd = new MySqlCommand("SELECT id, number, datetime, price, rounding, payment_method_id, eet, eet_bkp, eet_pkp, eet_fik, eet_request_datetime, printed, canceled, r.customer_name, r.customer_address, r.customer_ic, r.customer_dic, IFNULL((SELECT SUM((ri.quantity * ri.price) - (ri.quantity * ri.price / (1 + ri.tax / 100))) FROM receipt_item ri WHERE ri.receipt_id = r.id), 0) total_vat FROM receipt r ORDER BY r.id DESC LIMIT 1", conn)) {
						using(var reader = cmd.ExecuteReader()) {
							if(reader.Read()) {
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
									Rounding = reader.GetDecimal("rounding"),
									TotalVat = reader.GetDecimal("total_vat")
								};
							} else {
								return null;
							}
						}
					}

					using(var cmd = new MySqlCommand("SELECT * FROM receipt_item WHERE receipt_id = @receipt_id", conn)) {
						cmd.Parameters.AddWithValue("@receipt_id", receipt.Id);

						using(var reader = cmd.ExecuteReader()) {
							while(reader.Read()) {
								receipt.Items.Add(new ReceiptItem {
									Id = reader.GetInt32("id"),
									Name = reader.GetString("name"),
									Price = reader.GetDecimal("price"),
									Quantity = reader.GetDecimal("quantity"),
									Unit = reader.GetString("unit"),
									Tax = reader.GetDecimal("tax")
								});
							}
						}
					}

					return receipt;
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return null;
		}

		/// <summary>
		/// Fills three name-and-quantity lists, each sorted by quantity in descending order. An
		/// error leaves the lists as filled so far.
		/// </summary>
		public static KitchenStatistics GetKitchenStatistics(int interval = 15) {
			var stats = new KitchenStatistics(interval);

			try {
				using(var conn = new MySqlConnection(connectionString)) {
					conn.Open();

					// The interval in minutes is formatted into the SQL text as an integer. Only
					// lines with a non-negative price and a non-empty name count, summed per name.
					using(var cmd = new MySqlCommand(string.Format("SELECT ri.name, SUM(ri.quantity) quantity FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id WHERE ri.price >= 0 AND ri.name != '' AND r.datetime > NOW() - INTERVAL {0} MINUTE GROUP BY ri.name ORDER BY quantity DESC", interval), conn)) {
						using(var reader = cmd.ExecuteReader()) {
							while(reader.Read()) {
								stats.AllItems.Add(new Tuple<string, decimal>(reader.GetString(0), reader.GetDecimal(1)));
							}
						}
					}

					// For each order item of an uncanceled order, the billed quantity is
					// subtracted from the ordered quantity. Only quantities on uncanceled receipts
					// from the last 30 minutes are subtracted, so items billed earlier count as
					// unbilled. The totals are then summed per name, and only positive totals are
					// kept.
					using(var cmd = new MySqlCommand("SELECT name, SUM(oi_qty - ri_qty) quantity FROM(SELECT oi.name, SUM(oi.quantity) oi_qty, IFNULL(SUM(ri.quantity), 0) ri_qty FROM order_item oi JOIN `order` o ON o.id = oi.order_id AND o.canceled = 0 LEFT JOIN (receipt_item ri, receipt r) ON ri.order_item_id = oi.id AND r.id = ri.receipt_id AND r.canceled = 0 AND r.datetime > NOW() - INTERVAL 30 MINUTE WHERE o.canceled = 0 GROUP BY oi.id) t GROUP BY name HAVING quantity > 0 ORDER BY quantity DESC", conn)) {
						using(var reader = cmd.ExecuteReader()) {
							while(reader.Read()) {
								stats.NewItems.Add(new Tuple<string, decimal>(reader.GetString(0), reader.GetDecimal(1)));
							}
						}
					}

					// Counts items on receipts whose read flag is 0 and that are no older than 12
					// hours.
					using(var cmd = new MySqlCommand("SELECT ri.name, SUM(ri.quantity) quantity FROM receipt_item ri JOIN receipt r ON r.id = ri.receipt_id WHERE ri.price >= 0 AND ri.name != '' AND r.read = 0 AND r.datetime > NOW() - INTERVAL 12 HOUR GROUP BY ri.name ORDER BY quantity DESC", conn)) {
						using(var reader = cmd.ExecuteReader()) {
							while(reader.Read()) {
								stats.PaidItems.Add(new Tuple<string, decimal>(reader.GetString(0), reader.GetDecimal(1)));
							}
						}
					}
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return stats;
		}

		/// <summary>
		/// Merges rapid repeat cancellations into a single row. A match needs the same user (or no
		/// user), product, name, price and unit, plus a row created within the last 15 seconds
		/// whose remaining_quantity is larger than the new one. A match gets the quantity added;
		/// otherwise a new row is inserted. The method returns the row id, or 0 after an error.
		/// </summary>
		public static int InsertCancellation(int productId, string name, decimal price, decimal quantity, decimal remainingQuantity, string unit, int? userId = null) {
			try {
				using(var conn = new MySqlConnection(connectionString)) {
					conn.Open();

					var id = 0;

					// A null user needs IS NULL, because comparing with = to NULL matches no row.
					using(var cmd = new MySqlCommand("SELECT id FROM cancellation WHERE user_id " + (userId == null ? "IS NULL" : "= @user_id") + " AND product_id = @product_id AND name = @name AND price = @price AND unit = @unit AND datetime > NOW() - INTERVAL 15 SECOND AND remaining_quantity > @remaining_quantity ORDER BY datetime DESC", conn)) {
						if(userId != null) {
							cmd.Parameters.AddWithValue("@user_id", userId);
						}

						// A productId of 0 or less binds null. Because the lookup compares
						// product_id with =, such calls never match and always fall through to the
						// insert.
						if(productId > 0) {
							cmd.Parameters.AddWithValue("@product_id", productId);
						} else {
							cmd.Parameters.AddWithValue("@product_id", null);
						}

						cmd.Parameters.AddWithValue("@name", name);
						cmd.Parameters.AddWithValue("@price", price);
						cmd.Parameters.AddWithValue("@remaining_quantity", remainingQuantity);
						cmd.Parameters.AddWithValue("@unit", unit);

						using(var reader = cmd.ExecuteReader()) {
							if(reader.Read()) {
								id = reader.GetInt32(0);
							}
						}
					}

					// For example, a call with quantity 1 and remaining 4 inserts a row. A second
					// call 5 seconds later with quantity 1 and remaining 3 matches, because 4 > 3,
					// leaving quantity 2 and remaining 3.
					if(id > 0) {
						using(var cmd = new MySqlCommand("UPDATE cancellation SET quantity = quantity + @quantity, remaining_quantity = @remaining_quantity WHERE id = @id", conn)) {
							cmd.Parameters.AddWithValue("@id", id);
							cmd.Parameters.AddWithValue("@quantity", quantity);
							cmd.Parameters.AddWithValue("@remaining_quantity", remainingQuantity);
							cmd.ExecuteNonQuery();
						}
					} else {
						using(var cmd = new MySqlCommand("INSERT INTO cancellation (datetime, user_id, product_id, name, price, quantity, remaining_quantity, unit) VALUES (NOW(), @user_id, @product_id, @name, @price, @quantity, @remaining_quantity, @unit)", conn)) {
							// In the insert, a null userId is bound directly, with no separate IS
							// NULL handling.
							cmd.Parameters.AddWithValue("@user_id", userId);

							if(productId > 0) {
								cmd.Parameters.AddWithValue("@product_id", productId);
							} else {
								cmd.Parameters.AddWithValue("@product_id", null);
							}

							cmd.Parameters.AddWithValue("@name", name);
							cmd.Parameters.AddWithValue("@price", price);
							cmd.Parameters.AddWithValue("@quantity", quantity);
							cmd.Parameters.AddWithValue("@remaining_quantity", remainingQuantity);
							cmd.Parameters.AddWithValue("@unit", unit);
							cmd.ExecuteNonQuery();

							id = (int)cmd.LastInsertedId;
						}
					}

					return id;
				}
			} catch(Exception ex) {
				Logger.Log(ex);
			}

			return 0;
		}
	}
}
