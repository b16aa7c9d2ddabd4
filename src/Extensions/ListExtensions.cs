using System.Collections.Generic;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// True when both lists hold equal items in the same order (two nulls are equal). Being
        /// declared here, it is the Equals that ListExtensions.Equals(a, b) calls, rather than
        /// object.Equals, which would compare the references.
        /// </summary>
        public static bool Equals<T>(List<T> a, List<T> b)
        {
            if (a == null || b == null) return a == null && b == null;
            if (a.Count != b.Count) return false;
            for (int i = 0; i < a.Count; i++)
                if (!EqualityComparer<T>.Default.Equals(a[i], b[i])) return false;
            return true;
        }

        /// <summary>
        /// As the generic form, but order items must also have the same quantity, which their own
        /// Equals leaves out.
        /// </summary>
        public static bool Equals(List<SimpleOrderItem> a, List<SimpleOrderItem> b)
        {
            if (!Equals<SimpleOrderItem>(a, b)) return false;
            for (int i = 0; a != null && i < a.Count; i++)
                if (a[i].Quantity != b[i].Quantity) return false;
            return true;
        }

        /// <summary>
        /// Takes the other list's items away from this one, in place: lines are matched by name,
        /// price, tax, unit and note, and their quantities subtracted. What remains is the
        /// difference: positive lines that this list has more of, negative ones it has less of.
        /// The items are copied, so neither list's items change. Example: [A×3, B×1] minus
        /// [A×1, C×2] leaves [A×2, B×1, C×-2].
        /// </summary>
        public static void Diff(this List<SimpleOrderItem> list, List<SimpleOrderItem> other)
        {
            for (int i = 0; i < list.Count; i++) list[i] = new SimpleOrderItem(list[i]);

            foreach (var item in other)
            {
                var match = list.Find(x => x.Equals(item, false));
                if (match != null)
                    match.Quantity -= item.Quantity;
                else
                    list.Add(new SimpleOrderItem(item) { Quantity = -item.Quantity });
            }

            list.RemoveAll(x => x.Quantity == 0);
        }
    }
}
