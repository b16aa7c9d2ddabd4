/*
 * Accumulates several products into one shared view for editing them together. Add records each id
 * and passes each attribute to a property setter that keeps the value only while every added
 * product agrees, and collapses it to null at the first disagreement. Reset clears the agreed
 * values and their flags so a new selection can start; it leaves Ids as they are.
 */
using System.Collections.Generic;

namespace SyroFen.CytaVik.Data
{
    public class MultipleProducts
    {
        public List<int> Ids = new List<int>();

        private Category category;
        public Category Category
        {
            get { return category; }
            // The first assignment after construction or Reset is taken as is; later ones keep it
            // only if equal, otherwise null. Example: categories A, A, B give A, A, then null, and
            // a further A stays null because null differs from A.
            set
            {
                if (!isCategorySet)
                {
                    category = value;
                }
                else if (category != value)
                {
                    category = null;
                }
                isCategorySet = true;
            }
        }
        private ProductAvailability availability;
        public ProductAvailability Availability
        {
            get { return availability; }
            set
            {
                if (!isAvailabilitySet)
                {
                    availability = value;
                }
                else if (availability != value)
                {
                    availability = null;
                }
                isAvailabilitySet = true;
            }
        }
        private decimal? price;
        public decimal? Price
        {
            get { return price; }
            set
            {
                // Prices are compared by value: 10, 10, 12 give 10, 10, then null.
                if (!isPriceSet)
                {
                    price = value;
                }
                else if (price != value)
                {
                    price = null;
                }
                isPriceSet = true;
            }
        }
        private decimal? tax;
        public decimal? Tax
        {
            get { return tax; }
            set
            {
                if (!isTaxSet)
                {
                    tax = value;
                }
                else if (tax != value)
                {
                    tax = null;
                }
                isTaxSet = true;
            }
        }
        private bool? valid;
        public bool? Valid
        {
            get { return valid; }
            set
            {
                // Valid follows the same rule: true, true, false gives true, true, null.
                if (!isValidSet)
                {
                    valid = value;
                }
                else if (valid != value)
                {
                    valid = null;
                }
                isValidSet = true;
            }
        }

        /// <summary>
        /// Product's Price, Tax and Valid are non-nullable, so on these properties a null can only
        /// come from a disagreement, never from a product.
        /// </summary>
        public void Add(Product product)
        {
            Ids.Add(product.Id);
            Category = product.Category;
            Availability = product.Availability;
            Price = product.Price;
            Tax = product.Tax;
            Valid = product.Valid;
        }

        public void Reset()
        {
            // The fields are written directly rather than through the setters, which would treat
            // the null as a value to compare against.
            isCategorySet = isAvailabilitySet = isPriceSet = isTaxSet = isValidSet = false;

            category = null;
            availability = null;
            price = null;
            tax = null;
            valid = null;
        }

        /// <summary>
        /// Each flag is true once its property has been assigned since construction or the last
        /// Reset, telling the setter whether a value is the first one.
        /// </summary>
        private bool isCategorySet, isAvailabilitySet, isPriceSet, isTaxSet, isValidSet;
    }
}
