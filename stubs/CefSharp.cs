// Stand-in for CefSharp.WinForms (the Chromium browser control), which no package registry here
// serves for Mono. It replaces ChromiumWebBrowser, which PlazaroScreen shows: this one loads
// nothing and shows the address it was given.
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp
{
    /// <summary>
    /// Stands for CefSharp's Cef, so that "using CefSharp;" resolves. The stand-in browser needs
    /// no initialisation.
    /// </summary>
    public static class Cef { }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string url)
        {
            Text = url;
            ForeColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
