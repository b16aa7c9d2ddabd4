/*
 * A screen that shows a web page in an embedded Chromium browser filling the whole screen. The
 * caller passes the URL and a handler for the screen's Close event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;

namespace SyroFen.CytaVik.UI.Screens
{
    /// <summary>
    /// Represents Plazaro screen.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Designer")]
    public class PlazaroScreen : BaseScreen, IScreen
    {
        private System.ComponentModel.IContainer components;

        public PlazaroScreen() : base(false)
        {
            this.InitializeComponent();
        }

        public PlazaroScreen(EventHandler onClose, string url) : this()
        {
            // The handler is added before the browser is created, so it is attached even if
            // building the browser fails.
            this.Close += onClose;
            // Size copies the screen's size at construction, and anchoring on all four sides keeps
            // the browser matching the screen when it is later resized.
            ChromiumWebBrowser browser = new ChromiumWebBrowser(url)
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = Point.Empty,
                Margin = Padding.Empty,
                Padding = Padding.Empty,
                Size = Size
            };
            this.Controls.Add(browser);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "PlazaroScreen";
            this.ResumeLayout(false);
        }
    }
}
