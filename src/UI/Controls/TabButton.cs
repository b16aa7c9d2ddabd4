/*
 * Flat, left-aligned tab-style button that marks itself selected when clicked, if Selectable. The
 * Selected setter applies the whole color scheme at once: a light blue fill and border when
 * selected, and white with blue hover and press colors when not. Nothing here clears Selected, so
 * the code that owns sibling buttons must deselect them.
 */
using SyroFen.CytaVik.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code"), DisplayName("Tab Button"), ToolboxItem(true), ToolboxBitmap(typeof(Button))]
    public class TabButton : Button
    {
        #region Properties

        private bool selected;

        [Category("Behavior")]
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;

                BackColor = value ? SelectedBackColor : Color.White;
                FlatAppearance.BorderColor = value ? BorderColor : Color.White;
                // BackColor was already set on the line above, so a selected button's hover and
                // press colors equal its fill and show no change.
                FlatAppearance.MouseOverBackColor = value ? BackColor : MouseOverBackColor;
                FlatAppearance.MouseDownBackColor = value ? BackColor : MouseDownBackColor;
            }
        }

        [Category("Behavior")]
        public bool Selectable { get; set; } = true;

        #endregion
        #region Colors

        static readonly Color
            BorderColor = Color.FromArgb(153, 209, 255),
            MouseOverBackColor = Color.FromArgb(229, 243, 255),
            MouseDownBackColor = Color.FromArgb(216, 234, 249),
            SelectedBackColor = Color.FromArgb(205, 232, 255);

        #endregion
        #region Init

        /// <summary>
        /// Initializes a new instance of the <see cref="TabButton"/> class.
        /// </summary>
        public TabButton()
        {
            Click += OnClick;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 1;
            Height = 36;
            Margin = new Padding(0);
            // Only the left padding changes, to 12, which insets the text from the border.
            Padding = new Padding(12, Padding.Top, Padding.Right, Padding.Bottom);
            TextAlign = ContentAlignment.MiddleLeft;

            // Goes through the setter so the unselected colors are actually applied.
            Selected = false;
        }

        #endregion

        /// <summary>
        /// Hack to get rid of "NotifyDefault" that gets called for some obscure reason for input buttons OTHER than the actual button that contains the keyboard focus
        /// </summary>
        public override void NotifyDefault(bool value)
        {
            // Always passes false, so the button never shows as the default button, whatever value
            // is requested.
            base.NotifyDefault(false);
        }

        #region Events

        /// <summary>
        /// Raises the <see cref="E:Click" /> event.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if (Selectable)
            {
                Selected = true;
            }
        }

        #endregion
    }
}
