/*
 * A customer as it is attached to a receipt, with its company numbers and a percentage discount,
 * compared only by Id.
 */
namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// Discount is a percentage. Two customers are equal when their ids are.
    /// </summary>
    public class Customer
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string IC { get; set; }
        public string DIC { get; set; }
        public decimal Discount { get; set; }
        public string Category { get; set; }

        /// <summary>
        /// Only Id is compared, so two instances loaded separately with different names or
        /// discounts still count as the same customer.
        /// </summary>
        public override bool Equals(object obj)
        {
            var customer = obj as Customer;
            return customer != null && customer.Id == Id;
        }

        /// <summary>
        /// Returns Id so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }

        /// <summary>
        /// The casts to object keep the null test from calling this operator again; two nulls are
        /// equal, and one null is never equal to a customer.
        /// </summary>
        public static bool operator ==(Customer left, Customer right)
        {
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        public static bool operator !=(Customer left, Customer right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
