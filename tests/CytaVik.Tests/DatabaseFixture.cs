using System;
using System.IO;
using System.Net;
using MySql.Data.MySqlClient;
using SyroFen.CytaVik.Modules;
using SyroFen.CytaVik.Services;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// The shared database of the tests. Once per run it drops and makes again the database
	/// `cytavik_test` (or the one named by CYTAVIK_TEST_DB, so that runs side by side keep apart) on 127.0.0.1:3306 (user cytavik/cytavik) from src/schema.sql, points
	/// Database.connectionString at it, and starts as the program does: Logger.Start, the program's
	/// own Database.UpdateDatabase (its result in Updated), Program.Config, Program.Station and
	/// Program.Modules. The per-user folder (log, licence file) is DataFolder, emptied at the start
	/// (XDG_DATA_HOME), and outside web requests go to a closed local port.
	///
	/// Use: put [Collection("Database")] on the test class and take a DatabaseFixture in its
	/// constructor if you need Updated or DataFolder. The classes of the collection run one after
	/// another on the same database, so a test must not expect it empty.
	/// </summary>
	public class DatabaseFixture {
		public static readonly string Name = Environment.GetEnvironmentVariable("CYTAVIK_TEST_DB") ?? "cytavik_test";
		public static readonly string ConnectionString = "Server=127.0.0.1; Port=3306; Database=" + Name + "; UID=cytavik; Password=cytavik; Allow User Variables=False";

		public readonly string DataFolder = Path.Combine(Path.GetTempPath(), Name);
		public readonly bool Updated;

		public DatabaseFixture() {
			if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9", true);
			Logger.Start();

			using (var connection = new MySqlConnection(ConnectionString.Replace("Database=" + Name + "; ", ""))) {
				connection.Open();
				new MySqlCommand($"DROP DATABASE IF EXISTS {Name}; CREATE DATABASE {Name} CHARACTER SET utf8mb4 COLLATE utf8mb4_czech_ci; USE {Name}; "
					+ File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")), connection).ExecuteNonQuery();
			}

			Database.connectionString = ConnectionString;
			Updated = Database.UpdateDatabase();
			Program.Config = Database.GetConfig();
			Program.Station = Database.GetStation(Environment.MachineName) ?? Database.InsertStation(Environment.MachineName);
			Program.Modules = new Module(new CrsTerminalModule(), new PlazaroModule(), new TablesModule());
		}

		/// <summary>Runs SQL on the test database, for setting up what the program's code can't.</summary>
		public static void Execute(string sql) {
			using (var connection = new MySqlConnection(ConnectionString)) {
				connection.Open();
				new MySqlCommand(sql, connection).ExecuteNonQuery();
			}
		}
	}

	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
