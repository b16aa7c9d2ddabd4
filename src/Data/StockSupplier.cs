/*
 * Holds a stock supplier's name, address and contact details as plain public fields.
 */
namespace SyroFen.CytaVik.Data
{
    public class StockSupplier
    {
        public int Id;
        public string Name;
        public string Address;
        public string City;
        public string Zip;
        public string Country;
        public string ContactPerson;
        public string Phone;
        public string Cellphone;
        public string Email;
        public string Note;

        /// <summary>
        /// Only the name is returned, so two suppliers with the same name show the same text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
