/*
 * Checks the licence service on the shared database: a first start with no key and no checksum
 * file yields a 30-day trial that is stored and reused, and a row whose checksum no longer matches
 * is refused.
 */
using System;
using System.IO;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Modules;
using SyroFen.CytaVik.Services;
using Xunit;

namespace SyroFen.CytaVik.Tests {
	[Collection("Database")]
	public class LicenseTests {
		readonly Module modules = new Module(new CrsTerminalModule(), new PlazaroModule(), new TablesModule());

		// A first start: the seeded licence row has no key and there is no checksum file.
		License FirstStart() {
			DatabaseFixture.Execute("UPDATE license SET `key` = '', checksum = ''");
			// File.Delete does not throw when the file is absent, so FirstStart works whether or
			// not a file exists.
			File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CytaVik/license"));
			return LicenseService.GetLicense("12345678", "Pekárna", modules);
		}

		[Fact]
		public void FirstStartCreatesA30DayTrial() {
			var license = FirstStart();

			Assert.Equal("Zkušební verze", license.Version);
			Assert.Equal(DateTime.Today.AddDays(30), license.Expires.Date);
			Assert.Equal(license.Key, Database.GetLicense().Key);
			Assert.Equal(license.Key, LicenseService.GetLicense("12345678", "Pekárna", modules).Key);
		}

		[Fact]
		public void LicenceWithAlteredChecksumIsRefused() {
			FirstStart();
			// Setting the checksum to SHA1 of another text makes it disagree with the row, so both
			// the database read and the service return null.
			DatabaseFixture.Execute("UPDATE license SET checksum = SHA1('altered')");

			Assert.Null(Database.GetLicense());
			Assert.Null(LicenseService.GetLicense("12345678", "Pekárna", modules));
		}
	}
}
