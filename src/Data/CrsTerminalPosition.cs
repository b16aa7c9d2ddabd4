namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A dispenser position and the product it pours; Updated marks a change not yet sent.
    /// </summary>
    public class CrsTerminalPosition
    {
        public CrsTerminalPosition() {}

        public CrsTerminalPosition(int position)
        {
            Position = position;
        }

        public int Position { get; set; }
        public bool Updated { get; set; }
        public SimpleProduct Product { get; set; }
    }
}
