/*
 * Plain data holder pairing a public ReceiptId field with settable string and integer properties;
 * without a modifier the class is internal to its assembly.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    class FakturaItem
    {
        public int ReceiptId;
        public string ID { get; set; }
        public int CenaCelkem { get; set; }
        public DateTime DatumVystaveni { get; set; }
        public string UserName { get; set; }
        public string ZpusobPlatby { get; set; }
        public int DPH { get; set; }
    }
}
