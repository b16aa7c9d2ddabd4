/*
 * A category row for the settings list that shows add, edit and remove icons while the pointer is
 * over it, and raises a matching event when one of them is clicked. The three icons sit in fixed
 * 16-pixel slots 19 pixels apart at the right edge. Their Enabled flag doubles as the switch that
 * decides whether ShowControls reveals them. Turning off edit or remove moves the remaining icons
 * to the right to close the gap. A null category gives a plain row with no icons.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Properties;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings.Controls {
    /// <summary>
    /// Category or sub-category button.
    /// </summary>
    public class CategoryButton : TabButton {

        #region Events

        public event EventHandler AddButtonClicked;
        public event EventHandler EditButtonClicked;
        public event EventHandler RemoveButtonClicked;

        #endregion

        #region Class variables

        /// <summary>
        /// Null for the catch-all row. All icon members then stay null, and every method checks for
        /// that.
        /// </summary>
        public Category Category;

        private bool showAddButton = true;
        private bool showEditButton = true;
        private bool showRemoveButton = true;

        protected PictureBox AddButton;
        protected PictureBox EditButton;
        protected PictureBox RemoveButton;

        #endregion

        #region Properties

        /// <summary>
        /// Also sets the icon's Enabled, which ShowControls and RefreshButtonsLocation read. When
        /// AddButton is null, the stored flag is left unchanged.
        /// </summary>
        public bool ShowAddButton {
            get {
                return showAddButton;
            }
            set {
                if (AddButton != null)
                    AddButton.Enabled = showAddButton = value;

            }
        }

        public bool ShowEditButton {
            get {
                return showEditButton;
            }
            set {

                // Records whether the value actually changes, so the icons are repositioned only
                // on a real toggle.
                bool both = (value != showEditButton);

                if (EditButton != null)
                    EditButton.Enabled = showEditButton = value;

                if (both) {
                    RefreshButtonsLocation();                  
                }                
            }
        }

        public bool ShowRemoveButton {
            get {
                return showRemoveButton;
            }
            set {

                // Same pattern as ShowEditButton. Disabling remove frees the rightmost slot, and
                // RefreshButtonsLocation shifts edit and add into it.
                bool both = (value != showRemoveButton);

                if (RemoveButton != null)
                    RemoveButton.Enabled = showRemoveButton = value;

                if (both) {
                    RefreshButtonsLocation();                  
                }   
            }
        }

        #endregion

        #region Constructors and destructor

        public CategoryButton(Category category)
        {
            Category = category;
            Tag = TabType.Category;
            // A null category or a group category gets a fixed caption. Otherwise the row shows
            // the category's name.
            Text = (category != null && !category.Group ? category.Name : "Všechny produkty");

            if (category != null)
            {
                AddButton = new System.Windows.Forms.PictureBox
                {
                    Anchor = AnchorStyles.Right,
                    Location = new System.Drawing.Point(Width - 60, Height / 2 - 8),
                    Size = new System.Drawing.Size(16, 16),
                    Visible = false
                };

                AddButton.Click += (s, e) =>
                {
                    // The icons are hidden before the event is raised, so any dialog or list
                    // change the handler starts does not leave them showing.
                    HideControls();
                    AddButtonClicked?.Invoke(this, e);
                };

                AddButton.MouseEnter += (s, e) =>
                {
                    // The hover image is darker than the grey idle image that MouseLeave and
                    // ShowControls set.
                    AddButton.Image = Resources.add_filled_cross_sign_16x16_000000;
                };

                AddButton.MouseLeave += (s, e) =>
                {
                    AddButton.Image = Resources.add_filled_cross_sign_16x16_7F7F7F;
                };

                Controls.Add(AddButton);

                EditButton = new System.Windows.Forms.PictureBox
                {
                    Anchor = AnchorStyles.Right,
                    Location = new System.Drawing.Point(Width - 41, Height / 2 - 8),
                    Size = new System.Drawing.Size(16, 16),
                    Visible = false
                };

                EditButton.Click += (s, e) =>
                {
                    HideControls();
                    EditButtonClicked?.Invoke(this, e);
                };

                EditButton.MouseEnter += (s, e) =>
                {
                    EditButton.Image = Resources.pencil_edit_button_16x16_000000;
                };

                EditButton.MouseLeave += (s, e) =>
                {
                    EditButton.Image = Resources.pencil_edit_button_16x16_7F7F7F;
                };

                Controls.Add(EditButton);

                RemoveButton = new System.Windows.Forms.PictureBox
                {
                    Anchor = AnchorStyles.Right,
                    Location = new System.Drawing.Point(Width - 22, Height / 2 - 8),
                    Size = new System.Drawing.Size(16, 16),
                    Visible = false
                };

                RemoveButton.Click += (s, e) =>
                {
                    HideControls();
                    RemoveButtonClicked?.Invoke(this, e);
                };

                RemoveButton.MouseEnter += (s, e) =>
                {
                    RemoveButton.Image = Resources.rubbish_bin_16x16_D80027;
                };

                RemoveButton.MouseLeave += (s, e) =>
                {
                    RemoveButton.Image = Resources.rubbish_bin_16x16_7F7F7F;
                };

                Controls.Add(RemoveButton);

                if (AddButton != null) {
                    Utils.MenuItemToolTip.SetToolTip(AddButton, "Přidat podkategori");
                }

                if (EditButton != null) {
                    Utils.MenuItemToolTip.SetToolTip(EditButton, "Upravit kategorii");
                }

                if (RemoveButton != null) {
                    Utils.MenuItemToolTip.SetToolTip(RemoveButton, "Odstranit kategorii");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hides add (+), edit and remove buttons.
        /// </summary>
        public void HideControls() {

            if (AddButton != null) {
               AddButton.Visible = false;
            }

            if (EditButton != null) {
                EditButton.Visible = false;
            }

            if (RemoveButton != null) {
                RemoveButton.Visible = false;
            }
        }

        /// <summary>
        /// Shows add (+), edit and remove buttons.
        /// </summary>
        public void ShowControls() {

            // Only enabled icons are shown. The grey image is reset each time because a click
            // hides the icon before MouseLeave can restore it.
            if (AddButton != null && AddButton.Enabled) {
                AddButton.Image = Resources.add_filled_cross_sign_16x16_7F7F7F;
                AddButton.Visible = true;
            }

            if (EditButton != null && EditButton.Enabled) {
                EditButton.Image = Resources.pencil_edit_button_16x16_7F7F7F;
                EditButton.Visible = true;
            }

            if (RemoveButton != null && RemoveButton.Enabled) {
                RemoveButton.Image = Resources.rubbish_bin_16x16_7F7F7F;
                RemoveButton.Visible = true;
            }
        }

        /// <summary>
        /// Fills slots from the right. Example: remove disabled and edit enabled gives edit at
        /// Width-22 and add at Width-41. With all three enabled, edit goes to Width-41 and add to
        /// Width-60. The remove icon itself is never moved.
        /// </summary>
        protected void RefreshButtonsLocation() {
            int buttonX = Width - 22;

            if (RemoveButton != null && RemoveButton.Enabled) {
                buttonX -= 19;
            }

            if (EditButton != null && EditButton.Enabled) {
                EditButton.Location = new Point(buttonX, EditButton.Top);
                buttonX -= 19;
            }

            if (AddButton != null && AddButton.Enabled) {
                AddButton.Location = new Point(buttonX, AddButton.Top);
            }
        }

        #endregion

        #region Event handlers

        protected override void OnMouseLeave(EventArgs e) {
            // Moving the pointer onto a child icon raises MouseLeave on this row. The icons are
            // hidden only when the pointer has really left the row's client area.
            if (!ClientRectangle.Contains(PointToClient(MousePosition))) {
                base.OnMouseLeave(e);
                HideControls();
            }
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            ShowControls();
        }

        #endregion
    }
}
