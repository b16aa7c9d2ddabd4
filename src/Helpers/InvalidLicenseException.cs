using System;

namespace SyroFen.CytaVik.Helpers
{
    /// <summary>
    /// A licence, its key or the licence server's answer failed a check.
    /// </summary>
    public class InvalidLicenseException : Exception
    {
        public InvalidLicenseException(string message) : base(message)
        {
        }
    }
}
