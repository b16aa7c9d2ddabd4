namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A named group of tables; Id 0 means not stored yet.
    /// </summary>
    public class TableGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public TableGroup(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
