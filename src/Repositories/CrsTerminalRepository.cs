/*
 * Reads rows of the crs_terminal table into CrsTerminal objects, either the one row matching a
 * serial number or every row sorted by name. Both methods open their own connection from
 * Database.connectionString and map the same seven columns. They log any exception through
 * Services.Logger instead of throwing, so a caller sees a failure only as a null or a short list.
 */
using System;
using System.Collections.Generic;
using SyroFen.CytaVik.Data;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.Repositories
{
    class CrsTerminalRepository
    {
        /// <summary>
        /// Returns the first row whose sn column equals the given value, or null when no row
        /// matches or the query throws. If several rows share the serial number, only the row the
        /// reader yields first is mapped.
        /// </summary>
        public static CrsTerminal Get(String sn)
        {
            try
            {
                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT * FROM crs_terminal WHERE sn = @sn", connection))
                    {
                        connection.Open();

                        // The serial number is bound as a parameter rather than spliced into the
                        // SQL text, so every character in it is sent as data.
                        cmd.Parameters.AddWithValue("@sn", sn);

                        using (var reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return new CrsTerminal
                                {
                                    Id = reader.GetInt32("id"),
                                    Name = reader.GetString("name"),
                                    Sn = reader.GetString("sn"),
                                    Positions = reader.GetInt32("positions"),
                                    VolumeS = reader.GetInt32("volume_s"),
                                    VolumeM = reader.GetInt32("volume_m"),
                                    VolumeL = reader.GetInt32("volume_l"),
                                };
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            // Reached both when Read finds no row and after a logged exception, so a null result
            // does not tell the two cases apart.
            return null;
        }

        public static List<CrsTerminal> GetAll()
        {
            // Created before the try so that a failure part way through the read still returns the
            // terminals mapped up to that point instead of null.
            var terminals = new List<CrsTerminal>();

            try
            {
                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT * FROM crs_terminal ORDER BY name", connection))
                    {
                        connection.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                terminals.Add(new CrsTerminal
                                {
                                    Id = reader.GetInt32("id"),
                                    Name = reader.GetString("name"),
                                    Sn = reader.GetString("sn"),
                                    Positions = reader.GetInt32("positions"),
                                    VolumeS = reader.GetInt32("volume_s"),
                                    VolumeM = reader.GetInt32("volume_m"),
                                    VolumeL = reader.GetInt32("volume_l"),
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return terminals;
        }
    }
}
