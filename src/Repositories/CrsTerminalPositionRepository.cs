/*
 * Maps crs_terminal_position rows, the numbered product slots of a terminal, to
 * CrsTerminalPosition objects and writes them back. The three readers share one query shape: a
 * LEFT JOIN to product, so an empty slot still yields a position, and a correlated subquery that
 * packs all of the product's bar codes into one '|'-joined string for Product.ParseBarCodes.
 * Update stores every written slot with updated = 1, GetAllUpdated returns only slots carrying
 * that flag, and SetAllNotUpdated clears it for a whole terminal. A slot therefore stays in the
 * updated set from its last Update until the next reset. Failures are logged and reported as null,
 * an empty or partial list, or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.Repositories
{
    class CrsTerminalPositionRepository
    {
        /// <summary>
        /// Finds one slot by the terminal's sn rather than its id, joining crs_terminal to resolve
        /// it. Because that join is an inner join, an unknown sn returns null just like a missing
        /// position. With more than one matching row, the first row read is used.
        /// </summary>
        public static CrsTerminalPosition Get(string sn, int pos)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT ctp.*, p.number product_number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) product_bar_codes, p.name product_name, p.price product_price, p.tax product_tax, p.unit product_unit, p.attributes product_attributes FROM crs_terminal_position ctp JOIN crs_terminal ct ON ct.id = ctp.terminal_id LEFT JOIN product p ON p.id = ctp.product_id WHERE ctp.position = @position AND ct.sn = @sn", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@position", pos);
                    cmd.Parameters.AddWithValue("@sn", sn);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Only position and the updated flag are taken from the slot row;
                            // terminal_id is not carried into the object.
                            var cardPosition = new CrsTerminalPosition
                            {
                                Position = reader.GetInt32("position"),
                                Updated = reader.GetBoolean("updated")
                            };

                            // product_id is NULL for an empty slot; Product then stays unset, and
                            // none of the p.* columns, which the LEFT JOIN leaves NULL, are read.
                            if (!reader.IsDBNull(reader.GetOrdinal("product_id")))
                            {
                                // GROUP_CONCAT yields NULL when the product has no
                                // product_bar_code rows, so the IsDBNull test passes null instead
                                // of throwing. Codes A and B arrive as 'A|B' and are split on the
                                // same '|' the SQL uses. Name, unit and attributes use GetString,
                                // which throws on NULL and sends the call to the catch.
                                cardPosition.Product = new SimpleProduct
                                {
                                    Id = reader.GetInt32("product_id"),
                                    Number = reader.GetInt32("product_number"),
                                    BarCodes = Product.ParseBarCodes(reader.IsDBNull(reader.GetOrdinal("product_bar_codes")) ? null : reader.GetString("product_bar_codes"), '|'),
                                    Name = reader.GetString("product_name"),
                                    Price = reader.GetDecimal("product_price"),
                                    Tax = reader.GetDecimal("product_tax"),
                                    Unit = reader.GetString("product_unit"),
                                    AttributesString = reader.GetString("product_attributes")
                                };
                            }

                            return cardPosition;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return null;
        }

        /// <summary>
        /// Returns every slot of the terminal, looked up by id, in position order with empty slots
        /// included. An unknown id yields an empty list, as does a failure before the first row.
        /// </summary>
        public static List<CrsTerminalPosition> GetAll(int terminalId)
        {
            var list = new List<CrsTerminalPosition>();

            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT ctp.*, p.number product_number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) product_bar_codes, p.name product_name, p.price product_price, p.tax product_tax, p.unit product_unit, p.attributes product_attributes FROM crs_terminal_position ctp LEFT JOIN product p ON p.id = ctp.product_id WHERE ctp.terminal_id = @terminal_id ORDER BY position", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@terminal_id", terminalId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var cardPosition = new CrsTerminalPosition
                            {
                                Position = reader.GetInt32("position"),
                                Updated = reader.GetBoolean("updated")
                            };

                            // Uses the same product mapping as Get; the copies in all three
                            // readers must change together when columns are added.
                            if (!reader.IsDBNull(reader.GetOrdinal("product_id")))
                            {
                                cardPosition.Product = new SimpleProduct
                                {
                                    Id = reader.GetInt32("product_id"),
                                    Number = reader.GetInt32("product_number"),
                                    BarCodes = Product.ParseBarCodes(reader.IsDBNull(reader.GetOrdinal("product_bar_codes")) ? null : reader.GetString("product_bar_codes"), '|'),
                                    Name = reader.GetString("product_name"),
                                    Price = reader.GetDecimal("product_price"),
                                    Tax = reader.GetDecimal("product_tax"),
                                    Unit = reader.GetString("product_unit"),
                                    AttributesString = reader.GetString("product_attributes")
                                };
                            }

                            list.Add(cardPosition);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return list;
        }

        /// <summary>
        /// Works like GetAll but is limited to slots whose updated flag is 1, meaning those written
        /// by Update since the last SetAllNotUpdated. Updated is therefore true on every returned
        /// object.
        /// </summary>
        public static List<CrsTerminalPosition> GetAllUpdated(int terminalId)
        {
            var list = new List<CrsTerminalPosition>();

            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT ctp.*, p.number product_number, (SELECT GROUP_CONCAT(pbc.code SEPARATOR '|') FROM product_bar_code pbc WHERE pbc.product_id = p.id) product_bar_codes, p.name product_name, p.price product_price, p.tax product_tax, p.unit product_unit, p.attributes product_attributes FROM crs_terminal_position ctp LEFT JOIN product p ON p.id = ctp.product_id WHERE ctp.updated = 1 AND ctp.terminal_id = @terminal_id ORDER BY position", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@terminal_id", terminalId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var cardPosition = new CrsTerminalPosition
                            {
                                Position = reader.GetInt32("position"),
                                Updated = reader.GetBoolean("updated")
                            };

                            if (!reader.IsDBNull(reader.GetOrdinal("product_id")))
                            {
                                cardPosition.Product = new SimpleProduct
                                {
                                    Id = reader.GetInt32("product_id"),
                                    Number = reader.GetInt32("product_number"),
                                    BarCodes = Product.ParseBarCodes(reader.IsDBNull(reader.GetOrdinal("product_bar_codes")) ? null : reader.GetString("product_bar_codes"), '|'),
                                    Name = reader.GetString("product_name"),
                                    Price = reader.GetDecimal("product_price"),
                                    Tax = reader.GetDecimal("product_tax"),
                                    Unit = reader.GetString("product_unit"),
                                    AttributesString = reader.GetString("product_attributes")
                                };
                            }

                            list.Add(cardPosition);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return list;
        }

        /// <summary>
        /// Writes one slot as an upsert. The row is inserted with updated = 1; if the insert hits
        /// an existing unique or primary key, that row's product_id and updated are overwritten
        /// instead, so repeating the call leaves a single row. The object's own Updated value is
        /// not used, because the flag is always stored as 1.
        /// </summary>
        public static bool Update(int terminalId, CrsTerminalPosition position)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("INSERT INTO crs_terminal_position (terminal_id, position, product_id, updated) VALUES (@terminal_id, @position, @product_id, 1) ON DUPLICATE KEY UPDATE product_id = VALUES(product_id), updated = VALUES(updated)", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@terminal_id", terminalId);
                    cmd.Parameters.AddWithValue("@position", position.Position);

                    // A slot without a product gets a null product_id parameter, so the stored
                    // slot loses any earlier product; otherwise only the product's id is written.
                    if (position.Product == null)
                    {
                        cmd.Parameters.AddWithValue("@product_id", null);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@product_id", position.Product.Id);
                    }

                    cmd.ExecuteNonQuery();
                }

                // Success is reported once the statement has run, without checking how many rows
                // it touched.
                return true;

            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Clears the updated flag on every slot of the terminal in one statement. After that,
        /// GetAllUpdated returns an empty list for the terminal until Update runs again. The method
        /// returns true even when the terminal has no slots.
        /// </summary>
        public static bool SetAllNotUpdated(int terminalId)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("UPDATE crs_terminal_position SET updated = 0 WHERE terminal_id = @terminal_id", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@terminal_id", terminalId);
                    cmd.ExecuteNonQuery();
                }

                return true;

            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }
    }
}
