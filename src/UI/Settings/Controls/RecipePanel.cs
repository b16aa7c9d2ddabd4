/*
 * A bordered, scrolling flow of recipe item chips followed by a "new item" link, which always
 * stays last. The recipe is read back by collecting the chips' items in control order. Clicks on
 * chips and on the link are passed on through two events, with the clicked control as sender.
 * Callers refresh a single chip after editing its item through Invalidate(RecipeItem).
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings.Controls {
    [DesignerCategory("Code")]
    [DisplayName("Recipe Panel")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(FlowLayoutPanel))]
    class RecipePanel : FlowLayoutPanel {
        private static Color borderColor = Color.FromArgb(130, 135, 144);

        private LinkLabel lnkAddRecipeItem;

        /// <summary>
        /// Builds a new list on each read, skipping the link, so the order matches the order in
        /// which items were added.
        /// </summary>
        public List<RecipeItem> Recipe {
            get {
                List<RecipeItem> recipe = new List<RecipeItem>();
                foreach (Control item in Controls) {
                    RecipeItemLabel recipeItemLabel = item as RecipeItemLabel;
                    if (recipeItemLabel != null)
                        recipe.Add(recipeItemLabel.RecipeItem);
                }
                return recipe;
            }
        }

        public event MouseEventHandler AddRecipeItemClick;
        public event MouseEventHandler RecipeItemClick;

        public RecipePanel() {
            AutoScroll = true;
            Padding = new Padding(2);
            // Double buffering and redraw on resize keep the custom border from flickering or
            // leaving traces.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            lnkAddRecipeItem = new LinkLabel() {
                LinkColor = Color.FromArgb(64, 64, 64),
                Padding = new Padding(1, 3, 1, 3),
                Margin = new Padding(2),
                Text = "Nová položka...",
                VisitedLinkColor = Color.FromArgb(64, 64, 64)
            };
            lnkAddRecipeItem.MouseClick += new MouseEventHandler(lnkAddRecipeItemLabel_MouseClick);
            Controls.Add(lnkAddRecipeItem);
        }

        public void Add(RecipeItem item) {
            RecipeItemLabel recipeItemLabel = new RecipeItemLabel(item);
            recipeItemLabel.MouseClick += new MouseEventHandler(RecipeItemLabel_MouseClick);

            // The link is removed and added again so it stays after the new chip in the flow
            // order.
            Controls.Remove(lnkAddRecipeItem);
            Controls.Add(recipeItemLabel);
            Controls.Add(lnkAddRecipeItem);
        }

        public void HideAddRecipeItemLink() {
            lnkAddRecipeItem.Hide();
        }

        public void Invalidate(RecipeItem item) {
            foreach (Control control in Controls) {
                RecipeItemLabel recipeItemLabel = control as RecipeItemLabel;
                // Refreshes only the first chip whose item compares equal with ==, rebuilding its
                // text and repainting it.
                if (recipeItemLabel != null && recipeItemLabel.RecipeItem == item) {
                    recipeItemLabel.Invalidate();
                    break;
                }
            }
        }

        public void ShowAddRecipeItemLink() {
            lnkAddRecipeItem.Show();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
        }

        protected override void OnScroll(ScrollEventArgs se) {
            base.OnScroll(se);
            // Scrolling moves the painted content, so the panel repaints to redraw its border at
            // the visible edges.
            Invalidate();
        }

        private void RecipeItemLabel_MouseClick(object sender, MouseEventArgs e) {
            // The sender passed on is the RecipeItemLabel, so handlers can read its RecipeItem.
            RecipeItemClick?.Invoke(sender, e);
        }

        private void lnkAddRecipeItemLabel_MouseClick(object sender, MouseEventArgs e) {
            AddRecipeItemClick?.Invoke(sender, e);
        }
    }
}
