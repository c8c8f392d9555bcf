/*
 * Makes a Window draggable: a left-button press that reaches it runs the base handler, then
 * DragMove while the button is still pressed, and any exception is swallowed.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace BelvaTra.UILibrary.Wnd
{
    public class MovableWindow : Window
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            { }
        }
    }
}
