/*
 * Tab control that hides its tab strip at run time. Answering TCM_ADJUSTRECT with 1, without
 * default handling, lets the pages fill the control, while the designer still shows the tabs.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code")]
    public class TablessControl : TabControl
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x1328 && !DesignMode) // TCM_ADJUSTRECT
            {
                m.Result = (System.IntPtr)1;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
