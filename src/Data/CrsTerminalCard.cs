namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A customer's card for the wine dispenser, with its limit, saldo and open order.
    /// </summary>
    public class CrsTerminalCard
    {
        public int Id { get; }
        public string UID { get; }
        public CrsTerminalCardRole Role { get; }
        public decimal Limit { get; }
        public decimal Saldo { get; }
        public Customer Customer { get; set; }
        public Order Order { get; set; }

        public CrsTerminalCard(int id, string uid, CrsTerminalCardRole role, decimal limit, decimal saldo)
        {
            Id = id;
            UID = uid;
            Role = role;
            Limit = limit;
            Saldo = saldo;
        }
    }
}
