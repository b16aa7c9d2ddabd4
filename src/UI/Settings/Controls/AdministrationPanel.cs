/*
 * A vertical strip of tab-style buttons and group labels for the settings pages that lets only one
 * button at a time stay selected. Each button or label is sized to the panel's inner width at the
 * moment it is added. Clicking a selectable button clears the selection on every other button. The
 * selected button or category is found by scanning the child controls in order. Buttons can be
 * removed by the TabType kept in their Tag. A thin right border is painted whenever no vertical
 * scrollbar is showing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings.Controls {
    /// <summary>
    /// Administration panel for products, events, actions and categories.
    /// </summary>
    [DesignerCategory("Code")]
    public class AdministrationPanel : FlowLayoutPanel {

        #region Properties

        /// <summary>
        /// Returns the first TabButton in control order whose Selected is true, or null when none
        /// is selected.
        /// </summary>
        public UI.Controls.TabButton SelectedButton {
            get {
                foreach (Control control in Controls) {
                    if (control is UI.Controls.TabButton && ((UI.Controls.TabButton)control).Selected)
                        return (UI.Controls.TabButton)control;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets currently selected category.
        /// </summary>
        public Category SelectedCategory {
            get {
                foreach (Control control in Controls) {
                    // CategoryButton derives from TabButton, so subcategory buttons count here
                    // too. Root buttons built with a null category yield null, the same as having
                    // no selection.
                    if (control is CategoryButton && ((CategoryButton)control).Selected)
                        return ((CategoryButton)control).Category;
                }
                return null;
            }
        }

        #endregion

        #region Constructors and destructor

        public AdministrationPanel() {
            // The right padding equals the scrollbar width, so buttons sized in OnControlAdded
            // leave room for a scrollbar that appears later.
            Padding = new Padding(12, 12, SystemInformation.VerticalScrollBarWidth, 12);
            Paint += new PaintEventHandler(OnPaint);
        }

        #endregion

        #region Methods

        public void RemoveButton(TabType type) {
            foreach (Control control in Controls) {
                if (control is UI.Controls.TabButton) {
                    UI.Controls.TabButton button = control as UI.Controls.TabButton;
                    // Buttons are matched by the TabType in their Tag. The loop stops at the first
                    // match, so each call removes at most one button.
                    if (button.Tag is TabType && (TabType)button.Tag == type) {
                        Controls.Remove(button);
                        break;
                    }
                }
            }
        }
        #endregion

        #region Event handlers

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            if (e.Control is UI.Controls.TabButton) {
                UI.Controls.TabButton button = e.Control as UI.Controls.TabButton;
                // Only selectable buttons join the exclusive-selection handling. Others are added
                // but never make the panel clear the rest.
                if (button.Selectable)
                    button.Click += new EventHandler(OnButtonClick);
                // The width is fixed when the control is added. OnResize only repaints and does
                // not resize existing children.
                button.Width = Width - Padding.Horizontal - 1;
            } else if (e.Control is CategoryGroupLabel) {
                (e.Control as CategoryGroupLabel).Width = Width - Padding.Horizontal - 1;
            }


        }

        protected override void OnResize(EventArgs eventargs) {
            base.OnResize(eventargs);
            // Forces a repaint so the border line in OnPaint is drawn at the new right edge.
            Refresh();
        }

        private void OnButtonClick(object sender, EventArgs e) {
            foreach (Control control in Controls) {
                // Clears Selected on every TabButton except the sender. The clicked button's own
                // state is not changed here.
                if (control is UI.Controls.TabButton && sender != control)
                    ((UI.Controls.TabButton)control).Selected = false;
            }
        }

        private void OnPaint(object sender, PaintEventArgs e) {
            // The separator line is skipped while the scrollbar shows, since it would sit under
            // the scrollbar.
            if (!VerticalScroll.Visible)
                using (Pen p = new Pen(Color.LightGray)) {
                    p.Width = 1;
                    e.Graphics.DrawLine(p, Width - 1, Padding.Top, Width - 1, Height - Padding.Bottom);
                }
        }
        #endregion

    }
}
