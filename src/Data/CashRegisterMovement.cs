/*
 * One cash register movement with amount, balance, payment method, note and optional receipt;
 * Currency starts as Currency.Default unless a caller sets it.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class CashRegisterMovement
    {
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public Currency Currency { get; set; } = Currency.Default;
        public string Note { get; set; }
        public SimpleReceipt Receipt { get; set; }
    }
}
