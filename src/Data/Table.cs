using System;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A table that orders are made for. An external table (from the Plazaro module) carries its
    /// reservation or account in Tag; IsSynced tells that its remote items are authoritative.
    /// Tables compare by Id, Name and Tag, so a list fetched again compares equal when nothing
    /// changed.
    /// </summary>
    public class Table
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public TableGroup Group { get; set; }
        public DateTime LastUpdate { get; set; }
        public object Tag { get; set; }
        public bool IsSynced { get; set; }
        public bool AllowPayments { get; set; } = true;

        public override bool Equals(object obj)
        {
            var table = obj as Table;
            return table != null && table.Id == Id && table.Name == Name && (Tag == null ? table.Tag == null : table.Tag != null && Tag.GetHashCode() == table.Tag.GetHashCode());
        }

        public override int GetHashCode()
        {
            return Id * 23 + (Name == null ? 0 : Name.GetStableHashCode());
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
