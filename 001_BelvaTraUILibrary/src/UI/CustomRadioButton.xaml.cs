/*
 * Extends RadioButton with a string TextContent and ten sizing and brush values, each registered
 * as a dependency property in the static constructor. Because the default style key is redirected
 * to this class, a theme style keyed by CustomRadioButton has to supply the template that reads
 * these values. The wrappers do nothing beyond GetValue and SetValue, so checking and group
 * exclusivity stay with the RadioButton base class.
 */
namespace BelvaTra.UILibrary.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Radio button with a configurable mark.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
        /// <summary>
        /// The text content property
        /// </summary>
        public static readonly DependencyProperty TextContentProperty;

        /// <summary>
        /// Unset, RadioBorderThickness reads as zero on all four sides because Thickness is a
        /// struct.
        /// </summary>
        public static readonly DependencyProperty RadioBorderThicknessProperty;

        /// <summary>
        /// The brush properties here accept any Brush, unlike the SolidColorBrush-only ones in
        /// ClassMarkRadio, and each reads as null until set.
        /// </summary>
        public static readonly DependencyProperty RadioBorderBrushProperty;

        public static readonly DependencyProperty RadioBorderHoverBrushProperty;

        public static readonly DependencyProperty RadioBorderPressBrushProperty;

        public static readonly DependencyProperty RadioBorderSelectBrushProperty;

        public static readonly DependencyProperty RadioBrushProperty;

        /// <summary>
        /// RadioBorderHeight and RadioBorderWidth form one size pair, and RadioHeight and
        /// RadioWidth form another. All four default to 0.0 on their own, so setting one pair
        /// leaves the other at zero.
        /// </summary>
        public static readonly DependencyProperty RadioBorderHeightProperty;

        public static readonly DependencyProperty RadioBorderWidthProperty;

        public static readonly DependencyProperty RadioHeightProperty;

        public static readonly DependencyProperty RadioWidthProperty;

        static CustomRadioButton()
        {
            // The name TextContent is also registered by CustomCheckButton, which is allowed
            // because each registration is keyed by name and owner type together.
            TextContentProperty = DependencyProperty.Register("TextContent", typeof(string), typeof(CustomRadioButton));
            RadioBorderThicknessProperty = DependencyProperty.Register("RadioBorderThickness", typeof(Thickness), typeof(CustomRadioButton));
            RadioBorderBrushProperty = DependencyProperty.Register("RadioBorderBrush", typeof(Brush), typeof(CustomRadioButton));
            RadioBorderHoverBrushProperty = DependencyProperty.Register("RadioBorderHoverBrush", typeof(Brush), typeof(CustomRadioButton));
            RadioBorderPressBrushProperty = DependencyProperty.Register("RadioBorderPressBrush", typeof(Brush), typeof(CustomRadioButton));
            RadioBorderSelectBrushProperty = DependencyProperty.Register("RadioBorderSelectBrush", typeof(Brush), typeof(CustomRadioButton));
            RadioBrushProperty = DependencyProperty.Register("RadioBrush", typeof(Brush), typeof(CustomRadioButton));
            RadioBorderHeightProperty = DependencyProperty.Register("RadioBorderHeight", typeof(double), typeof(CustomRadioButton));
            RadioBorderWidthProperty = DependencyProperty.Register("RadioBorderWidth", typeof(double), typeof(CustomRadioButton));
            RadioHeightProperty = DependencyProperty.Register("RadioHeight", typeof(double), typeof(CustomRadioButton));
            RadioWidthProperty = DependencyProperty.Register("RadioWidth", typeof(double), typeof(CustomRadioButton));
            // This override must stay in the static constructor so it takes effect before the
            // first instance looks up its style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomRadioButton), new FrameworkPropertyMetadata(typeof(CustomRadioButton)));
        }

        /// <summary>
        /// Gets or sets the text content.
        /// </summary>
        /// <value>
        /// The text content.
        /// </value>
        public string TextContent
        {
            // Reads as null until set, and it is separate from the inherited Content property.
            get { return (string)GetValue(CustomRadioButton.TextContentProperty); }
            set { SetValue(CustomRadioButton.TextContentProperty, value); }
        }

        public Thickness RadioBorderThickness
        {
            get { return (Thickness)GetValue(CustomRadioButton.RadioBorderThicknessProperty); }
            set { SetValue(CustomRadioButton.RadioBorderThicknessProperty, value); }
        }

        public Brush RadioBorderBrush
        {
            // Like every wrapper here, this getter is skipped by bindings, which read the
            // dependency property directly.
            get { return (Brush)GetValue(CustomRadioButton.RadioBorderBrushProperty); }
            set { SetValue(CustomRadioButton.RadioBorderBrushProperty, value); }
        }

        public Brush RadioBorderHoverBrush
        {
            get { return (Brush)GetValue(CustomRadioButton.RadioBorderHoverBrushProperty); }
            set { SetValue(CustomRadioButton.RadioBorderHoverBrushProperty, value); }
        }

        public Brush RadioBorderPressBrush
        {
            get { return (Brush)GetValue(CustomRadioButton.RadioBorderPressBrushProperty); }
            set { SetValue(CustomRadioButton.RadioBorderPressBrushProperty, value); }
        }

        public Brush RadioBorderSelectBrush
        {
            get { return (Brush)GetValue(CustomRadioButton.RadioBorderSelectBrushProperty); }
            set { SetValue(CustomRadioButton.RadioBorderSelectBrushProperty, value); }
        }

        public Brush RadioBrush
        {
            get { return (Brush)GetValue(CustomRadioButton.RadioBrushProperty); }
            set { SetValue(CustomRadioButton.RadioBrushProperty, value); }
        }

        public double RadioBorderHeight
        {
            get { return (double)GetValue(CustomRadioButton.RadioBorderHeightProperty); }
            set { SetValue(CustomRadioButton.RadioBorderHeightProperty, value); }
        }

        public double RadioBorderWidth
        {
            get { return (double)GetValue(CustomRadioButton.RadioBorderWidthProperty); }
            set { SetValue(CustomRadioButton.RadioBorderWidthProperty, value); }
        }

        public double RadioHeight
        {
            get { return (double)GetValue(CustomRadioButton.RadioHeightProperty); }
            set { SetValue(CustomRadioButton.RadioHeightProperty, value); }
        }

        public double RadioWidth
        {
            // With no validation callback, RadioWidth accepts NaN or a negative value, and it
            // reads as 0.0 until set.
            get { return (double)GetValue(CustomRadioButton.RadioWidthProperty); }
            set { SetValue(CustomRadioButton.RadioWidthProperty, value); }
        }
    }
}
