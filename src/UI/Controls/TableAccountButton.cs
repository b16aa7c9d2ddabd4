/*
 * Flat button for one account, colored from Colors.AppBackColor; when selected it turns white with
 * text in the app color. A click only selects it, and deselecting other buttons is left to the
 * container. The colors are public instance fields, so they can differ per button, but a change
 * shows only on the next Selected assignment.
 */
using SyroFen.CytaVik.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code"), ToolboxItem(true), ToolboxBitmap(typeof(Button))]
    public class TableAccountButton : Button
    {
        #region Properties

        protected bool selected;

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

                BackColor = value ? SelectedBackColor : DefaultBackColor;
                ForeColor = value ? SelectedForeColor : DefaultForeColor;
                FlatAppearance.BorderColor = value ? SelectedBorderColor : BorderColor;
                // BackColor was already updated above, so a selected button shows no hover or
                // press change.
                FlatAppearance.MouseOverBackColor = value ? BackColor : MouseOverBackColor;
                FlatAppearance.MouseDownBackColor = value ? BackColor : MouseDownBackColor;
            }
        }

        #endregion
        #region Colors

        /// <summary>
        /// (2*c+255)/3 lies one third of the way from the app color to white, and (c+255)/2 lies
        /// halfway. For a channel of 90 these give 145 and 172. These fields hide the inherited
        /// DefaultBackColor and DefaultForeColor, so the setter reads them.
        /// </summary>
        public Color
            BorderColor = Color.FromArgb((2 * Colors.AppBackColor.R + 255) / 3, (2 * Colors.AppBackColor.G + 255) / 3, (2 * Colors.AppBackColor.B + 255) / 3),
            DefaultBackColor = Color.FromArgb((2 * Colors.AppBackColor.R + 255) / 3, (2 * Colors.AppBackColor.G + 255) / 3, (2 * Colors.AppBackColor.B + 255) / 3),
            DefaultForeColor = Color.White,
            MouseOverBackColor = Color.FromArgb((Colors.AppBackColor.R + 255) / 2, (Colors.AppBackColor.G + 255) / 2, (Colors.AppBackColor.B + 255) / 2),
            MouseDownBackColor = Color.FromArgb((2 * Colors.AppBackColor.R + 255) / 3, (2 * Colors.AppBackColor.G + 255) / 3, (2 * Colors.AppBackColor.B + 255) / 3),
            SelectedBackColor = Color.White,
            SelectedForeColor = Colors.AppBackColor,
            SelectedBorderColor = Color.White;

        #endregion
        #region Init

        /// <summary>
        /// Initializes a new instance of the <see cref="TableAccountButton"/> class.
        /// </summary>
        public TableAccountButton(string accountName)
        {
            Click += OnClick;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 1;
            // Copies the inherited font with a regular style.
            Font = new Font(Font, FontStyle.Regular);
            Height = 43;
            Margin = Padding.Empty;
            // Field initializers have already run, so this applies the unselected colors from the
            // fields above.
            Selected = false;
            Text = accountName;
            Width = 58;
        }

        #endregion

        /// <summary>
        /// Hack to get rid of "NotifyDefault" that gets called for some obscure reason for input buttons OTHER than the actual button that contains the keyboard focus
        /// </summary>
        public override void NotifyDefault(bool value)
        {
            // Always passes false, so the button never takes the default-button look.
            base.NotifyDefault(false);
        }

        #region Events

        /// <summary>
        /// Raises the <see cref="E:Click" /> event.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            Selected = true;
        }

        #endregion
    }
}
