/*
 * Internal item row carrying receipt number, timestamp, bar code, price, tax, payment method and
 * category; Quantity defaults to 1.
 */
using System;

namespace SyroFen.CytaVik.Data.Statements
{
    class Item
    {
        public int Id;
        public string ReceiptNo;
        public DateTime DateTime;
        public string BarCode;
        public string Name;
        public decimal Quantity = 1;
        public decimal Price;
        public string Unit;
        public string PaymentMethod;
        public decimal Tax;
        public int CategoryId;
        public string CategoryName;
    }
}
