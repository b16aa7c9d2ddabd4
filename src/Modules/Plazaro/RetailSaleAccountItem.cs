/*
 * A retail sale account line item in the form the API exchanges. From builds one from a local
 * order item, truncates quantity and tax to int, and sets Type to "other" unless told otherwise.
 * CreateRetailSaleAccountItems never passes a type, so it always sends "other".
 */
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Modules.Plazaro
{
    public class RetailSaleAccountItem
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public int Amount { get; set; }
        public int VatRate { get; set; }

        public static RetailSaleAccountItem From(SimpleOrderItem item, string type = "other")
        {
            return new RetailSaleAccountItem()
            {
                Type = type,
                Name = item.Name,
                Price = item.Price,
                Amount = (int)item.Quantity,
                VatRate = (int)item.Tax
            };
        }
    }
}
