/*
 * Checks against the shared test database that the schema update ends at version 72 and leaves it
 * there when run a second time, and that config values written through the program's own calls
 * read back unchanged.
 */
using SyroFen.CytaVik.Modules;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	[Collection("Database")]
	public class DatabaseTests {
		readonly DatabaseFixture fixture;

		public DatabaseTests(DatabaseFixture fixture) { this.fixture = fixture; }

		[Fact]
		public void UpdateReachesTheLastVersion() {
			Assert.True(fixture.Updated);
			Assert.Equal(72, Database.GetDatabaseVersion());
			Assert.True(Database.UpdateDatabase());
			Assert.Equal(72, Database.GetDatabaseVersion());
		}

		[Fact]
		public void ConfigRoundTrip() {
			// The emoji takes four bytes in UTF-8, so this value reads back whole only if storage
			// keeps full utf8mb4 text.
			Assert.True(Database.UpdateConfig("companyName", "Pekárna U Vrby 🥐"));
			Assert.True(Database.UpdateConfig("contactEmail", "info@example.cz"));
			Assert.True(Database.UpdateConfig("weightingScaleBaudRate", "19200"));
			// The key is written through one module instance and read through a new one, so it
			// must be kept outside the instance.
			new PlazaroModule().ApiKey = "abc123";

			var config = Database.GetConfig();
			Assert.Equal("Pekárna U Vrby 🥐", config.CompanyName);
			Assert.Equal("info@example.cz", config.ContactEmail);
			Assert.Equal(19200, config.WeightingScaleBaudRate);
			Assert.Null(config.CustomPaymentMethodName);
			Assert.Equal("abc123", new PlazaroModule().ApiKey);
		}
	}
}
