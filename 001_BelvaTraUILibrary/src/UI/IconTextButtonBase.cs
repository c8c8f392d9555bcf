namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// Base of the icon-and-text buttons. Abstract, and like IconButtonBase it sets no default
    /// style key; each concrete subclass overrides DefaultStyleKey to find its own theme style.
    /// </summary>
    public abstract class IconTextButtonBase : IconButtonBase
    {
    }
}
