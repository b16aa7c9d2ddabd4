/*
 * One receipt line; IsPieceUnit is true when Unit is null, empty or "ks".
 */
namespace SyroFen.CytaVik.Data
{
    public class ReceiptItem
    {
        public long Id;
        public string Name;
        public decimal Price;
        public decimal Tax;
        public decimal Quantity;
        public string Unit;

        public bool IsPieceUnit { get { return Unit == null || Unit.Length == 0 || Unit == "ks"; } }
    }
}
