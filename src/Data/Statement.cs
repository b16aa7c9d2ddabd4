/*
 * Statement record with id, timestamp, Username, ReferUsername and balance, all settable
 * properties.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class Statement
    {
        public int Id { get; set; }
        public DateTime DateTime { get; set; }
        public string Username { get; set; }
        public string ReferUsername { get; set; }
        public decimal Balance { get; set; }
    }
}
