/*
 * Loads the stored license and checks it against a key checksum kept in a local file. On first
 * run, when neither exists, it creates a 30-day trial, writes its checksum and saves it. It then
 * synchronizes the license with the license server through an HTTP GET and stores the expiry,
 * version and price the server returns. Failures during validation and synchronization are logged,
 * not thrown, so GetLicense returns either null or the best license it could build.
 */
using System;
using System.Net;

using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;

using Newtonsoft.Json;
using System.IO;
using System.Windows.Forms;

namespace SyroFen.CytaVik.Services
{
    static class LicenseService
    {
        private const string secret = "LICENSE_SECRET_PLACEHOLDER";

        private const string url = "https://api.license-server.example/v1/license";

        /// <summary>
        /// Per-user file whose first line holds the salted SHA1 of the license key.
        /// </summary>
        private static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CytaVik/license");

        public static License GetLicense(string ic, string name, Module module)
        {
            var result = Database.GetLicense();

            var checksum = ReadLicenseKeyChecksum();

            try
            {
                // A first run is recognized only when both the database record and the checksum
                // file are missing; if only one exists, the else branch ends with a null result.
                if (result == null && checksum == null)
                {
                    // nová licence

                    result = GenerateTrialLicense(ic, name);

                    // The trial is saved to the database only after its checksum line is written,
                    // so a failed write stores nothing and returns null.
                    if (!WriteLicenseKeyChecksum(result.Key))
                    {
                        result = null;
                        throw new InvalidLicenseException("Unable to write license key checksum.");
                    }

                    Database.UpdateLicense(result);
                }
                else
                {
                    // existující licence

                    if (checksum == null)
                    {
                        result = null;
                        throw new InvalidLicenseException("Unable to read license key checksum.");
                    }

                    // Rejects a stored key whose salted hash differs from the line in the checksum
                    // file.
                    if (checksum != CalculateLicenseKeyChecksum(result.Key))
                    {
                        result = null;
                        throw new InvalidLicenseException("Invalid license key checksum.");
                    }

                    if (result != null)
                    {
                        // The caller's company id and name replace the stored ones before they are
                        // sent and saved.
                        result.IC = ic;
                        result.Name = name;
                    }
                    else
                        throw new InvalidLicenseException("Invalid license.");
                }

                // synchronizace licence (aktualizace nebo validace checksum)

                var request = (HttpWebRequest)WebRequest.Create(
                    string.Format(
                        "{0}?key={1}&ic={2}&name={3}&module[plazaro][enabled]={4}&module[plazaro][key]={5}&checksum={6}",
                        url,
                        Uri.EscapeUriString(result.Key),
                        Uri.EscapeUriString(result.IC),
                        Uri.EscapeDataString(result.Name),
                        module.Plazaro.Enabled ? "1" : "0",
                        module.Plazaro.Enabled ? Uri.EscapeDataString(module.Plazaro.ApiKey) : "",
                        Uri.EscapeUriString(Utils.SHA1(secret + result.IC))
                    )
                );
                // The query carries the key, IC and name, the Plazaro flag and API key (empty when
                // disabled), and the SHA1 of the secret plus IC.
                request.Method = "GET";
                request.Accept = "application/json";
                request.UserAgent = Application.ProductVersion;
                // A timeout or HTTP error jumps to the catch, and the caller gets the
                // unsynchronized stored license or the new trial.
                request.Timeout = 15000;

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            var tmp = JsonConvert.DeserializeObject<LicenseServerResponse>(reader.ReadToEnd());

                            // A response is accepted only if its checksum equals the SHA1 of the
                            // secret, the expiry as yyyy-MM-dd and the timestamp as yyyy-MM-dd
                            // HH:mm:ss.
                            if (Utils.SHA1(secret + tmp.Expires.ToString("yyyy-MM-dd") + tmp.Timestamp.ToString("yyyy-MM-dd HH:mm:ss")) != tmp.Checksum)
                                throw new InvalidLicenseException("Invalid response checksum.");

                            // A timestamp more than two minutes behind the local clock fails: at
                            // 10:00:00, a timestamp of 09:57:59 is rejected, while later
                            // timestamps pass.
                            if (tmp.Timestamp < DateTime.Now.AddMinutes(-2))
                                throw new InvalidLicenseException("Invalid response timestamp.");

                            result.Expires = tmp.Expires;
                            result.Version = tmp.Version;
                            result.Price = tmp.Price;
                        }
                    }
                }

                Database.UpdateLicense(result);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // Null when validation failed; otherwise the license, whether or not the server step
            // succeeded.
            return result;
        }

        public static string CalculateLicenseChecksum(License license)
        {
            return Utils.SHA1(secret + license.Expires.ToString("yyyy-MM-dd") + license.Key);
        }

        private static string CalculateLicenseKeyChecksum(string key)
        {
            return Utils.SHA1(secret + key);
        }

        private static License GenerateTrialLicense(string ic, string name)
        {
            var license = new License() { Expires = DateTime.Now.AddDays(30), IC = ic, Key = Utils.SHA1(Guid.NewGuid().ToString()), Name = name };
            
            license.Price = 0;
            license.Version = "Zkušební verze";

            return license;
        }

        private static string ReadLicenseKeyChecksum()
        {
            string result = null;

            try
            {
                using (StreamReader r = new StreamReader(path))
                {
                    // Only the first line is used. A missing or unreadable file is logged and
                    // gives null, and so does an empty file.
                    result = r.ReadLine();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return result;
        }

        private static bool WriteLicenseKeyChecksum(string key)
        {
            try
            {
                // The file is opened in append mode, so the new checksum goes after any lines
                // already there.
                using (StreamWriter w = new StreamWriter(path, true))
                {
                    w.WriteLine(CalculateLicenseKeyChecksum(key));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }

            return true;
        }
    }
}
