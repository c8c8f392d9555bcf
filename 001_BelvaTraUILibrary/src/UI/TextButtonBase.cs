using System.Windows.Controls;

namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// Base of the text buttons. Abstract, and it sets no default style key; each concrete
    /// subclass overrides DefaultStyleKey to find its own theme style.
    /// </summary>
    public abstract class TextButtonBase : Button
    {
    }
}
