using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace SyroFen.CytaVik.Repositories
{
    static class TableGroupRepository
    {
        /// <summary>
        /// All groups, sorted by name. On error the groups read so far are returned.
        /// </summary>
        public static List<TableGroup> GetAll()
        {
            var groups = new List<TableGroup>();
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT id, name FROM table_group ORDER BY name", conn))
                {
                    conn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            groups.Add(new TableGroup(reader.GetInt32("id"), reader.GetString("name")));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return groups;
        }

        /// <summary>
        /// The group with this name and the lowest id, or null when there is none or on error.
        /// </summary>
        public static TableGroup GetFirstByName(string name)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("SELECT id, name FROM table_group WHERE name = @name ORDER BY id LIMIT 1", conn))
                {
                    cmd.Parameters.AddWithValue("@name", name);
                    conn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return new TableGroup(reader.GetInt32("id"), reader.GetString("name"));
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
        /// On success the group's Id is set to the new row's id.
        /// </summary>
        public static bool Insert(TableGroup group)
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                using (var cmd = new MySqlCommand("INSERT INTO table_group (name) VALUES (@name)", conn))
                {
                    cmd.Parameters.AddWithValue("@name", group.Name);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    group.Id = (int)cmd.LastInsertedId;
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
        /// Deletes the groups that no table left (not deleted) is in. Deleted tables are first
        /// taken out of their group, so the cascade of the group's deletion keeps their rows and
        /// their orders' link to them.
        /// </summary>
        public static bool DeleteAllEmpty()
        {
            try
            {
                using (var conn = new MySqlConnection(Database.connectionString))
                {
                    conn.Open();
                    using (var cmd = new MySqlCommand("UPDATE `table` SET table_group_id = NULL WHERE deleted = 1 AND table_group_id IS NOT NULL", conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    using (var cmd = new MySqlCommand("DELETE FROM table_group WHERE NOT EXISTS (SELECT * FROM `table` t WHERE t.table_group_id = table_group.id)", conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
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
