/*
 * A CustomTextBox with double buffering enabled at construction; the attributes list it in the
 * designer toolbox under the standard TextBox icon.
 */
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(TextBox))]
    public class DoubleBufferedCustomTextBox : CustomTextBox
    {
        #region Constructors

        public DoubleBufferedCustomTextBox()
        {
            this.DoubleBuffered = true;
        }

        #endregion Constructors
    }
}
