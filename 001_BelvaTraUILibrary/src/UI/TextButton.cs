/*
 * A WPF button control that adds nine Brush dependency properties on top of TextButtonBase:
 * foreground, background and border brushes for hover, push and disable. It also points WPF's
 * default style lookup at its own type. Nothing in this class reads the brushes. A style or
 * template keyed to TextButton has to bind to them or use triggers for them to change how the
 * button looks. Each CLR property only wraps GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UILibrary.UI
{
    public class TextButton : TextButtonBase
    {
        /// <summary>
        /// Registered with no metadata, so the default value is null and no change callback runs.
        /// No layout or render invalidation is requested when the value changes.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty PushForegroundProperty = DependencyProperty.Register("PushForeground", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty DisableBackgroundProperty = DependencyProperty.Register("DisableBackground", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty PushBackgroundProperty = DependencyProperty.Register("PushBackground", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty HoverBorderBrushProperty = DependencyProperty.Register("HoverBorderBrush", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty PushBorderBrushProperty = DependencyProperty.Register("PushBorderBrush", typeof(Brush), typeof(TextButton));
        public static readonly DependencyProperty DisableBorderBrushProperty = DependencyProperty.Register("DisableBorderBrush", typeof(Brush), typeof(TextButton));

        /// <summary>
        /// The static constructor runs once, before the first TextButton is used.
        /// </summary>
        static TextButton()
        {
            // WPF then looks up an implicit style keyed by typeof(TextButton) for this control.
            // Without this override it would use the default style key of TextButtonBase.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }

        /// <summary>
        /// XAML, styles and bindings write the dependency property through SetValue directly. Any
        /// logic added to these accessors would not run on those paths.
        /// </summary>
        public Brush HoverForeground
        {
            get
            {
                // An unset property returns its registered default, null, so callers and templates
                // must cope with a null brush.
                return (Brush)base.GetValue(HoverForegroundProperty);
            }
            set
            {
                base.SetValue(HoverForegroundProperty, value);
            }
        }

        public Brush HoverBackground
        {
            get
            {
                return (Brush)base.GetValue(HoverBackgroundProperty);
            }
            set
            {
                base.SetValue(HoverBackgroundProperty, value);
            }
        }

        public Brush PushForeground
        {
            get
            {
                return (Brush)base.GetValue(PushForegroundProperty);
            }
            set
            {
                base.SetValue(PushForegroundProperty, value);
            }
        }

        public Brush DisableForeground
        {
            get
            {
                return (Brush)base.GetValue(DisableForegroundProperty);
            }
            set
            {
                base.SetValue(DisableForegroundProperty, value);
            }
        }

        public Brush DisableBackground
        {
            get
            {
                return (Brush)base.GetValue(DisableBackgroundProperty);
            }
            set
            {
                base.SetValue(DisableBackgroundProperty, value);
            }
        }

        public Brush PushBackground
        {
            get
            {
                return (Brush)base.GetValue(PushBackgroundProperty);
            }
            set
            {
                base.SetValue(PushBackgroundProperty, value);
            }
        }

        public Brush HoverBorderBrush
        {
            get
            {
                return (Brush)base.GetValue(HoverBorderBrushProperty);
            }
            set
            {
                base.SetValue(HoverBorderBrushProperty, value);
            }
        }
        /// <summary>
        /// Same pattern as the other brushes: a plain wrapper with no validation, so any Brush or
        /// null is accepted.
        /// </summary>
        public Brush PushBorderBrush
        {
            get
            {
                return (Brush)base.GetValue(PushBorderBrushProperty);
            }
            set
            {
                base.SetValue(PushBorderBrushProperty, value);
            }
        }
        /// <summary>
        /// Like the others, the getter returns null until a style, binding or local value supplies
        /// a brush.
        /// </summary>
        public Brush DisableBorderBrush
        {
            get
            {
                return (Brush)base.GetValue(DisableBorderBrushProperty);
            }
            set
            {
                base.SetValue(DisableBorderBrushProperty, value);
            }
        }
    }
}
