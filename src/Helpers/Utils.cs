using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace SyroFen.CytaVik.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// The SHA-1 of the UTF-8 bytes of text, as 40 lower-case hex digits.
        /// </summary>
        public static string SHA1(string text)
        {
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
            {
                var result = new StringBuilder(40);
                foreach (var b in sha1.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    result.Append(b.ToString("x2"));
                return result.ToString();
            }
        }

        /// <summary>
        /// Seconds since the computer started.
        /// </summary>
        public static long Uptime => Stopwatch.GetTimestamp() / Stopwatch.Frequency;

        /// <summary>
        /// The IPv4 addresses of this computer's working network interfaces, loopback left out.
        /// </summary>
        public static IEnumerable<IPAddress> GetLocalIPAddresses()
        {
            var addresses = new List<IPAddress>();
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus != OperationalStatus.Up || networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;

                foreach (var address in networkInterface.GetIPProperties().UnicastAddresses)
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                        addresses.Add(address.Address);
            }
            return addresses;
        }
    }
}
