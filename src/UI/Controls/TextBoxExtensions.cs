/*
 * Adds SetPlaceholder, which sends EM_SETCUEBANNER so Windows shows hint text in an empty text
 * box. A wParam of 0 hides the hint while the box has focus, and reading Handle creates the window
 * if needed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    public static class TextBoxExtensions
    {
        private const int EM_SETCUEBANNER = 0x1501;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        public static void SetPlaceholder(this TextBox textBox, string text)
        {
            SendMessage(textBox.Handle, EM_SETCUEBANNER, 0, text);
        }
    }
}
