using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Minolor.UI.WPF.Common.Helpers
{
    /// <summary>
    /// Window helpers: keeping a window out of the taskbar, and the user32 calls that show and move
    /// a window by its handle.
    /// </summary>
    public static class UIHelper
    {
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        public static void IgnoreTaskbarFunction(Window window)
        {
            window.ShowInTaskbar = false;
        }
    }
}
