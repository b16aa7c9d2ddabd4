using System.Text;

namespace SyroFen.CytaVik.Data.Printing
{
    /// <summary>
    /// Print settings suggested for a manufacturer or model. A zero or null means "not given".
    /// </summary>
    public class PrinterDefaultSettings
    {
        public int CharsPerLine;
        public byte CharacterCodeTable;
        public byte LineSpacing;
        public Encoding Encoding;
    }
}
