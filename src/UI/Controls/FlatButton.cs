/*
 * A Button that is always flat, has no border and draws no focus rectangle; the constructor sets
 * the base style and border, and the hiding properties keep them out of the designer.
 */
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [System.ComponentModel.DesignerCategory("Code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(Button))]
    public class FlatButton : Button
    {
        #region Properties

        [System.ComponentModel.Browsable(false)]
        public new FlatButtonAppearance FlatAppearance => base.FlatAppearance;
        [System.ComponentModel.Browsable(false)]
        public new FlatStyle FlatStyle { get => FlatStyle.Flat; set { } }

        protected override bool ShowFocusCues => false;

        #endregion Properties

        #region Constructors

        public FlatButton()
        {
            base.FlatStyle = FlatStyle.Flat;
            base.FlatAppearance.BorderSize = 0;
        }

        #endregion Constructors
    }
}
