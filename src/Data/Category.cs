using System.Collections.Generic;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A product category. Group categories hold subcategories; Count is the number of products
    /// in the category and its subcategories. Two categories are equal when their ids are.
    /// </summary>
    public class Category : SimpleCategory
    {
        public Category() {}

        public Category(int id)
        {
            Id = id;
        }

        public Category Parent;
        public bool Group;
        public bool Hot;
        public bool Default;
        public int Order;
        public decimal Tax;
        public int Count;
        public List<int> SubcategoriesId;

        /// <summary>
        /// Reloads the stored values of this category by its Id, with its product count.
        /// </summary>
        public void Load()
        {
            var category = Database.GetCategory(Id);
            if (category == null) return;

            Name = category.Name;
            Parent = category.Parent;
            Group = category.Group;
            Hot = category.Hot;
            Default = category.Default;
            Order = category.Order;
            Tax = category.Tax;
            SubcategoriesId = category.SubcategoriesId;

            Count = Database.GetProductsCountInCategory(Id);
            if (SubcategoriesId != null)
                foreach (var id in SubcategoriesId) Count += Database.GetProductsCountInCategory(id);
        }

        public bool HasSubcategory(Category category)
        {
            return category != null && SubcategoriesId != null && SubcategoriesId.Contains(category.Id);
        }

        public override bool Equals(object obj)
        {
            var category = obj as Category;
            return category != null && category.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        public static bool operator ==(Category left, Category right)
        {
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        public static bool operator !=(Category left, Category right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
