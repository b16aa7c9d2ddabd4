/*
 * A clickable chip that shows one recipe item as its quantity, unit and name. It uses a light grey
 * fill and border that switch to hover colours while the pointer is over it. The text is rebuilt
 * from the item each time Invalidate runs. Invalidate runs when the item is assigned and on every
 * mouse enter or leave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings.Controls {
    [DesignerCategory("Code")]
    [DisplayName("Recipe Item Label")]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Label))]
    class RecipeItemLabel : Label {
        private static Color defaultBackColor   = Color.FromArgb(235, 235, 235);
        private static Color defaultBorderColor = Color.FromArgb(200, 200, 200);

        private RecipeItem recipeItem;

        private bool hover;

        public RecipeItem RecipeItem {
            get { return recipeItem; }
            set {
                recipeItem = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only the getter is overridden: the hover flag decides the colour, whatever was last
        /// assigned through the base setter.
        /// </summary>
        public override Color BackColor {
            get {
                if (hover)
                    return Colors.WindowsButtonHoverBackColor;
                return defaultBackColor;
            }
        }

        public Color BorderColor {
            get {
                if (hover)
                    return Colors.WindowsButtonHoverBorderColor;
                return defaultBorderColor;
            }
        }

        public Color DefaultBackColor {
            get { return defaultBackColor; }
        }

        public Color DefaultBorderColor {
            get { return defaultBorderColor; }
        }

        public RecipeItemLabel() : base() {
            AutoSize = true;
            // Goes through the base setter. The overridden getter still returns the hover or
            // default colour.
            BackColor = DefaultBackColor;
            Cursor = Cursors.Hand;
            Padding = new Padding(2, 3, 2, 3);
            Margin = new Padding(2);
            MouseEnter += new EventHandler(RecipeItemLabel_MouseEnter);
            MouseLeave += new EventHandler(RecipeItemLabel_MouseLeave);
        }

        public RecipeItemLabel(RecipeItem item) : this() {
            RecipeItem = item;
        }

        /// <summary>
        /// Hides the base Invalidate so every repaint request first refreshes Text. A null item
        /// keeps the current text. The "0.###" format trims to three decimals, so 2.5 gives "2.5",
        /// 3 gives "3" and 1.23456 gives "1.235".
        /// </summary>
        public void Invalidate() {
            if (recipeItem != null)
                Text = recipeItem.Quantity.ToString("0.###") + " " + recipeItem.Unit + " " + recipeItem.Name;
            base.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The border is drawn after the base paint so it sits on top of the background, in the
            // colour matching the hover state.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
        }

        private void RecipeItemLabel_MouseEnter(object sender, EventArgs e) {
            // Setting hover changes both BackColor and BorderColor, and Invalidate repaints with
            // them.
            hover = true;
            Invalidate();
        }

        private void RecipeItemLabel_MouseLeave(object sender, EventArgs e) {
            hover = false;
            Invalidate();
        }
    }
}
