/*
 * Reads and writes rows of the crs_terminal_card table through MySQL, opening a fresh connection
 * for each call from Database.connectionString. The three single-card lookups share one column
 * mapping: id, uid, role, limit and saldo go to the CrsTerminalCard constructor. The nullable
 * customer_id column decides whether a Customer, filled from the joined customer row, is attached.
 * The nullable order_id column decides whether an Order holding only its id is attached. Every
 * method catches any exception, passes it to Logger.Log and reports failure through its return
 * value: an empty or partial list, null, or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.Repositories
{
    class CrsTerminalCardRepository
    {
        /// <summary>
        /// Returns the cards ordered by uid without their customer or order, because the query
        /// reads crs_terminal_card alone. If reading fails part way, the cards added before the
        /// exception are still returned.
        /// </summary>
        public static List<CrsTerminalCard> GetAll()
        {
            var list = new List<CrsTerminalCard>();

            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT * FROM crs_terminal_card ORDER BY uid", cn))
                {
                    cn.Open();

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The role integer is cast to CrsTerminalCardRole without a range
                            // check, so a value outside the enum's members still yields a card.
                            // GetString and GetDecimal throw on a NULL column, which ends the loop
                            // in the catch.
                            list.Add(new CrsTerminalCard(reader.GetInt32("id"),
                                reader.GetString("uid"),
                                (CrsTerminalCardRole)reader.GetInt32("role"),
                                reader.GetDecimal("limit"),
                                reader.GetDecimal("saldo")));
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
        /// Looks up one card by its primary key; the LEFT JOIN keeps a card that has no customer
        /// and leaves the customer columns NULL. Null is returned both when no row matches and when
        /// any step throws, so a caller can't tell the two apart.
        /// </summary>
        public static CrsTerminalCard Get(int id)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT ctc.*, c.number customer_number, c.name customer_name, c.address customer_address, c.ic customer_ic, c.dic customer_dic, c.discount customer_discount FROM crs_terminal_card ctc LEFT JOIN customer c ON c.id = ctc.customer_id WHERE ctc.id = @id", cn))
                {
                    cn.Open();
                    cmd.Parameters.AddWithValue("@id", id);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            var terminalCard = new CrsTerminalCard(reader.GetInt32("id"),
                                reader.GetString("uid"),
                                (CrsTerminalCardRole)reader.GetInt32("role"),
                                reader.GetDecimal("limit"),
                                reader.GetDecimal("saldo"));

                            // customer_id comes from ctc.* and is NULL for a card without a
                            // customer; the joined columns are read only when it is set. If a
                            // linked customer row has a NULL name, address, IC or DIC, GetString
                            // throws and the whole lookup returns null.
                            if (!reader.IsDBNull(reader.GetOrdinal("customer_id")))
                            {
                                terminalCard.Customer = new Customer
                                {
                                    Id = reader.GetInt32("customer_id"),
                                    Number = reader.GetInt32("customer_number"),
                                    Name = reader.GetString("customer_name"),
                                    Address = reader.GetString("customer_address"),
                                    IC = reader.GetString("customer_ic"),
                                    DIC = reader.GetString("customer_dic"),
                                    Discount = reader.GetDecimal("customer_discount")
                                };
                            }

                            // Only the id of a linked order is loaded; the order's other
                            // properties stay at their defaults.
                            if (!reader.IsDBNull(reader.GetOrdinal("order_id")))
                            {
                                terminalCard.Order = new Order
                                {
                                    Id = reader.GetInt32("order_id")
                                };
                            }

                            // Returning inside the using blocks still disposes the reader, the
                            // command and the connection.
                            return terminalCard;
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
        /// Uses the same mapping as Get, keyed by the card's uid string instead of its id. If
        /// several cards share the uid, only the first row read is used, since the query has no
        /// ORDER BY.
        /// </summary>
        public static CrsTerminalCard GetByUid(string uid)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT ctc.*, c.number customer_number, c.name customer_name, c.address customer_address, c.ic customer_ic, c.dic customer_dic, c.discount customer_discount FROM crs_terminal_card ctc LEFT JOIN customer c ON c.id = ctc.customer_id WHERE uid = @uid", cn))
                {
                    cn.Open();
                    cmd.Parameters.AddWithValue("@uid", uid);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // A uid with no card falls through to return null, the same result as a
                        // failure.
                        if (reader.Read())
                        {
                            var terminalCard = new CrsTerminalCard(reader.GetInt32("id"),
                                                reader.GetString("uid"),
                                                (CrsTerminalCardRole)reader.GetInt32("role"),
                                                reader.GetDecimal("limit"),
                                                reader.GetDecimal("saldo"));

                            if (!reader.IsDBNull(reader.GetOrdinal("customer_id")))
                            {
                                terminalCard.Customer = new Customer
                                {
                                    Id = reader.GetInt32("customer_id"),
                                    Number = reader.GetInt32("customer_number"),
                                    Name = reader.GetString("customer_name"),
                                    Address = reader.GetString("customer_address"),
                                    IC = reader.GetString("customer_ic"),
                                    DIC = reader.GetString("customer_dic"),
                                    Discount = reader.GetDecimal("customer_discount")
                                };
                            }

                            if (!reader.IsDBNull(reader.GetOrdinal("order_id")))
                            {
                                terminalCard.Order = new Order
                                {
                                    Id = reader.GetInt32("order_id")
                                };
                            }

                            return terminalCard;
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
        /// Finds the card whose linked customer has the given number. The number test sits in the
        /// inner JOIN's ON clause, so cards without a customer, or with a different customer, never
        /// reach the reader. When several cards belong to that customer, the first row read is
        /// returned.
        /// </summary>
        public static CrsTerminalCard GetByCustomerNumber(int number)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT ctc.*, c.number customer_number, c.name customer_name, c.address customer_address, c.ic customer_ic, c.dic customer_dic, c.discount customer_discount FROM crs_terminal_card ctc JOIN customer c ON c.id = ctc.customer_id AND c.number = @number", cn))
                {
                    cn.Open();
                    cmd.Parameters.AddWithValue("@number", number);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            var terminalCard = new CrsTerminalCard(reader.GetInt32("id"),
                                                reader.GetString("uid"),
                                                (CrsTerminalCardRole)reader.GetInt32("role"),
                                                reader.GetDecimal("limit"),
                                                reader.GetDecimal("saldo"));

                            // Because of the inner join, any row returned here has a customer, so
                            // this branch fills Customer whenever a card is found.
                            if (!reader.IsDBNull(reader.GetOrdinal("customer_id")))
                            {
                                terminalCard.Customer = new Customer
                                {
                                    Id = reader.GetInt32("customer_id"),
                                    Number = reader.GetInt32("customer_number"),
                                    Name = reader.GetString("customer_name"),
                                    Address = reader.GetString("customer_address"),
                                    IC = reader.GetString("customer_ic"),
                                    DIC = reader.GetString("customer_dic"),
                                    Discount = reader.GetDecimal("customer_discount")
                                };
                            }

                            if (!reader.IsDBNull(reader.GetOrdinal("order_id")))
                            {
                                terminalCard.Order = new Order
                                {
                                    Id = reader.GetInt32("order_id")
                                };
                            }

                            return terminalCard;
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
        /// Creates a card from its uid alone; every other column gets whatever the table supplies
        /// for a missing value. The new id is not read back, so a caller that needs the card looks
        /// it up afterwards, for example with GetByUid. Any rejected insert is logged and returns
        /// false.
        /// </summary>
        public static bool Insert(string uid)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("INSERT INTO crs_terminal_card (uid) VALUES (@uid)", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@uid", uid);

                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Detaches the card from its order by setting order_id to NULL. The affected-row count is
        /// ignored, so an id that matches no card still returns true; false means only that an
        /// exception was logged.
        /// </summary>
        public static bool ClearOrder(int id)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("UPDATE crs_terminal_card SET order_id = NULL WHERE id = @id", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@id", id);

                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }

        /// <summary>
        /// Links the card to an order and overwrites any existing link. As in ClearOrder, an id
        /// that matches no card still returns true.
        /// </summary>
        public static bool SetOrder(int id, int orderId)
        {
            try
            {
                using (var cn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("UPDATE crs_terminal_card SET order_id = @order_id WHERE id = @id", cn))
                {

                    cn.Open();
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.Parameters.AddWithValue("@order_id", orderId);

                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return false;
        }
    }
}
