using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    /// <summary>
    /// DoubleBuffered is protected, so a subclass is needed to turn it on and cut repaint flicker.
    /// </summary>
    [DesignerCategory("Code"), ToolboxItem(true), ToolboxBitmap(typeof(ListView))]
    public class DoubleBufferedListView : ListView
    {
        public DoubleBufferedListView()
        {
            DoubleBuffered = true;
        }
    }
}
