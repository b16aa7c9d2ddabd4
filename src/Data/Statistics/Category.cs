/*
 * Immutable statistics entry for a category with price and VAT; Name joins category and
 * subcategory with an arrow only when both exist, e.g. "Drinks → Beer", and otherwise gives
 * CategoryName alone, which may be null.
 */
namespace SyroFen.CytaVik.Data.Statistics
{
    public class Category
    {
        public string CategoryName { get; }
        public string SubcategoryName { get; }
        public string Name { get { return (CategoryName == null || SubcategoryName == null) ? CategoryName : CategoryName + " → " + SubcategoryName; } }
        public decimal Price { get; }
        public decimal VAT { get; }

        public Category(string categoryName, string subcategoryName, decimal price, decimal vat)
        {
            CategoryName = categoryName;
            SubcategoryName = subcategoryName;
            Price = price;
            VAT = vat;
        }
    }
}
