/*
 * Holds user32 imports that get a window's system menu, change a menu item's enabled state, show a
 * menu as a popup at a point and post a message to a window.
 */
using System;
using System.Runtime.InteropServices;

namespace BelvaTra.UILibrary.Wnd.Utils
{
    /// <summary>
    /// user32 calls that show the window's system menu.
    /// </summary>
    static public class NativeUtils
    {
        public const uint TPM_LEFTALIGN = 0x0000;
        /// <summary>
        /// Makes TrackPopupMenuEx return the chosen command's id, or 0, instead of sending it to
        /// the window.
        /// </summary>
        public const uint TPM_RETURNCMD = 0x0100;

        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        public static extern int EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        [DllImport("user32.dll")]
        public static extern int TrackPopupMenuEx(IntPtr hMenu, uint uFlags, int x, int y, IntPtr hWnd, IntPtr lptpm);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
