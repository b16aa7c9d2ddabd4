/*
 * A flat, borderless button whose BackColor getter always returns Colors.ButtonSuccessBackColor
 * and whose ForeColor getter always returns white, with the designer hiding these and the focus
 * cues.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Button))]
    public class SuccessButton : Button
    {
        [Browsable(false)]
        public override Color BackColor => Colors.ButtonSuccessBackColor;

        [Browsable(false)]
        public new FlatButtonAppearance FlatAppearance => base.FlatAppearance;

        [Browsable(false)]
        public new FlatStyle FlatStyle
        {
            get { return FlatStyle.Flat; }
            // Assignments are ignored; the getter always reports Flat.
            set { }
        }

        [Browsable(false)]
        public override Color ForeColor => Color.White;

        protected override bool ShowFocusCues => false;

        public SuccessButton()
            : base()
        {
            base.FlatStyle = FlatStyle.Flat;
            // Only the border width is cleared here; the border color is left at its default.
            base.FlatAppearance.BorderSize = 0;
        }
    }
}
