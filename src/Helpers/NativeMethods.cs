using System;
using System.Runtime.InteropServices;

namespace SyroFen.CytaVik.Helpers
{
    public static class NativeMethods
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, EntryPoint = "SetWindowTheme")]
        private static extern int SetWindowThemeNative(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        /// <summary>
        /// Gives a window the visual style of the named application ("explorer"). Where there is
        /// no uxtheme.dll (Mono on Linux) the window keeps its look and E_NOTIMPL is returned.
        /// </summary>
        public static int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList)
        {
            try
            {
                return SetWindowThemeNative(hWnd, pszSubAppName, pszSubIdList);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return unchecked((int)0x80004001);
            }
        }
    }
}
