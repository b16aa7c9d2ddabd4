namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A computer running the till, known by its name.
    /// </summary>
    public class Station
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
