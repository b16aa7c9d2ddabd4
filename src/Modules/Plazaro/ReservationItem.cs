/*
 * A reservation line item in the form the API sends and accepts. From copies a local order item
 * for posting, and the int casts drop any fractional quantity or tax, so 2.5 becomes 2.
 */
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Modules.Plazaro
{
    public class ReservationItem
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
        public int Amount { get; set; }
        public int VatRate { get; set; }

        public static ReservationItem From(SimpleOrderItem item)
        {
            return new ReservationItem()
            {
                Name = item.Name,
                Price = item.Price,
                Amount = (int)item.Quantity,
                VatRate = (int)item.Tax
            };
        }
    }
}
