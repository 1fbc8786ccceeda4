/*
 * Toggles a WPF window between two states: a borderless, topmost window sized to the virtual
 * screen spanning all monitors, and a normal bordered, maximized window. A WindowStyle of None is
 * taken to mean full screen.
 */
using System.Windows;

namespace Eltaro.Extensions.WindowExtensions
{
    public static class WindowExtensions
    {
        public static void ToggleFullScreen(this Window wnd)
        {
            if (wnd.WindowStyle == WindowStyle.None)
            {
                wnd.WindowStyle = WindowStyle.SingleBorderWindow;
                wnd.ResizeMode = ResizeMode.CanResize;
                wnd.ShowInTaskbar = true;
                wnd.Topmost = false;
                wnd.WindowState = WindowState.Maximized;
            }
            else
            {
                // Normal state comes first so that the position and size set below take effect
                // now, rather than only after a later restore.
                wnd.WindowState = WindowState.Normal;
                wnd.Left = 0;
                wnd.Top = 0;
                wnd.Width = SystemParameters.VirtualScreenWidth;
                wnd.Height = SystemParameters.VirtualScreenHeight;
                wnd.WindowStyle = WindowStyle.None;
                wnd.ResizeMode = ResizeMode.NoResize;
                wnd.ShowInTaskbar = false;
                wnd.Topmost = true;
            }
        }
    }
}
