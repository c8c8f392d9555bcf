/*
 * Defines an abstract WPF Button that holds one ImageSource per visual state: normal, hover,
 * pressed and disabled. The class has no logic of its own. Each CLR property only reads or writes
 * the matching dependency property through GetValue and SetValue, so styles, bindings and triggers
 * can target the same values. The properties are registered without metadata, so each one defaults
 * to null and has no change callback. This class itself applies no fallback between the images.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelvaTra.UILibrary.UI
{
    public abstract class IconButtonBase : Button
    {

        /// <summary>
        /// 正常状态下显示图片
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(IconButtonBase));

        /// <summary>
        /// 悬浮状态下显示图片.为空时正常状态显示图片
        /// </summary>
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(IconButtonBase));

        /// <summary>
        /// 按下状态下显示图片.为空时正常状态显示图片
        /// </summary>
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(IconButtonBase));

        /// <summary>
        /// 不可用状态显示图片
        /// </summary>
        public static readonly DependencyProperty DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(ImageSource), typeof(IconButtonBase));


        /// <summary>
        /// 正常状态下显示图片
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            // Assigning from code sets a local value, which takes precedence over a value supplied
            // by a style setter.
            set { SetValue(IconProperty, value); }
        }


        /// <summary>
        /// 悬浮状态下显示图片.为空时正常状态显示图片
        /// </summary>
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// 按下状态下显示图片.为空时正常状态显示图片
        /// </summary>
        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

        /// <summary>
        /// 不可用状态显示图片
        /// </summary>
        public ImageSource DisableIcon
        {
            get { return (ImageSource)GetValue(DisableIconProperty); }
            set { SetValue(DisableIconProperty, value); }
        }

    }
}
