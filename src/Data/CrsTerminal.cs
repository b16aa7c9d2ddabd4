namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A wine dispenser (CRS terminal) with its positions and the three volumes (S, M, L) it
    /// pours.
    /// </summary>
    public class CrsTerminal
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Sn { get; set; }
        public int Positions { get; set; }
        public int VolumeS { get; set; }
        public int VolumeM { get; set; }
        public int VolumeL { get; set; }

        /// <summary>
        /// Choice 1, 2 and 3 are the S, M and L volumes; any other gives 0.
        /// </summary>
        public int GetVolumeByChoice(int choice)
        {
            switch (choice)
            {
                case 1: return VolumeS;
                case 2: return VolumeM;
                case 3: return VolumeL;
                default: return 0;
            }
        }
    }
}
