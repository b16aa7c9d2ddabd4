/*
 * Maintains stock suppliers with soft deletion. Public methods open a connection and delegate to
 * private overloads that take an already open connection. This lets Update run Delete and Insert
 * inside its own transaction on the same connection. Writes return true when no exception was
 * raised, and false after logging one. When a supplier referenced by stock invoices changes its
 * name or address, Update leaves the old row unchanged and replaces it with a new row.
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
    class StockSupplierRepository
    {
        /// <summary>
        /// Marks the supplier deleted rather than removing the row, so the row stays in place for
        /// anything that refers to its id. True means the statement ran without error; it is true
        /// even when no row has that id.
        /// </summary>
        public static bool Delete(int id)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    conn.Open();
                    Delete(conn, id);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return false;
        }

        /// <summary>
        /// Expects conn already open. Exceptions propagate to the caller, which does the logging.
        /// </summary>
        private static void Delete(MySqlConnection conn, int id)
        {
            var query = "UPDATE stock_supplier SET deleted = 1 WHERE id = @id";
            using (var cmd = new MySqlCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns non-deleted suppliers sorted by name; an exception while reading leaves only the
        /// suppliers read so far.
        /// </summary>
        public static List<StockSupplier> GetAll()
        {
            var stockSuppliers = new List<StockSupplier>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    var query = "SELECT * FROM stock_supplier WHERE deleted = 0 ORDER BY name";
                    using (var cmd = new MySqlCommand(query, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = new StockSupplier
                                {
                                    Id = reader.GetInt32("id"),
                                    Name = reader.GetString("name"),
                                    Address = reader.GetString("address"),
                                    City = reader.GetString("city"),
                                    Zip = reader.GetString("zip"),
                                    Country = reader.GetString("country"),
                                    ContactPerson = reader.GetString("contact_person"),
                                    Email = reader.GetString("email"),
                                    Cellphone = reader.GetString("cellphone"),
                                    Phone = reader.GetString("phone"),
                                    Note = reader.GetString("note")
                                };
                                stockSuppliers.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return stockSuppliers;
        }

        /// <summary>
        /// Adds the supplier and writes the new auto-increment id back into stockSupplier.Id, so
        /// the caller's object refers to the new row afterwards.
        /// </summary>
        public static bool Insert(StockSupplier stockSupplier)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    conn.Open();
                    Insert(conn, stockSupplier);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return false;
        }

        private static void Insert(MySqlConnection conn, StockSupplier stockSupplier)
        {
            var query = "INSERT INTO stock_supplier (name, address, city, zip, country, contact_person, email, cellphone, phone, note) VALUES (@name, @address, @city, @zip, @country, @contact_person, @email, @cellphone, @phone, @note)";
            using (var cmd = new MySqlCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@name", stockSupplier.Name);
                cmd.Parameters.AddWithValue("@address", stockSupplier.Address);
                cmd.Parameters.AddWithValue("@city", stockSupplier.City);
                cmd.Parameters.AddWithValue("@zip", stockSupplier.Zip);
                cmd.Parameters.AddWithValue("@country", stockSupplier.Country);
                cmd.Parameters.AddWithValue("@contact_person", stockSupplier.ContactPerson);
                cmd.Parameters.AddWithValue("@email", stockSupplier.Email);
                cmd.Parameters.AddWithValue("@cellphone", stockSupplier.Cellphone);
                cmd.Parameters.AddWithValue("@phone", stockSupplier.Phone);
                cmd.Parameters.AddWithValue("@note", stockSupplier.Note);
                cmd.ExecuteNonQuery();
                // LastInsertedId is a long and is narrowed to int here.
                stockSupplier.Id = (int)cmd.LastInsertedId;
            }
        }
        
        /// <summary>
        /// Updates in place unless the supplier already has stock invoices and one of name,
        /// address, city, zip or country differs from a stored non-deleted row. In that case the
        /// old row is marked deleted, a new row is inserted, and stockSupplier.Id changes to the
        /// new id. Changes limited to contact person, email, phones or note normally update in
        /// place.
        /// </summary>
        public static bool Update(StockSupplier stockSupplier)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    conn.Open();
                    // Delete, Insert and the UPDATE all run between this BeginTransaction and the
                    // Commit below, on the same connection.
                    var trans = conn.BeginTransaction();
                    var reUse = false;
                    var create = true;
                    using (var cmd = new MySqlCommand("SELECT * FROM stock_invoice WHERE stock_supplier_id = @id", conn))
                    {
                        cmd.Parameters.AddWithValue("@id", stockSupplier.Id);
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Any invoice row is enough; the rows themselves are not read.
                            if (reader.HasRows)
                            {
                                reUse = true;
                            }
                        }
                    }
                    if (reUse)
                    {
                        // Compares only the fields that identify the supplier, not the contact
                        // fields. A match means those fields are unchanged, so the existing row
                        // can be updated. A row already marked deleted does not match.
                        using (var cmd = new MySqlCommand("SELECT * FROM stock_supplier WHERE id = @id AND name = @name AND address = @address AND city = @city AND zip = @zip AND country = @country AND deleted = 0", conn))
                        {
                            cmd.Parameters.AddWithValue("@id", stockSupplier.Id);
                            cmd.Parameters.AddWithValue("@name", stockSupplier.Name);
                            cmd.Parameters.AddWithValue("@address", stockSupplier.Address);
                            cmd.Parameters.AddWithValue("@city", stockSupplier.City);
                            cmd.Parameters.AddWithValue("@zip", stockSupplier.Zip);
                            cmd.Parameters.AddWithValue("@country", stockSupplier.Country);
                            using (var reader = cmd.ExecuteReader())
                            {
                                if (reader.HasRows)
                                {
                                    create = false;
                                }
                            }
                        }
                    }
                    // Example: supplier 5 has invoices and gets a new city. Nothing matches above,
                    // so row 5 gets deleted = 1 and a copy with the new values is inserted,
                    // leaving the invoices on row 5 with the old city. If the same supplier gets
                    // only a new email, the row matches and is updated in place.
                    if (reUse && create)
                    {
                        Delete(conn, stockSupplier.Id);
                        Insert(conn, stockSupplier);
                    }
                    else
                    {
                        using (var cmd = new MySqlCommand("UPDATE stock_supplier SET name = @name, address = @address, city = @city, zip = @zip, country = @country, contact_person = @contact_person, email = @email, cellphone = @cellphone, phone = @phone, note = @note WHERE id = @id", conn))
                        {
                            cmd.Parameters.AddWithValue("@id", stockSupplier.Id);
                            cmd.Parameters.AddWithValue("@name", stockSupplier.Name);
                            cmd.Parameters.AddWithValue("@address", stockSupplier.Address);
                            cmd.Parameters.AddWithValue("@city", stockSupplier.City);
                            cmd.Parameters.AddWithValue("@zip", stockSupplier.Zip);
                            cmd.Parameters.AddWithValue("@country", stockSupplier.Country);
                            cmd.Parameters.AddWithValue("@contact_person", stockSupplier.ContactPerson);
                            cmd.Parameters.AddWithValue("@email", stockSupplier.Email);
                            cmd.Parameters.AddWithValue("@cellphone", stockSupplier.Cellphone);
                            cmd.Parameters.AddWithValue("@phone", stockSupplier.Phone);
                            cmd.Parameters.AddWithValue("@note", stockSupplier.Note);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Reached only when every step succeeded; an exception before this skips the
                    // commit and goes to the catch.
                    trans.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return false;
        }
    }
}
