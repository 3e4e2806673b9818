/*
 * Wraps a native user-replace-object event so handlers receive it as event arguments; the
 * constructor hands the pointer to the base class, and UiEvent reads it back with its specific
 * native type.
 */
using SelroLia.Model;
using NativeApi;

using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Event arguments for events originated by
    /// ObjectSelectControl.UserReplaceObject.
    /// </summary>
    public class ObjectSelectControlReplaceObjectEventArgs : BaseEventArgs
    {
        unsafe internal ObjectSelectControlReplaceObjectEventArgs(ObjectSelectControlUserReplaceObjectEvent *e)
            : base((BaseEvent *)e)
        {
        }

        /// <summary>
        /// Hides the base UiEvent so callers inside the assembly get the typed event pointer.
        /// </summary>
        unsafe internal new ObjectSelectControlUserReplaceObjectEvent *UiEvent()
        {
            return (ObjectSelectControlUserReplaceObjectEvent *)_uiEvent;
        }
    }
}
