/*
 * Mirrors LIconTextButton: it adds a checked state, checked-state visuals and a corner radius to
 * IconTextButtonBase as dependency properties with no behaviour. The properties use the same names
 * but are registered under this owner type. As a result, RIconTextButton.IsCheckedProperty and
 * LIconTextButton.IsCheckedProperty are distinct identifiers, and each trigger or binding must
 * name the one for the instance's type.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UILibrary.UI
{
    public class RIconTextButton : IconTextButtonBase
    {
        /// <summary>
        /// Registered without metadata, so IsChecked starts as false and a binding to it is one-way
        /// unless the binding requests TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(Boolean), typeof(RIconTextButton));
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(ImageSource), typeof(RIconTextButton));
        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(Brush), typeof(RIconTextButton));
        public static readonly DependencyProperty CheckBackgroundProperty = DependencyProperty.Register("CheckBackground", typeof(Brush), typeof(RIconTextButton));
        /// <summary>
        /// Any object can be stored here without a type check, and it is null until set.
        /// </summary>
        public static readonly DependencyProperty objTempProperty = DependencyProperty.Register("objTemp", typeof(object), typeof(RIconTextButton));
        /// <summary>
        /// With no metadata, every corner of BorderRadius starts at zero.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(RIconTextButton));


        /// <summary>
        /// Overrides the default style key so the theme style keyed to RIconTextButton is applied.
        /// Without this, that style would not be found.
        /// </summary>
        static RIconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RIconTextButton), new System.Windows.FrameworkPropertyMetadata(typeof(RIconTextButton)));
        }

        /// <summary>
        /// 图标选中/未选中
        /// </summary>
        public bool IsChecked
        {
            get { return (Boolean)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }


        /// <summary>
        /// 选中图标
        /// </summary>
        public ImageSource CheckIcon
        {
            get { return (ImageSource)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        /// <summary>
        /// 选中文字颜色
        /// </summary>
        public Brush CheckForeground
        {
            get { return (Brush)GetValue(CheckForegroundProperty); }
            set { SetValue(CheckForegroundProperty, value); }
        }


        /// <summary>
        /// 选中背景色
        /// </summary>
        public Brush CheckBackground
        {
            get { return (Brush)GetValue(CheckBackgroundProperty); }
            set { SetValue(CheckBackgroundProperty, value); }
        }

        /// <summary>
        /// 临时对象
        /// </summary>
        public object objTemp
        {
            get { return GetValue(objTempProperty); }
            set { SetValue(objTempProperty, value); }
        }

        /// <summary>
        /// 圆角大小
        /// </summary>
        public CornerRadius BorderRadius
        {
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

    }
}
