/*
 * Adds two double dependency properties, iIconWidth and iIconHeight, to an IconButtonBase
 * subclass, registering them and then pointing WPF's default-style lookup at this type in the
 * static constructor.
 */
using System.Windows;

namespace BelvaTra.UILibrary.UI
{
    public class FlexibleIconButton : IconButtonBase
    {
        public static readonly DependencyProperty iIconWidthProperty;
        public static readonly DependencyProperty iIconHeightProperty;

        static FlexibleIconButton()
        {
            // Registered without metadata or a validation callback, so both read 0.0 until set and
            // any double value is accepted.
            iIconWidthProperty = DependencyProperty.Register(
                "iIconWidth", typeof(double), typeof(FlexibleIconButton));

            iIconHeightProperty = DependencyProperty.Register(
                "iIconHeight", typeof(double), typeof(FlexibleIconButton));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FlexibleIconButton), new FrameworkPropertyMetadata(typeof(FlexibleIconButton)));
        }

        public double iIconWidth
        {
            get { return (double)this.GetValue(iIconWidthProperty); }
            set { this.SetValue(iIconWidthProperty, value); }
        }

        public double iIconHeight
        {
            get { return (double)this.GetValue(iIconHeightProperty); }
            set { this.SetValue(iIconHeightProperty, value); }
        }

        public FlexibleIconButton() { }
    }
}
