// Shows an SWWindow holding one of each control of the UI library. WPF runs on Windows only.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelvaTra.UILibrary;
using BelvaTra.UILibrary.UI;
using BelvaTra.UILibrary.Wnd;

namespace UILibraryExample
{
    /// <summary>
    /// Builds every sample control in code on one StackPanel and runs that panel as the
    /// application's only window.
    /// </summary>
    public static class Program
    {
        // A filled circle of the given colour, as the sample icon of each state.
        private static ImageSource Icon(Color color)
        {
            // An ellipse of radius 8 centred at (8,8) fills a 16 by 16 box; the null pen leaves it
            // without an outline, so the image is exactly 16 units wide.
            var drawing = new GeometryDrawing(new SolidColorBrush(color), null, new EllipseGeometry(new Point(8, 8), 8, 8));
            return new DrawingImage(drawing);
        }

        /// <summary>
        /// Returns the same control after giving it a 6-unit margin and left alignment, so each
        /// sample keeps its own width instead of stretching across the StackPanel.
        /// </summary>
        private static T Sample<T>(T control) where T : FrameworkElement
        {
            control.Margin = new Thickness(6);
            control.HorizontalAlignment = HorizontalAlignment.Left;
            return control;
        }

        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment; without this attribute, creating
        /// the Application or any control throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Its argument becomes the folder name that TempPathHelper joins to the system temp
            // path.
            UILibraryImpl.InitializeUILibrary("UILibraryExample");
            var app = new Application();

            // One circle per button state, so each state change shows as a colour change.
            ImageSource icon = Icon(Colors.SteelBlue), hover = Icon(Colors.DodgerBlue), push = Icon(Colors.Navy), disabled = Icon(Colors.Gray), check = Icon(Colors.OrangeRed);
            // The Brushes members are frozen, so the same instance can be shared by many controls.
            SolidColorBrush text = Brushes.Black, light = Brushes.WhiteSmoke, accent = Brushes.SteelBlue, hoverBack = Brushes.LightSteelBlue;

            var panel = new StackPanel { Margin = new Thickness(10) };
            // IconButton takes one image per state: normal, hover, pushed and disabled.
            panel.Children.Add(Sample(new IconButton { Icon = icon, HoverIcon = hover, PushIcon = push, DisableIcon = disabled }));
            // Sets iIconWidth and iIconHeight to 28, while each icon drawing is 16 by 16.
            panel.Children.Add(Sample(new FlexibleIconButton { Icon = icon, HoverIcon = hover, PushIcon = push, DisableIcon = disabled, iIconWidth = 28, iIconHeight = 28 }));
            panel.Children.Add(Sample(new IconTextButton { Icon = icon, HoverIcon = hover, PushIcon = push, Content = " IconTextButton" }));
            panel.Children.Add(Sample(new BIconTextButton { Icon = icon, HoverIcon = hover, PushIcon = push, Content = "BIconTextButton" }));
            // Starts with IsChecked true, unlike the RIconTextButton below, which sets the same
            // values otherwise.
            panel.Children.Add(Sample(new LIconTextButton { Icon = icon, CheckIcon = check, CheckForeground = Brushes.White, CheckBackground = accent, BorderRadius = new CornerRadius(4), Padding = new Thickness(6, 2, 6, 2), Content = " LIconTextButton", IsChecked = true }));
            panel.Children.Add(Sample(new RIconTextButton { Icon = icon, CheckIcon = check, CheckForeground = Brushes.White, CheckBackground = accent, BorderRadius = new CornerRadius(4), Padding = new Thickness(6, 2, 6, 2), Content = "RIconTextButton " }));
            // Normal state uses the Button's own Foreground, Background and BorderBrush; the Hover
            // and Push values add to them.
            panel.Children.Add(Sample(new TextButton { Content = "TextButton", Foreground = text, Background = light, BorderBrush = accent, BorderThickness = new Thickness(1), Padding = new Thickness(12, 4, 12, 4), HoverBackground = hoverBack, PushBackground = accent, PushForeground = Brushes.White }));
            // Width 180 is set for a longer text, with TextTrimming.CharacterEllipsis given
            // through ShouldTextTrim.
            panel.Children.Add(Sample(new BorderTextButton { Content = "BorderTextButton with a long text that trims", Width = 180, Foreground = text, BorderBrush = accent, BorderTick = new Thickness(1), BorderBackground = light, BorderHoverBackground = hoverBack, BorderCheckBackground = accent, CheckForeground = Brushes.White, ContentMargin = new Thickness(8, 4, 8, 4), ShouldTextTrim = TextTrimming.CharacterEllipsis }));
            // Sets a border and a text brush for each state (hover, click, check, disable), plus
            // icon images, sizes and margins, at a fixed 180 by 32.
            panel.Children.Add(Sample(new ClassMarkRadio
            {
                Content = "ClassMarkRadio", Width = 180, Height = 32, Foreground = text, BorderTick = new Thickness(1), BorderRadius = new CornerRadius(4), BorderForeground = hoverBack, BorderCheckForeground = accent,
                BorderBackground = light, BorderHoverBackground = hoverBack, BorderClickBackground = accent, BorderCheckBackground = accent, BorderDisableBackground = Brushes.Gainsboro,
                HoverForeground = text, ClickForeground = Brushes.White, CheckForeground = Brushes.White, DisableForeground = Brushes.Gray, ArrowBackground = Brushes.White,
                Icon = icon, HoverIcon = hover, PushIcon = push, IconWidth = 16, IconHeight = 16, IconMargin = new Thickness(0, 0, 6, 0), ContentMargin = new Thickness(8, 0, 8, 0), TextMargin = new Thickness(0)
            }));
            // This control's text goes in TextContent rather than Content; the box is sized 14 by
            // 14 with a border brush per state.
            panel.Children.Add(Sample(new CustomCheckButton { TextContent = "CustomCheckButton", Padding = new Thickness(6, 0, 0, 0), BoxWidth = 14, BoxHeight = 14, BoxBorderThickness = new Thickness(1), BoxBorderRadius = new CornerRadius(2), BoxBorderBrush = Brushes.Gray, BoxBorderHoverBrush = accent, BoxBorderPressBrush = Brushes.Navy, BoxBorderCheckBrush = accent, BoxCheckBrush = accent }));
            // The inner RadioWidth and RadioHeight of 6 are smaller than the 14 given to
            // RadioBorderWidth and RadioBorderHeight.
            panel.Children.Add(Sample(new CustomRadioButton { TextContent = "CustomRadioButton", Padding = new Thickness(6, 0, 0, 0), RadioBorderWidth = 14, RadioBorderHeight = 14, RadioWidth = 6, RadioHeight = 6, RadioBorderThickness = new Thickness(1), RadioBorderBrush = Brushes.Gray, RadioBorderHoverBrush = accent, RadioBorderPressBrush = Brushes.Navy, RadioBorderSelectBrush = accent, RadioBrush = accent }));

            // The panel is the window's whole Content; WindowControlsGridBackground gets the same
            // light brush as the button backgrounds.
            var window = new SWWindow { Title = "BelvaTra UI library", Width = 420, Height = 620, Background = Brushes.White, WindowControlsGridBackground = light, Content = panel };
            // Run shows the window and blocks in the dispatcher loop until the application shuts
            // down, after which Main returns.
            app.Run(window);
        }
    }
}
