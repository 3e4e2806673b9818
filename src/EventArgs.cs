/*
 * Event argument types that wrap a pointer to a native event. The base class stores the pointer,
 * and each typed subclass casts it back to its concrete native event type and reads the value
 * through a Module1 accessor on every property access. EventStorage bundles a handler, its control
 * and a native handler id for one event.
 */
namespace SelroLia.Dialogs
{
    using System;
    using NativeApi;
    using SelroLia.Model;
    using SelroLia.Model.Units;

    public class BaseEventArgs : EventArgs
    {
        /// <summary>
        /// Raw native event pointer; subclasses cast it back to their own native event type, so it
        /// must point to the type that was given to their constructor.
        /// </summary>
        internal unsafe BaseEvent* _uiEvent;

        internal unsafe BaseEventArgs(BaseEvent* e)
        {
            _uiEvent = e;
        }

        internal unsafe BaseEvent* UiEvent()
        {
            return _uiEvent;
        }

        /// <summary>
        /// Empty hook that subclasses can override to run code after handlers finish.
        /// </summary>
        internal virtual void AfterEventHandled()
        {
        }
    }

    public class BoolEventArgs : BaseEventArgs
    {
        internal unsafe BoolEventArgs(NativeBoolEvent* e) : base((BaseEvent*)e)
        {
        }

        public unsafe bool Value => Module1.NativeBoolEvent_GetValue((NativeBoolEvent*)_uiEvent);
    }

    public class IntEventArgs : BaseEventArgs
    {
        internal unsafe IntEventArgs(NativeIntEvent* e) : base((BaseEvent*)e)
        {
        }

        public unsafe int Value => Module1.NativeIntEvent_GetValue((NativeIntEvent*)_uiEvent);
    }

    public class DoubleEventArgs : BaseEventArgs
    {
        internal unsafe DoubleEventArgs(NativeDoubleEvent* e) : base((BaseEvent*)e)
        {
        }

        public unsafe double Value => Module1.NativeDoubleEvent_GetValue((NativeDoubleEvent*)_uiEvent);
    }

    public class CheckStateEventArgs : BaseEventArgs
    {
        internal unsafe CheckStateEventArgs(NativeCheckStateEvent* e) : base((BaseEvent*)e)
        {
        }

        /// <summary>
        /// The native check state is converted with Module1.ConvertCheckState rather than with a
        /// plain cast.
        /// </summary>
        public unsafe CheckState CheckState => Module1.ConvertCheckState(Module1.NativeCheckStateEvent_GetValue((NativeCheckStateEvent*)_uiEvent));
    }


    internal class EventStorage<TEventArgs> where TEventArgs : BaseEventArgs
    {
        /// <summary>
        /// handler and control start null, and nativeHandlerId starts at its default of zero.
        /// </summary>
        internal EventStorage()
        {
            this.handler = null;
            this.control = null;
        }

        public EventHandler<TEventArgs> handler;
        public BaseControl control;
        public nint nativeHandlerId;
    }


    public class LockedChangedEventArgs : CheckStateEventArgs
    {
        internal unsafe LockedChangedEventArgs(NativeCheckStateEvent* e) : base(e)
        {
        }
    }

    public class ActiveChangedEventArgs : BoolEventArgs
    {
        internal unsafe ActiveChangedEventArgs(NativeBoolEvent* e) : base(e)
        {
        }
    }

    public class FocusChangedEventArgs : BoolEventArgs
    {
        internal unsafe FocusChangedEventArgs(NativeBoolEvent* e) : base(e)
        {
        }
    }

    public class ContextMenuClickedEventArgs : BaseEventArgs
    {
        internal unsafe ContextMenuClickedEventArgs(ControlContextMenuClickedEvent* e) : base((BaseEvent*)e)
        {
        }
        /// <summary>
        /// Hides the base UiEvent so it returns the pointer already cast to the context-menu event
        /// type that MenuItem needs.
        /// </summary>
        internal unsafe ControlContextMenuClickedEvent* UiEvent()
        {
            return (ControlContextMenuClickedEvent*)_uiEvent;
        }

        /// <summary>The menu item the user clicked.</summary>
        public unsafe MenuItemBase MenuItem => Menu.ItemFromNative(Module1.ControlContextMenuClickedEvent_GetItem(UiEvent()));
    }
}
