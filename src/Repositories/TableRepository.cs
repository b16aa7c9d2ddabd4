using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Repositories
{
    /// <summary>
    /// `table` is a reserved word in MySQL, so it is always quoted. Tables from the Plazaro
    /// module (external tables) are the rows with a hash: the hash of their reservation or
    /// account (Table.Tag), which links the row to it.
    /// </summary>
    static class TableRepository
    {
        private const string Select = "SELECT t.*, tg.name table_group_name FROM `table` t LEFT JOIN table_group tg ON tg.id = t.table_group_id";

        /// <summary>
        /// The tables of a group (all groups for null), sorted by group and name. Deleted tables
        /// are left out unless withoutDeleted is false, as for statistics of past sales. On error
        /// the tables read so far are returned.
        /// </summary>
        public static List<Table> GetAll(TableGroup group = null, bool withoutDeleted = true)
        {
            var tables = new List<Table>();
            try
            {
                var sql = Select + " WHERE 1 = 1";
                if (group != null) sql += " AND t.table_group_id = @table_group_id";
                if (withoutDeleted) sql += " AND t.deleted = 0";
                sql += " ORDER BY tg.name, t.name";

                using (var conn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand(sql, conn))
                {
                    if (group != null) cmd.Parameters.AddWithValue("@table_group_id", group.Id);
                    conn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read()) tables.Add(Read(reader));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return tables;
        }

        /// <summary>
        /// The table (not deleted) with this name and the lowest id, or null.
        /// </summary>
        public static Table GetFirstByName(string name)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand(Select + " WHERE t.deleted = 0 AND t.name = @name ORDER BY t.id LIMIT 1", conn))
                {
                    cmd.Parameters.AddWithValue("@name", name);
                    conn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read()) return Read(reader);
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
        /// Makes the external tables match the given list, whose Tags are the reservations and
        /// accounts. A table is found by the hash of its Tag: a new one is inserted as synced (its
        /// remote items are taken as they are), a known one gets the new name and comes back if it
        /// was deleted, and the external tables missing from the list are deleted. Each given
        /// Table gets its row's Id, IsSynced and LastUpdate. All of it runs in one transaction.
        /// </summary>
        public static bool SynchronizeExternal(List<Table> tables)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    conn.Open();
                    var transaction = conn.BeginTransaction();
                    var hashes = new List<string>();

                    foreach (var table in tables)
                    {
                        var hash = table.Tag.GetHashCode();
                        hashes.Add(hash.ToString());
                        var found = false;

                        using (var cmd = new MySqlCommand("SELECT id, synced, last_update FROM `table` WHERE `hash` = @hash ORDER BY id LIMIT 1", conn, transaction))
                        {
                            cmd.Parameters.AddWithValue("@hash", hash);
                            using (var reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    found = true;
                                    table.Id = reader.GetInt32("id");
                                    table.IsSynced = !reader.IsDBNull(reader.GetOrdinal("synced"));
                                    table.LastUpdate = reader.IsDBNull(reader.GetOrdinal("last_update")) ? DateTime.MinValue : reader.GetDateTime("last_update");
                                }
                            }
                        }

                        if (found)
                        {
                            using (var cmd = new MySqlCommand("UPDATE `table` SET name = @name, deleted = 0 WHERE id = @id", conn, transaction))
                            {
                                cmd.Parameters.AddWithValue("@name", table.Name);
                                cmd.Parameters.AddWithValue("@id", table.Id);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (var cmd = new MySqlCommand("INSERT INTO `table` (name, `hash`, synced, last_update) VALUES (@name, @hash, NOW(), NOW())", conn, transaction))
                            {
                                cmd.Parameters.AddWithValue("@name", table.Name);
                                cmd.Parameters.AddWithValue("@hash", hash);
                                cmd.ExecuteNonQuery();
                                table.Id = (int)cmd.LastInsertedId;
                                table.IsSynced = true;
                                table.LastUpdate = DateTime.Now;
                            }
                        }
                    }

                    // The hashes are ints formatted by the program, so they can stand in the SQL.
                    using (var cmd = new MySqlCommand("UPDATE `table` SET deleted = 1 WHERE `hash` IS NOT NULL AND deleted = 0" + (hashes.Count > 0 ? " AND `hash` NOT IN (" + string.Join(",", hashes) + ")" : ""), conn, transaction))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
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
        /// Marks the table's order as the same as its remote items. Local changes to the order
        /// clear the mark again (Database.InsertOrder and others).
        /// </summary>
        public static bool UpdateSynced(int id)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("UPDATE `table` SET synced = NOW() WHERE id = @id", conn))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return false;
        }

        private static Table Read(MySqlDataReader reader)
        {
            return new Table
            {
                Id = reader.GetInt32("id"),
                Name = reader.GetString("name"),
                Group = reader.IsDBNull(reader.GetOrdinal("table_group_id")) ? null : new TableGroup(reader.GetInt32("table_group_id"), reader.GetString("table_group_name")),
                LastUpdate = reader.IsDBNull(reader.GetOrdinal("last_update")) ? DateTime.MinValue : reader.GetDateTime("last_update"),
                IsSynced = !reader.IsDBNull(reader.GetOrdinal("synced"))
            };
        }
    }
}
