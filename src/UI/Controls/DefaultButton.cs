using System.Drawing;

namespace SyroFen.CytaVik.UI.Controls
{
    /// <summary>
    /// A FlatButton in the default (grey) button colors; callers may still set their own.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class DefaultButton : FlatButton
    {
        public DefaultButton()
        {
            BackColor = Colors.ButtonDefaultBackColor;
            ForeColor = Color.White;
        }
    }
}
