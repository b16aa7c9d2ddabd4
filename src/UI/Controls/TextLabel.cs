using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    /// <summary>
    /// A label in the muted text color; unlike FormLabel its ForeColor can be set.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(Label))]
    public class TextLabel : Label
    {
        public TextLabel()
        {
            ForeColor = Colors.TextColor;
        }
    }
}
