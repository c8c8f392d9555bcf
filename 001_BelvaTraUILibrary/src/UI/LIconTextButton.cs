/*
 * Adds a checked state, checked-state visuals and a corner radius to IconTextButtonBase, all held
 * as plain dependency properties. Nothing here changes IsChecked on click. It changes only when
 * code, a binding or a style sets it. The static constructor points the default style key at this
 * type.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UILibrary.UI
{
    public class LIconTextButton : IconTextButtonBase
    {

        /// <summary>
        /// Registered with no metadata, so IsChecked defaults to false and does not bind two-way by
        /// default.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(Boolean), typeof(LIconTextButton));
        public static readonly DependencyProperty CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(ImageSource), typeof(LIconTextButton));
        public static readonly DependencyProperty CheckForegroundProperty = DependencyProperty.Register("CheckForeground", typeof(Brush), typeof(LIconTextButton));
        public static readonly DependencyProperty CheckBackgroundProperty = DependencyProperty.Register("CheckBackground", typeof(Brush), typeof(LIconTextButton));
        /// <summary>
        /// Holds an untyped object of any kind, with no type check, and defaults to null.
        /// </summary>
        public static readonly DependencyProperty objTempProperty = DependencyProperty.Register("objTemp", typeof(object), typeof(LIconTextButton));
        /// <summary>
        /// Defaults to the default CornerRadius, which has all four corners at zero.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(LIconTextButton));


        /// <summary>
        /// Runs once before the first instance is created. Without it, the implicit theme style
        /// keyed to LIconTextButton would not be picked up.
        /// </summary>
        static LIconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LIconTextButton), new System.Windows.FrameworkPropertyMetadata(typeof(LIconTextButton)));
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
