/*
 * Overrides the default style key so WPF looks up the theme style keyed to IconTextButton.
 */
namespace BelvaTra.UILibrary.UI
{
    public class IconTextButton : IconTextButtonBase
    {
        static IconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconTextButton), new System.Windows.FrameworkPropertyMetadata(typeof(IconTextButton)));
        }
    }
}
