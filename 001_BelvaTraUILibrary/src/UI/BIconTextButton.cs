/*
 * Adds an IconTextButtonBase subclass whose static constructor points WPF's default-style lookup
 * at its own type.
 */
using System.Windows;

namespace BelvaTra.UILibrary.UI
{
    public class BIconTextButton : IconTextButtonBase
    {
        static BIconTextButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BIconTextButton), new FrameworkPropertyMetadata(typeof(BIconTextButton)));
        }

        public BIconTextButton() { }
    }
}
