/*
 * Window base that starts borderless, not resizable, hidden from the taskbar, and with a
 * transparent background brush.
 */
namespace BelvaTra.UILibrary.UI
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// 浮动窗体
    /// </summary>
    public class FloatingWindow : Window
    {
        public FloatingWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Background = Brushes.Transparent;
        }
    }
}
