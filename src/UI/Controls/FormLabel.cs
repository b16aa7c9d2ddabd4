/*
 * A label whose ForeColor getter always returns white, hidden from the designer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Label))]
    public class FormLabel : Label
    {
        [Browsable(false)]
        public override Color ForeColor => Color.White;
    }
}
