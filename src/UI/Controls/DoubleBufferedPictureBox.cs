/*
 * A PictureBox that sets DoubleBuffered in its constructor, so repaints draw to an off-screen
 * buffer before reaching the screen; the attributes expose it in the designer toolbox.
 */
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(PictureBox))]
    public class DoubleBufferedPictureBox : System.Windows.Forms.PictureBox
    {
        #region Constructors

        public DoubleBufferedPictureBox()
        {
            this.DoubleBuffered = true;
        }

        #endregion Constructors
    }
}
