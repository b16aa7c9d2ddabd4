using System.ComponentModel;

namespace SyroFen.CytaVik
{
    public class SortableBindingList<T> : BindingList<T>
    {
    }
}
