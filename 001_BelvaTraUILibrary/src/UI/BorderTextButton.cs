/*
 * Declares a text button with thirteen dependency properties: a checked flag, foreground brushes
 * for hover, push, check and enabled looks, a border thickness with per-state background brushes,
 * a content margin and a trim mode. The static constructor registers every property first and then
 * redirects the default style key to this type. The instance properties are thin GetValue/SetValue
 * wrappers, and no code in this class reacts when any value changes.
 */
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UILibrary.UI
{
    public class BorderTextButton : TextButtonBase
    {
        /// <summary>
        /// Assigned only in the static constructor; each registered name must match its wrapper
        /// property for XAML and bindings to resolve it.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty;
        public static readonly DependencyProperty HoverForegroundProperty;
        public static readonly DependencyProperty PushForegroundProperty;
        public static readonly DependencyProperty CheckForegroundProperty;
        public static readonly DependencyProperty EnabledForegroundProperty;

        /// <summary>
        /// The brush identifiers in this group default to null, so a state whose background is
        /// never set has no brush.
        /// </summary>
        public static readonly DependencyProperty BorderTickProperty;
        public static readonly DependencyProperty BorderBackgroundProperty;
        public static readonly DependencyProperty BorderHoverBackgroundProperty;
        public static readonly DependencyProperty BorderEnabledBackgroundProperty;
        public static readonly DependencyProperty BorderPushBackgroundProperty;
        public static readonly DependencyProperty BorderCheckBackgroundProperty;

        public static readonly DependencyProperty ContentMarginProperty;

        public static readonly DependencyProperty ShouldTextTrimProperty;

        /// <summary>
        /// Runs once before the type is first used, so every identifier exists before any instance
        /// calls GetValue or SetValue with it.
        /// </summary>
        static BorderTextButton()
        {
            // No PropertyMetadata is passed, so each default is the type default (false, null
            // brush, zero Thickness, TextTrimming.None), and no change callback ever fires.
            IsCheckedProperty = DependencyProperty.Register(
                "IsChecked", typeof(bool), typeof(BorderTextButton));
            HoverForegroundProperty = DependencyProperty.Register(
                "HoverForeground", typeof(Brush), typeof(BorderTextButton));
            PushForegroundProperty = DependencyProperty.Register(
                "PushForeground", typeof(Brush), typeof(BorderTextButton));
            CheckForegroundProperty = DependencyProperty.Register(
                "CheckForeground", typeof(Brush), typeof(BorderTextButton));
            EnabledForegroundProperty = DependencyProperty.Register(
                "EnabledForeground", typeof(Brush), typeof(BorderTextButton));

            BorderTickProperty = DependencyProperty.Register(
                "BorderTick", typeof(Thickness), typeof(BorderTextButton));
            BorderBackgroundProperty = DependencyProperty.Register(
                "BorderBackground", typeof(Brush), typeof(BorderTextButton));
            BorderHoverBackgroundProperty = DependencyProperty.Register(
                "BorderHoverBackground", typeof(Brush), typeof(BorderTextButton));
            BorderEnabledBackgroundProperty = DependencyProperty.Register(
                "BorderEnabledBackground", typeof(Brush), typeof(BorderTextButton));
            BorderPushBackgroundProperty = DependencyProperty.Register(
                "BorderPushBackground", typeof(Brush), typeof(BorderTextButton));
            BorderCheckBackgroundProperty = DependencyProperty.Register(
                "BorderCheckBackground", typeof(Brush), typeof(BorderTextButton));
            ContentMarginProperty = DependencyProperty.Register(
                "ContentMargin", typeof(Thickness), typeof(BorderTextButton));
            // Registered as TextTrimming rather than bool, so XAML must supply an enum value such
            // as CharacterEllipsis.
            ShouldTextTrimProperty = DependencyProperty.Register(
                "ShouldTextTrim", typeof(TextTrimming), typeof(BorderTextButton));

            // Without this override, the control would keep the inherited default style key
            // instead of one keyed by typeof(BorderTextButton).
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BorderTextButton), new FrameworkPropertyMetadata(typeof(BorderTextButton)));
        }

        public BorderTextButton() { }

        /// <summary>
        /// Nothing in this class sets IsChecked on a click; the caller or a binding has to set it.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)this.GetValue(IsCheckedProperty); }
            // XAML and bindings call SetValue directly and skip this wrapper, so logic added to
            // any setter here would not always run.
            set { this.SetValue(IsCheckedProperty, value); }
        }

        public Brush HoverForeground
        {
            get { return (Brush)this.GetValue(HoverForegroundProperty); }
            set { this.SetValue(HoverForegroundProperty, value); }
        }

        public Brush PushForeground
        {
            get { return (Brush)this.GetValue(PushForegroundProperty); }
            set { this.SetValue(PushForegroundProperty, value); }
        }

        public Brush CheckForeground
        {
            get { return (Brush)this.GetValue(CheckForegroundProperty); }
            set { this.SetValue(CheckForegroundProperty, value); }
        }

        public Brush EnabledForeground
        {
            get { return (Brush)this.GetValue(EnabledForegroundProperty); }
            set { this.SetValue(EnabledForegroundProperty, value); }
        }

        /// <summary>
        /// Each side of the Thickness can differ; while unset, all four sides are zero.
        /// </summary>
        public Thickness BorderTick
        {
            get { return (Thickness)this.GetValue(BorderTickProperty); }
            set { this.SetValue(BorderTickProperty, value); }
        }

        public Brush BorderBackground
        {
            get { return (Brush)this.GetValue(BorderBackgroundProperty); }
            set { this.SetValue(BorderBackgroundProperty, value); }
        }
        public Brush BorderHoverBackground
        {
            get { return (Brush)this.GetValue(BorderHoverBackgroundProperty); }
            set { this.SetValue(BorderHoverBackgroundProperty, value); }
        }

        public Brush BorderEnabledBackground
        {
            get { return (Brush)this.GetValue(BorderEnabledBackgroundProperty); }
            set { this.SetValue(BorderEnabledBackgroundProperty, value); }
        }

        public Brush BorderPushBackground
        {
            get { return (Brush)this.GetValue(BorderPushBackgroundProperty); }
            set { this.SetValue(BorderPushBackgroundProperty, value); }
        }

        public Brush BorderCheckBackground
        {
            get { return (Brush)this.GetValue(BorderCheckBackgroundProperty); }
            set { this.SetValue(BorderCheckBackgroundProperty, value); }
        }

        public Thickness ContentMargin
        {
            get { return (Thickness)this.GetValue(ContentMarginProperty); }
            set { this.SetValue(ContentMarginProperty, value); }
        }

        public TextTrimming ShouldTextTrim
        {
            // While unset, this returns TextTrimming.None, the enum's zero value.
            get { return (TextTrimming)this.GetValue(ShouldTextTrimProperty); }
            set { this.SetValue(ShouldTextTrimProperty, value); }
        }
    }
}
