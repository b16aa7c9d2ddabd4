/*
 * Windows Forms checkbox whose ForeColor getter always returns Colors.TextColor, and the property
 * is hidden from the designer grid.
 */
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        [System.ComponentModel.Browsable(false)]
        public override System.Drawing.Color ForeColor { get => Colors.TextColor; }
    }
}
