/*
 * Starts the till in a fixed order and returns an exit code: 1 if the database can't be reached, 2
 * for an invalid licence, 3 for one expired before yesterday, and 0 once the main window closes.
 * The database is tested and updated before Config, the station or the licence are read, and the
 * public static fields set here serve the rest of the program. Services started before
 * Application.Run are stopped after it returns.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Modules;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace SyroFen.CytaVik
{
    static class Program
    {
        public static Config Config;
        public static Station Station;
        public static Module Modules;
        public static HttpServer HttpServer;

        [STAThread]
        static int Main(string[] args)
        {
            Logger.Start();

            // The till reads and writes numbers in Czech, as on a Czech Windows (the scale's "0,250" kg, prices).
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("cs-CZ");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (Array.IndexOf(args, "/after-backup-restore") >= 0)
                MessageBox.Show("Záloha databáze byla obnovena.", "CytaVik", MessageBoxButtons.OK, MessageBoxIcon.Information);

            Database.Init();

            if (!Database.TestConnection())
            {
                MessageBox.Show("Nepodařilo se připojit k databázi.", "CytaVik", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            Database.UpdateDatabase();

            Config = Database.GetConfig();
            // The first run on a computer registers its machine name, so later runs find the same
            // Station.
            Station = Database.GetStation(Environment.MachineName) ?? Database.InsertStation(Environment.MachineName);
            Modules = new Module(new CrsTerminalModule(), new PlazaroModule(), new TablesModule());

            // Config.Name is used when no company name is set.
            var license = LicenseService.GetLicense(Config.CompanyIC, Config.CompanyName ?? Config.Name, Modules);

            if (license == null)
            {
                MessageBox.Show("Licence programu není platná.", "CytaVik", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 2;
            }

            // The form shows when the licence expires within two weeks. For example, with 10 days
            // left it shows and start-up goes on.
            if (license.Expirable && license.Expires < DateTime.Now.AddDays(14))
            {
                using (var form = new LicenseForm(license))
                    form.ShowDialog();

                // The form offers only "Ukončit" (quit) once the licence expired before yesterday.
                if (license.Expires < DateTime.Today.AddDays(-1))
                    return 3;
            }

            PrinterService.Printers = Database.GetEnabledPrinters();

            if (Modules.Plazaro.Enabled)
                Modules.Plazaro.Start();

            if (Config.HttpServerEnabled)
            {
                HttpServer = new HttpServer();
                HttpServer.Start();
            }

            Application.Run(new MainForm());

            // HttpServer stays null when the server is disabled, hence the ?. operator.
            // Plazaro.Stop is called whether or not Start ran.
            HttpServer?.Stop();
            Modules.Plazaro.Stop();

            return 0;
        }
    }
}
