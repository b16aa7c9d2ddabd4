/*
 * A flat, borderless button whose BackColor getter always returns Colors.ButtonDangerBackColor and
 * whose ForeColor getter always returns white; the designer does not show these properties, the
 * flat-style properties or the focus cues.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Button))]
    public class DangerButton : Button
    {
        [Browsable(false)]
        public override Color BackColor => Colors.ButtonDangerBackColor;

        [Browsable(false)]
        public new FlatButtonAppearance FlatAppearance => base.FlatAppearance;

        [Browsable(false)]
        public new FlatStyle FlatStyle
        {
            get { return FlatStyle.Flat; }
            // Assignments are ignored, so the getter always reports Flat.
            set { }
        }

        [Browsable(false)]
        public override Color ForeColor => Color.White;

        protected override bool ShowFocusCues => false;

        public DangerButton()
            : base()
        {
            base.FlatStyle = FlatStyle.Flat;
            base.FlatAppearance.BorderSize = 0;
            // An alpha of 0 makes the border color fully transparent.
            base.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }
    }
}
