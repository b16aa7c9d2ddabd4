/*
 * Flow panel that hosts account buttons and keeps one selected after a click. Each added button is
 * hooked to OnButtonClick. The button's own Click handler was attached in its constructor, so it
 * runs first and selects the button. The panel then records that button, deselects every other
 * account button and raises ButtonClicked.
 */
using SyroFen.CytaVik.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    [DesignerCategory("Code")]
    class TableAccountsPanel : FlowLayoutPanel
    {
        [Category("Action")]
        public event EventHandler ButtonClicked;

        public TableAccountButton SelectedButton;

        /// <summary>
        /// Reads the selected button's Tag, not its Text. It is null when nothing is selected or
        /// the Tag is null.
        /// </summary>
        public string SelectedAccountName
        {
            get
            {
                return SelectedButton == null || SelectedButton.Tag == null ? null : SelectedButton.Tag.ToString();
            }
        }

        public TableAccountsPanel()
        {
            // The same one-third blend toward white as the buttons' default fill, so unselected
            // buttons merge into the panel.
            BackColor = Color.FromArgb((2 * Colors.AppBackColor.R + 255) / 3, (2 * Colors.AppBackColor.G + 255) / 3, (2 * Colors.AppBackColor.B + 255) / 3);
            Padding = new Padding(3, 0, 0, 0);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        public void Clear()
        {
            Controls.Clear();
            // Resets the selection so SelectedButton does not point at a removed button.
            SelectedButton = null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            if (e.Control is TableAccountButton)
            {
                (e.Control as TableAccountButton).Click += OnButtonClick;
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);

            Refresh(); // Needed for z-index switching between controls to work correctly (otherwise the white poimter overlaps the buttons)
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            if (sender is TableAccountButton)
            {
                SelectedButton = sender as TableAccountButton;
            }

            foreach (object o in Controls)
            {
                if (sender is TableAccountButton && o is TableAccountButton && sender != o)
                {
                    ((TableAccountButton)o).Selected = false;
                }
            }

            ButtonClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
