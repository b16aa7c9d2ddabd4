// Stand-in for MySqlBackup.NET's MySql.Data edition (class MySql.Data.MySqlClient.MySqlBackup),
// which no package registry here serves. Database.ImportDatabase restores a backup through it.
// It hands the restore on to the served package MySqlBackup.NET.MySqlConnector: the same
// library built on the MySqlConnector driver. That edition takes a MySqlConnector command, so
// the restore runs on its own MySqlConnector connection to the database of the command given
// here, with user variables allowed, as the dump's "SET @OLD_..." lines need.
using System;
using System.Reflection;

namespace MySql.Data.MySqlClient
{
    public class MySqlBackup : IDisposable
    {
        private readonly MySqlCommand command;

        public MySqlBackup(MySqlCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Runs the SQL statements of the dump file against the command's database.
        /// </summary>
        public void ImportFromFile(string filePath)
        {
            // An opened MySql.Data connection no longer shows its password, so the full string
            // comes from its settings (an internal member).
            var settings = (MySqlConnectionStringBuilder)typeof(MySqlConnection).GetProperty("Settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command.Connection);
            var connectionString = settings.GetConnectionString(true);

            var builder = new MySqlConnector.MySqlConnectionStringBuilder(connectionString) { AllowUserVariables = true };
            if (command.Connection.State == System.Data.ConnectionState.Open)
                builder.Database = command.Connection.Database;

            using (var connection = new MySqlConnector.MySqlConnection(builder.ConnectionString))
            using (var cmd = new MySqlConnector.MySqlCommand { Connection = connection })
            using (var backup = new MySqlConnector.MySqlBackup(cmd))
            {
                connection.Open();
                backup.ImportFromFile(filePath);
                if (backup.LastError != null) throw backup.LastError;
            }
        }

        public void Dispose()
        {
        }
    }
}
