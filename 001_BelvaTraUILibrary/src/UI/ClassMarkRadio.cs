/*
 * Defines a RadioButton subclass whose only added behaviour is to expose twenty-five styling
 * values as dependency properties that a theme style and its template can bind to. The static
 * constructor registers each property once for this owner type, with no metadata. It then
 * redirects the default style key to this class. The instance properties only forward to GetValue
 * and SetValue, and no callbacks, coercion or validation are attached, so a value changes the look
 * only through whatever in the style reads it.
 */
namespace BelvaTra.UILibrary.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Radio button with configurable border, colours and icons.
    /// </summary>
    public class ClassMarkRadio : RadioButton
    {
        #region Dependency Property

        ///<summary>The properties declaration for the control.</summary> 
        public static readonly DependencyProperty BorderTickProperty;

        /// <summary>
        /// CornerRadius is a struct, so an unset BorderRadius reads as all four corners at zero,
        /// which gives square corners.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty;

        /// <summary>
        /// This and every other brush property of this class is registered as SolidColorBrush, not
        /// Brush, so SetValue rejects a gradient or image brush with an ArgumentException;
        /// CustomCheckButton and CustomRadioButton accept any Brush.
        /// </summary>
        public static readonly DependencyProperty BorderForegroundProperty;

        public static readonly DependencyProperty BorderCheckForegroundProperty;

        public static readonly DependencyProperty BorderHoverBackgroundProperty;

        public static readonly DependencyProperty BorderCheckBackgroundProperty;

        public static readonly DependencyProperty BorderDisableBackgroundProperty;

        public static readonly DependencyProperty BorderClickBackgroundProperty;

        /// <summary>
        /// With no metadata, an unset TextHoriAlignment reads as Left, the zero member of
        /// TextAlignment.
        /// </summary>
        public static readonly DependencyProperty TextHoriAlignmentProperty;

        public static readonly DependencyProperty HoverForegroundProperty;

        public static readonly DependencyProperty CheckForegroundProperty;

        public static readonly DependencyProperty DisableForegroundProperty;

        public static readonly DependencyProperty ClickForegroundProperty;

        public static readonly DependencyProperty BorderBackgroundProperty;

        public static readonly DependencyProperty TextMarginProperty;

        public static readonly DependencyProperty ArrowBackgroundProperty;

        /// <summary>
        /// An unset IconVisibility reads as Visible, the zero member of Visibility, so anything
        /// bound to it shows unless Hidden or Collapsed is set.
        /// </summary>
        public static readonly DependencyProperty IconVisibilityProperty;

        /// <summary>
        /// Icon, HoverIcon and PushIcon stay null until set, and this class handles no mouse
        /// events, so any switch between them on hover or press has to come from triggers in the
        /// style.
        /// </summary>
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;

        public static readonly DependencyProperty PushIconProperty;

        public static readonly DependencyProperty IconMarginProperty;

        /// <summary>
        /// IconWidth and IconHeight default to 0.0, not NaN, so a Width or Height bound to them is
        /// zero rather than automatic until a value is given.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty;

        public static readonly DependencyProperty IconHeightProperty;

        public static readonly DependencyProperty ContentMarginProperty;

        /// <summary>
        /// The registered name is spelled ContenHorizontalAlignment, and XAML attributes, setters
        /// and binding paths must use exactly that string.
        /// </summary>
        public static readonly DependencyProperty ContenHorizontalAlignmentProperty;

        /// <summary>
        /// Initializes static members of the <see cref="ClassMarkRadio"/> class.
        /// </summary>
        static ClassMarkRadio()
        {
            // Each Register call passes no PropertyMetadata, so the default is null for brushes
            // and images, a zeroed struct for Thickness, CornerRadius and double, and the first
            // member for enums. Registering the same name twice for this owner would throw, and
            // the static constructor runs only once per type.
            BorderTickProperty = DependencyProperty.Register("BorderTick", typeof(Thickness), typeof(ClassMarkRadio));
            BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(ClassMarkRadio));
            BorderForegroundProperty = DependencyProperty.Register("BorderForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            BorderCheckForegroundProperty = DependencyProperty.Register("BorderCheckForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            BorderHoverBackgroundProperty = DependencyProperty.Register("BorderHoverBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            BorderCheckBackgroundProperty = DependencyProperty.Register("BorderCheckBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            BorderDisableBackgroundProperty = DependencyProperty.Register("BorderDisableBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            BorderClickBackgroundProperty = DependencyProperty.Register("BorderClickBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            TextHoriAlignmentProperty = DependencyProperty.Register("TextHoriAlignment", typeof(TextAlignment), typeof(ClassMarkRadio));
            HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            DisableForegroundProperty = DependencyProperty.Register("DisableForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            ClickForegroundProperty = DependencyProperty.Register("ClickForeground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            BorderBackgroundProperty = DependencyProperty.Register("BorderBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));
            TextMarginProperty = DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(ClassMarkRadio));
            ArrowBackgroundProperty = DependencyProperty.Register("ArrowBackground", typeof(SolidColorBrush), typeof(ClassMarkRadio));

            // The icon and content properties are registered in the same way as the border and
            // text properties above, with no metadata and no callbacks.
            IconVisibilityProperty = DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(ClassMarkRadio));
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ClassMarkRadio));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(ClassMarkRadio));
            PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(ClassMarkRadio));
            IconMarginProperty = DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(ClassMarkRadio));
            IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(ClassMarkRadio));
            IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(ClassMarkRadio));
            ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(ClassMarkRadio));
            ContenHorizontalAlignmentProperty = DependencyProperty.Register("ContenHorizontalAlignment", typeof(HorizontalAlignment), typeof(ClassMarkRadio));

            // The override must run in the static constructor, before any instance exists. It
            // makes WPF look for the implicit style keyed by ClassMarkRadio instead of
            // RadioButton's, so every visible effect of the properties above depends on that
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ClassMarkRadio), new FrameworkPropertyMetadata(typeof(ClassMarkRadio)));
        }

        /// <summary>
        /// 背景边框粗细
        /// </summary>
        public Thickness BorderTick
        {
            // These wrappers are only a convenience, because XAML and bindings call GetValue and
            // SetValue on the registered property directly. Any logic added to an accessor would
            // be skipped, and a PropertyChangedCallback in the metadata is where change handling
            // has to live.
            get { return (Thickness)GetValue(ClassMarkRadio.BorderTickProperty); }
            // SetValue stores a local value, which outranks style setters and style triggers, so
            // setting BorderTick in code hides any trigger that sets the same property.
            set { SetValue(ClassMarkRadio.BorderTickProperty, value); }
        }

        /// <summary>
        /// 背景边框角度
        /// </summary>
        public CornerRadius BorderRadius
        {
            // The unboxing cast never meets null, because an unset value-type property returns its
            // zeroed default.
            get { return (CornerRadius)GetValue(ClassMarkRadio.BorderRadiusProperty); }
            set { SetValue(ClassMarkRadio.BorderRadiusProperty, value); }
        }

        /// <summary>
        /// 背景边框颜色
        /// </summary>
        public SolidColorBrush BorderForeground
        {
            // Returns null until set, because a reference-typed property registered without
            // metadata defaults to null.
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderForegroundProperty); }
            set { SetValue(ClassMarkRadio.BorderForegroundProperty, value); }
        }

        /// <summary>
        /// 背景选中后的边框
        /// </summary>
        public SolidColorBrush BorderCheckForeground
        {
            // Like the other brushes, BorderCheckForeground reacts to nothing on its own, and only
            // a trigger on IsChecked in the style can make it apply when the button is checked.
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderCheckForegroundProperty); }
            set { SetValue(ClassMarkRadio.BorderCheckForegroundProperty, value); }
        }

        /// <summary>
        /// 背景鼠标悬浮颜色
        /// </summary>
        public SolidColorBrush BorderHoverBackground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderHoverBackgroundProperty); }
            set { SetValue(ClassMarkRadio.BorderHoverBackgroundProperty, value); }
        }

        /// <summary>
        /// 选中后的背景颜色
        /// </summary>
        public SolidColorBrush BorderCheckBackground
        {
            // BorderCheckBackground and CheckForeground hold separate values, so setting one for
            // the checked look leaves the other null.
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderCheckBackgroundProperty); }
            set { SetValue(ClassMarkRadio.BorderCheckBackgroundProperty, value); }
        }

        /// <summary>
        /// 禁用背景
        /// </summary>
        public SolidColorBrush BorderDisableBackground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderDisableBackgroundProperty); }
            set { SetValue(ClassMarkRadio.BorderDisableBackgroundProperty, value); }
        }

        /// <summary>
        /// 点击背景颜色
        /// </summary>
        public SolidColorBrush BorderClickBackground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderClickBackgroundProperty); }
            set { SetValue(ClassMarkRadio.BorderClickBackgroundProperty, value); }
        }

        /// <summary>
        /// 文本水平对齐方式
        /// </summary>
        public TextAlignment TextHoriAlignment
        {
            // TextHoriAlignment takes TextAlignment, and ContenHorizontalAlignment takes
            // HorizontalAlignment; the enums differ (Justify vs Stretch), so one cannot be bound
            // to the other without a converter.
            get { return (TextAlignment)GetValue(ClassMarkRadio.TextHoriAlignmentProperty); }
            set { SetValue(ClassMarkRadio.TextHoriAlignmentProperty, value); }
        }

        /// <summary>
        /// 鼠标悬浮字体颜色
        /// </summary>
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.HoverForegroundProperty); }
            set { SetValue(ClassMarkRadio.HoverForegroundProperty, value); }
        }

        /// <summary>
        /// 选中后字体颜色
        /// </summary>
        public SolidColorBrush CheckForeground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.CheckForegroundProperty); }
            set { SetValue(ClassMarkRadio.CheckForegroundProperty, value); }
        }

        /// <summary>
        /// 禁用字体颜色
        /// </summary>
        public SolidColorBrush DisableForeground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.DisableForegroundProperty); }
            set { SetValue(ClassMarkRadio.DisableForegroundProperty, value); }
        }

        /// <summary>
        /// 点击字体颜色
        /// </summary>
        public SolidColorBrush ClickForeground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.ClickForegroundProperty); }
            set { SetValue(ClassMarkRadio.ClickForegroundProperty, value); }
        }

        /// <summary>
        /// 用于给整体添加背景颜色
        /// </summary>
        public SolidColorBrush BorderBackground
        {
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.BorderBackgroundProperty); }
            set { SetValue(ClassMarkRadio.BorderBackgroundProperty, value); }
        }

        /// <summary>
        /// 文字边距
        /// </summary>
        public Thickness TextMargin
        {
            // TextMargin and ContentMargin are independent Thickness values, both zero on every
            // side until set.
            get { return (Thickness)GetValue(ClassMarkRadio.TextMarginProperty); }
            set { SetValue(ClassMarkRadio.TextMarginProperty, value); }
        }

        /// <summary>
        /// 选中时箭头按钮的填充色
        /// </summary>
        public SolidColorBrush ArrowBackground
        {
            // ArrowBackground returns null until set, and nothing in this class reads it.
            get { return (SolidColorBrush)GetValue(ClassMarkRadio.ArrowBackgroundProperty); }
            set { SetValue(ClassMarkRadio.ArrowBackgroundProperty, value); }
        }

        /// <summary>
        /// 图标是否可见
        /// </summary>
        public Visibility IconVisibility
        {
            get { return (Visibility)GetValue(ClassMarkRadio.IconVisibilityProperty); }
            set { SetValue(ClassMarkRadio.IconVisibilityProperty, value); }
        }

        /// <summary>
        /// 按钮默认图片
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(ClassMarkRadio.IconProperty); }
            set { SetValue(ClassMarkRadio.IconProperty, value); }
        }

        /// <summary>
        /// 鼠标悬浮在按钮上图片
        /// </summary>
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(ClassMarkRadio.HoverIconProperty); }
            set { SetValue(ClassMarkRadio.HoverIconProperty, value); }
        }

        /// <summary>
        /// 按钮按下图片
        /// </summary>
        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(ClassMarkRadio.PushIconProperty); }
            set { SetValue(ClassMarkRadio.PushIconProperty, value); }
        }

        /// <summary>
        /// 图片边距
        /// </summary>
        public Thickness IconMargin
        {
            get { return (Thickness)GetValue(ClassMarkRadio.IconMarginProperty); }
            set { SetValue(ClassMarkRadio.IconMarginProperty, value); }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public double IconWidth
        {
            // No validation callback is registered, so SetValue accepts NaN, infinity or a
            // negative width here without complaint.
            get { return (double)GetValue(ClassMarkRadio.IconWidthProperty); }
            set { SetValue(ClassMarkRadio.IconWidthProperty, value); }
        }

        /// <summary>
        /// 图片高度
        /// </summary>
        public double IconHeight
        {
            get { return (double)GetValue(ClassMarkRadio.IconHeightProperty); }
            set { SetValue(ClassMarkRadio.IconHeightProperty, value); }
        }

        /// <summary>
        /// 按钮上的文本边距
        /// </summary>
        public Thickness ContentMargin
        {
            // Unset, ContentMargin reads as zero on all four sides, like every Thickness property
            // of this class.
            get { return (Thickness)GetValue(ClassMarkRadio.ContentMarginProperty); }
            set { SetValue(ClassMarkRadio.ContentMarginProperty, value); }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public HorizontalAlignment ContenHorizontalAlignment
        {
            // An unset value reads as Left, the zero member of HorizontalAlignment, not Stretch.
            get { return (HorizontalAlignment)GetValue(ClassMarkRadio.ContenHorizontalAlignmentProperty); }
            set { SetValue(ClassMarkRadio.ContenHorizontalAlignmentProperty, value); }
        }
        #endregion
    }
}
