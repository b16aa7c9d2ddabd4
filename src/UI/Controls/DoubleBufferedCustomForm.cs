/*
 * A CustomForm that turns on double buffering when constructed, so painting goes to an off-screen
 * buffer first.
 */
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    public class DoubleBufferedCustomForm : CustomForm
    {
        #region Constructors

        public DoubleBufferedCustomForm()
        {
            this.DoubleBuffered = true;
        }

        #endregion Constructors
    }
}
