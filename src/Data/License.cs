/*
 * Holds license fields and a license server response; Expirable and Extendable are false only for
 * Version "Plazaro", and Checksum is recomputed through LicenseService on every read, so it
 * follows field changes.
 */
using SyroFen.CytaVik.Services;
using System;

namespace SyroFen.CytaVik.Data
{
    public class License
    {
        public string Key;
        public string IC;
        public string Name;
        public string Version;
        public decimal Price;
        public DateTime Expires;
        public bool Expirable { get { return Version != "Plazaro"; } }
        public bool Extendable { get { return Version != "Plazaro"; } }
        public string Checksum { get { return LicenseService.CalculateLicenseChecksum(this); } }
    }

    class LicenseServerResponse
    {
        public DateTime Expires;
        public DateTime Timestamp;
        public string Version;
        public decimal Price;
        public string Checksum;
    }
}
