using SelroLia;
using SelroLia.Model;
using NativeApi;

using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Event arguments of the event that occurs when user clicked on
    /// an item in context menu or a tool button.
    /// </summary>
    public class ObjectSelectControlCreateMenuClickedEventArgs : ContextMenuClickedEventArgs
    {
        /// <summary>
        /// Reuses the context menu click data unchanged, giving only a separate type for this
        /// control's create menu and buttons.
        /// </summary>
        unsafe internal ObjectSelectControlCreateMenuClickedEventArgs(ControlContextMenuClickedEvent* e)
            : base(e) { }
    }
}
