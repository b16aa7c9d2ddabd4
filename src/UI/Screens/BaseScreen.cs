/*
 * A base user control for full-size application screens that pins its layout properties to fixed
 * values, optionally paints an upper-cased title and a description in a top band, and locates the
 * enclosing MainForm so derived screens can reach the logged-in user. The constructor writes the
 * fixed values to the base control, and the overrides report the same values back. Each time the
 * parent changes, the control walks up its ancestors and stores the first MainForm it finds.
 */
using SyroFen.CytaVik.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Screens {
    [DesignerCategory("Code")]
    public class BaseScreen : UserControl {
        public string Title;
        public string Description;

        protected Font titleFont = new Font("Segoe UI", 24.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));
        protected Font numberFont = new Font("Segoe UI", 14.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));

        private readonly Font font = new Font("Segoe UI", 9.0f);
        /// <summary>
        /// The 90-pixel top padding reserves the band where the title is painted at y 0 and the
        /// description at y 44, so child controls start below it.
        /// </summary>
        private readonly Padding padding = new Padding(0, 90, 0, 0);
        private readonly Size defaultSize = new Size(944, 480);
        const AnchorStyles anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom;

        [ReadOnly(true)]
        public override AnchorStyles Anchor {
            get {
                return anchor;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public new AutoScaleMode AutoScaleMode {
            get {
                return AutoScaleMode.None;
            }
        }

        [ReadOnly(true)]
        public override bool AutoSize {
            get {
                return false;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public override Color BackColor {
            get {
                return Colors.AppBackColor;
            }
        }

        public override Font Font {
            get {
                return font;
            }
        }

        [ReadOnly(true)]
        public new Padding Padding {
            get {
                return padding;
            }
        }

        protected override Size DefaultSize {
            get {
                return defaultSize;
            }
        }

        public event EventHandler Close;
        public MainForm MainForm { get; private set; }

        protected User LoggedUser {
            get {
                return MainForm?.LoggedUser;
            }
        }

        public BaseScreen()
            : this(true) { }

        /// <summary>
        /// Passing false skips hooking the title and description painter, leaving the whole surface
        /// to the derived screen.
        /// </summary>
        public BaseScreen(Boolean controls) {
            base.Anchor = anchor;
            base.AutoScaleMode = AutoScaleMode.None;
            base.Padding = padding;

            DoubleBuffered = true;
            ParentChanged += BaseScreen_ParentChanged;

            Size = defaultSize;

            if (controls) {
                Paint += BaseScreen_Paint;
            }
        }

        public void OnClose() {
            Close?.Invoke(this, EventArgs.Empty);
        }

        private void BaseScreen_Paint(Object sender, PaintEventArgs e) {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            if (Title != null && Title.Length > 0) {
                // With a left padding of 0, the title is drawn at x -1.
                e.Graphics.DrawString(Title.ToUpper(), titleFont, Brushes.Title, new PointF(Padding.Left - 1, 0));
            }

            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            if (Description != null && Description.Length > 0) {
                e.Graphics.DrawString(Description, Font, Brushes.White, new PointF(Padding.Left + 2, 44));
            }
            // Resetting the hint stops other Paint handlers from inheriting ClearType rendering.
            e.Graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
        }

        private void BaseScreen_ParentChanged(Object sender, EventArgs e) {
            FindParent(this);
        }

        /// <summary>
        /// Recursive upward search: for a screen inside a panel on the main form, the panel's
        /// parent matches. A null parent or no MainForm ancestor leaves MainForm unchanged.
        /// </summary>
        private void FindParent(Control control) {
            Control parent = control.Parent;

            if (parent == null) {
                return;
            }

            if (parent is MainForm) {
                MainForm = parent as MainForm;

                return;
            }

            FindParent(parent);
        }
    }
}
