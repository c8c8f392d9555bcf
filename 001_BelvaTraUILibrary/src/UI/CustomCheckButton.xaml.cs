/*
 * Extends CheckBox with a string TextContent and nine box-styling values, all registered as
 * dependency properties in the static constructor so that a theme style can bind to them. The
 * constructor also points the default style key at this class. The instance properties only
 * forward to GetValue and SetValue, so the normal, hover, pressed and checked looks of the box
 * come entirely from that style.
 */
namespace BelvaTra.UILibrary.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Check box with a configurable box.
    /// </summary>
    public class CustomCheckButton : CheckBox
    {
        /// <summary>
        /// The text content property.
        /// </summary>
        public static readonly DependencyProperty TextContentProperty;

        /// <summary>
        /// Thickness is a struct, so an unset BoxBorderThickness reads as zero on all four sides.
        /// </summary>
        public static readonly DependencyProperty BoxBorderThicknessProperty;

        /// <summary>
        /// The brush properties here are typed Brush, so solid, gradient and image brushes are all
        /// accepted, and each one reads as null until set.
        /// </summary>
        public static readonly DependencyProperty BoxBorderBrushProperty;

        public static readonly DependencyProperty BoxBorderHoverBrushProperty;

        public static readonly DependencyProperty BoxBorderPressBrushProperty;

        public static readonly DependencyProperty BoxBorderCheckBrushProperty;

        public static readonly DependencyProperty BoxCheckBrushProperty;

        public static readonly DependencyProperty BoxBorderRadiusProperty;

        public static readonly DependencyProperty BoxHeightProperty;

        public static readonly DependencyProperty BoxWidthProperty;

        static CustomCheckButton()
        {
            // Register is keyed by name and owner type, so this TextContent does not collide with
            // the one in CustomRadioButton. It is also separate from the inherited Content
            // property, and setting one leaves the other unchanged.
            TextContentProperty = DependencyProperty.Register("TextContent", typeof(string), typeof(CustomCheckButton));
            BoxBorderThicknessProperty = DependencyProperty.Register("BoxBorderThickness", typeof(Thickness), typeof(CustomCheckButton));
            BoxBorderBrushProperty = DependencyProperty.Register("BoxBorderBrush", typeof(Brush), typeof(CustomCheckButton));
            BoxBorderHoverBrushProperty = DependencyProperty.Register("BoxBorderHoverBrush", typeof(Brush), typeof(CustomCheckButton));
            BoxBorderPressBrushProperty = DependencyProperty.Register("BoxBorderPressBrush", typeof(Brush), typeof(CustomCheckButton));
            BoxBorderCheckBrushProperty = DependencyProperty.Register("BoxBorderCheckBrush", typeof(Brush), typeof(CustomCheckButton));
            BoxCheckBrushProperty = DependencyProperty.Register("BoxCheckBrush", typeof(Brush), typeof(CustomCheckButton));
            BoxBorderRadiusProperty = DependencyProperty.Register("BoxBorderRadius", typeof(CornerRadius), typeof(CustomCheckButton));
            BoxHeightProperty = DependencyProperty.Register("BoxHeight", typeof(double), typeof(CustomCheckButton));
            BoxWidthProperty = DependencyProperty.Register("BoxWidth", typeof(double), typeof(CustomCheckButton));
            // Without this override the control would keep CheckBox's theme style, which knows
            // none of the Box properties. With it, an implicit style keyed by CustomCheckButton
            // has to supply the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomCheckButton), new FrameworkPropertyMetadata(typeof(CustomCheckButton)));
        }

        /// <summary>
        /// Gets or sets the text content.
        /// </summary>
        /// <value>
        /// The text content.
        /// </value>
        public string TextContent
        {
            // Returns null until set, because a string property registered without metadata
            // defaults to null.
            get { return (string)GetValue(CustomCheckButton.TextContentProperty); }
            set { SetValue(CustomCheckButton.TextContentProperty, value); }
        }

        public Thickness BoxBorderThickness
        {
            // XAML and bindings set the value through SetValue directly, so code added to these
            // accessors would not run for them.
            get { return (Thickness)GetValue(CustomCheckButton.BoxBorderThicknessProperty); }
            set { SetValue(CustomCheckButton.BoxBorderThicknessProperty, value); }
        }

        public Brush BoxBorderBrush
        {
            get { return (Brush)GetValue(CustomCheckButton.BoxBorderBrushProperty); }
            set { SetValue(CustomCheckButton.BoxBorderBrushProperty, value); }
        }

        public Brush BoxBorderHoverBrush
        {
            get { return (Brush)GetValue(CustomCheckButton.BoxBorderHoverBrushProperty); }
            set { SetValue(CustomCheckButton.BoxBorderHoverBrushProperty, value); }
        }

        public Brush BoxBorderPressBrush
        {
            get { return (Brush)GetValue(CustomCheckButton.BoxBorderPressBrushProperty); }
            set { SetValue(CustomCheckButton.BoxBorderPressBrushProperty, value); }
        }

        public Brush BoxBorderCheckBrush
        {
            get { return (Brush)GetValue(CustomCheckButton.BoxBorderCheckBrushProperty); }
            set { SetValue(CustomCheckButton.BoxBorderCheckBrushProperty, value); }
        }

        public Brush BoxCheckBrush
        {
            get { return (Brush)GetValue(CustomCheckButton.BoxCheckBrushProperty); }
            set { SetValue(CustomCheckButton.BoxCheckBrushProperty, value); }
        }

        public CornerRadius BoxBorderRadius
        {
            get { return (CornerRadius)GetValue(CustomCheckButton.BoxBorderRadiusProperty); }
            set { SetValue(CustomCheckButton.BoxBorderRadiusProperty, value); }
        }

        /// <summary>
        /// BoxHeight and BoxWidth default to 0.0 rather than NaN, and with no validation registered
        /// they accept negative or NaN input.
        /// </summary>
        public double BoxHeight
        {
            get { return (double)GetValue(CustomCheckButton.BoxHeightProperty); }
            set { SetValue(CustomCheckButton.BoxHeightProperty, value); }
        }

        public double BoxWidth
        {
            get { return (double)GetValue(CustomCheckButton.BoxWidthProperty); }
            set { SetValue(CustomCheckButton.BoxWidthProperty, value); }
        }
    }
}
