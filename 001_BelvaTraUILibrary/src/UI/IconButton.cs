/*
 * Subclasses IconButtonBase only to make WPF look up a default style keyed by this type.
 */
using System.Windows;

namespace BelvaTra.UILibrary.UI
{
    public class IconButton : IconButtonBase
    {
        static IconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        public IconButton() { }
    }
}
