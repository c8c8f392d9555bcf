/*
 * Routed event data that carries an integer index along with the event and its source.
 */
using System.Windows;

namespace BelvaTra.UILibrary.UI {
    public class ThreeImageCarouselArgs : RoutedEventArgs {
        public ThreeImageCarouselArgs(RoutedEvent routedEvent, object source) : base( routedEvent, source ) { }

        public int index { get; set; }
    }
}
