/*
 * A WinForms form whose BackColor getter always returns Colors.AppBackColor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    public class CustomForm : Form
    {
        [Browsable(false)]
        public override Color BackColor => Colors.AppBackColor;
    }
}
