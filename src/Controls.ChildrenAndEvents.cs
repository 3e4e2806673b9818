/*
 * Binds a managed control wrapper to its native toolkit object and covers creation, wrapper
 * lookup, the id, the child list and event routing. CreateUiControl makes the native object, sets
 * the id and subscribes to child notifications. FromNative instead returns the wrapper already
 * attached to a native control or, when asked, builds one without running a constructor. Each
 * public event keeps one EventStorage, and its GCHandle cell goes to the native side with the
 * first handler. Native events come back through DispatchEvent, which turns the cell back into the
 * storage and calls the managed delegate. EventSuppressor pauses a control's events until
 * ResumeEvents.
 */
namespace SelroLia.Dialogs
{
    using System;
    using System.Runtime.InteropServices;
    using NativeApi;

    public unsafe partial class BaseControl
    {
        /// <summary>
        /// Null until SubscribeBase runs and null again after UnsubscribeBase, so repeating either
        /// call has no effect.
        /// </summary>
        private Subscriber_BaseControl* _subscriber;

        /// <summary>
        /// Creates the native control of the given toolkit type, attaches it to this wrapper, sets
        /// the id and subscribes to the child notifications.
        /// </summary>
        internal void CreateUiControl(string nativeType, string id)
        {
            // The native object is attached first; setting the id and subscribing then act on it.
            InitUiObject(Module1.ApiObject_Create(nativeType));
            InitialSetId(id);
            SubscribeBase();
        }

        /// <summary>
        /// The wrapper of a native control. With create set, a control that has none gets a wrapper
        /// of the managed type named like its native type.
        /// </summary>
        internal static BaseControl FromNative(NativeApi.BaseControl* uiControl, [MarshalAs(UnmanagedType.U1)] bool create)
        {
            // A null native pointer gives a null wrapper, whatever create says.
            if (uiControl == null)
            {
                return null;
            }
            // A wrapper already attached to this native object is returned as is, and the steps
            // below are skipped.
            BaseControl control = (BaseControl)UiObject.FromNative((ApiObject*)uiControl);
            if (control == null && create)
            {
                // The managed type is looked up by the native kind name inside SelroLia.Dialogs in
                // this assembly, and an unknown kind falls back to BaseControl; for example, kind
                // GroupControl gives SelroLia.Dialogs.GroupControl.
                Type type = typeof(BaseControl).Assembly.GetType("SelroLia.Dialogs." + Module1.ApiObject_GetKind((ApiObject*)uiControl)) ?? typeof(BaseControl);
                // No constructor runs: the control constructors call CreateUiControl, which would
                // make a second native object, and field initializers are skipped too, so every
                // field starts at its default.
                control = (BaseControl)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
                // The new wrapper takes its own reference on a native object it did not create
                // before attaching to it.
                Module1.AddRef((ApiObject*)uiControl);
                control.InitUiObject((ApiObject*)uiControl);
                // A wrapper built here subscribes to child notifications, just as one made through
                // CreateUiControl does.
                control.SubscribeBase();
            }
            return control;
        }

        public string Id
        {
            get { return KeepAliveAndReturnString(UiBase.BaseControl_GetId(UiControl())); }
            set { UiBase.BaseControl_SetId(UiControl(), value); KeepAlive(); }
        }

        public void SetCustomLocalizationId(string completeLocalizationId, [MarshalAs(UnmanagedType.U1)] bool inherit)
        {
            UiBase.BaseControl_SetCustomLocalizationId(UiControl(), completeLocalizationId, inherit);
            KeepAlive();
        }

        internal int GetChildrenCount()
        {
            return KeepAliveAndReturnInt(UiBase.BaseControl_GetChildrenCount(UiControl()));
        }

        internal BaseControl GetChild(int pos)
        {
            // create is true, so a native child with no wrapper gets one of its own kind instead
            // of null.
            return KeepAliveAndReturnBaseControl(FromNative(UiBase.BaseControl_GetChild(UiControl(), pos), true));
        }

        internal int IndexOfChild(BaseControl control)
        {
            // Children are matched by native pointer, not by wrapper object, and -1 means the
            // control is not a child; the count is read once, before the scan.
            NativeApi.BaseControl* child = control.UiControl();
            int count = GetChildrenCount();
            for (int i = 0; i < count; i++)
            {
                if (UiBase.BaseControl_GetChild(UiControl(), i) == child)
                {
                    return KeepAliveAndReturnInt(i);
                }
            }
            return KeepAliveAndReturnInt(-1);
        }

        internal void InsertChild(int pos, BaseControl control)
        {
            UiBase.BaseControl_InsertChild(UiControl(), pos, control.UiControl());
            // GC.KeepAlive keeps the child wrapper reachable until the native insert has taken its
            // pointer.
            GC.KeepAlive(control);
            KeepAlive();
        }

        internal void RemoveChild(int pos)
        {
            UiBase.BaseControl_RemoveChild(UiControl(), pos);
            KeepAlive();
        }

        internal void ReplaceChild(int pos, BaseControl control)
        {
            // The removal comes before the insert at the same position, so the list is briefly one
            // shorter: children [a, b, c] with ReplaceChild(1, x) become [a, c] and then [a, x,
            // c].
            RemoveChild(pos);
            InsertChild(pos, control);
        }

        /// <summary>
        /// These hooks for derived controls are empty here.
        /// </summary>
        internal virtual void OnAfterChildAdded(int pos) { }
        internal virtual void OnBeforeChildRemoved(int pos) { }

        internal void SubscribeBase()
        {
            // Both CreateUiControl and FromNative call this, and the guard makes any later call do
            // nothing.
            if (_subscriber == null)
            {
                _subscriber = (Subscriber_BaseControl*)Module1.NewSubscriber("Subscriber_BaseControl");
                SubscribeBaseControl(_subscriber);
            }
        }

        internal void UnsubscribeBase()
        {
            if (_subscriber != null)
            {
                // The subscriber is unsubscribed before it is deleted, and then the field is
                // cleared so a second call does nothing.
                UnsubscribeBaseControl(_subscriber);
                Module1.DeleteSubscriber(_subscriber);
                _subscriber = null;
            }
        }

        /// <summary>
        /// Adds a handler to an event. The first handler registers the storage natively: the native
        /// side keeps a GCHandle cell of it and calls DispatchEvent with the native event; release
        /// is the storage's Module1.Release*Storage, run when the registration goes.
        /// </summary>
        internal void AddEventHandler<T>(ref EventStorage<T> storage, EventHandler<T> value, string name, Func<IntPtr, T> create, Action<IntPtr> release) where T : BaseEventArgs
        {
            // A null handler is ignored and registers nothing.
            if (value == null)
            {
                return;
            }
            // The storage is created through the ref field on first use, so an event that nobody
            // handles has no storage.
            if (storage == null)
            {
                storage = new EventStorage<T>();
            }
            // After the native registration exists, further handlers only join the managed
            // delegate, and the native side keeps its single cell.
            if (storage.handler != null)
            {
                storage.handler += value;
                return;
            }
            storage.handler = value;
            storage.control = this;
            // Native code holds only this pointer, and the GCHandle keeps the storage reachable
            // through it; nothing in this method frees the handle.
            IntPtr cell = GCHandle.ToIntPtr(GCHandle.Alloc(storage));
            // The lambda captures create, so each event builds its own args type from the native
            // event pointer.
            storage.nativeHandlerId = UiBase.BaseControl_AddEventHandler(UiControl(), name, cell, (c, e) => DispatchEvent(c, e, create), release);
            KeepAlive();
        }

        /// <summary>
        /// Removes a handler; once none is left the native registration goes, which releases the
        /// storage's cell.
        /// </summary>
        internal void RemoveEventHandler<T>(ref EventStorage<T> storage, EventHandler<T> value) where T : BaseEventArgs
        {
            // Removing from an event that has no handlers does nothing.
            if (storage == null || storage.handler == null)
            {
                return;
            }
            storage.handler -= value;
            // The native registration goes only when the last handler has gone and a native object
            // still exists; handler is then null, so a later add registers again with a new cell.
            if (storage.handler == null && HasUiObject())
            {
                UiBase.BaseControl_RemoveEventHandler(UiControl(), storage.nativeHandlerId);
            }
            KeepAlive();
        }

        private static void DispatchEvent<T>(IntPtr cell, IntPtr nativeEvent, Func<IntPtr, T> create) where T : BaseEventArgs
        {
            // The cell is turned back into the storage it was allocated from, and the cast holds
            // because the same generic call built both the cell and this dispatcher.
            var storage = (EventStorage<T>)GCHandle.FromIntPtr(cell).Target;
            // When every handler has been removed, the event is dropped before any args are built.
            if (storage == null || storage.handler == null)
            {
                return;
            }
            T args = create(nativeEvent);
            // The sender is storage.control, the wrapper that made the registration, and
            // AfterEventHandled runs only after the whole delegate chain has returned.
            storage.handler(storage.control, args);
            args.AfterEventHandled();
        }

        /// <summary>
        /// Each event below follows one pattern: its own storage field, the native event name, the
        /// args type built from the native event pointer, and the matching release function.
        /// </summary>
        public event EventHandler<BaseEventArgs> Activated
        {
            add { AddEventHandler(ref _esActivated, value, "Activated", e => new BaseEventArgs((BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esActivated, value); }
        }

        public event EventHandler<BaseEventArgs> Deactivated
        {
            add { AddEventHandler(ref _esDeactivated, value, "Deactivated", e => new BaseEventArgs((BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esDeactivated, value); }
        }

        /// <summary>
        /// ActiveChanged and FocusChanged wrap a native bool event; LockedChanged wraps a
        /// check-state event.
        /// </summary>
        public event EventHandler<ActiveChangedEventArgs> ActiveChanged
        {
            add { AddEventHandler(ref _esActiveChanged, value, "ActiveChanged", e => new ActiveChangedEventArgs((NativeBoolEvent*)e), c => Module1.ReleaseActiveChangedStorage((ActiveChangedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esActiveChanged, value); }
        }

        public event EventHandler<BaseEventArgs> GotFocus
        {
            add { AddEventHandler(ref _esGotFocus, value, "GotFocus", e => new BaseEventArgs((BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esGotFocus, value); }
        }

        public event EventHandler<BaseEventArgs> LostFocus
        {
            add { AddEventHandler(ref _esLostFocus, value, "LostFocus", e => new BaseEventArgs((BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esLostFocus, value); }
        }

        public event EventHandler<FocusChangedEventArgs> FocusChanged
        {
            add { AddEventHandler(ref _esFocusChanged, value, "FocusChanged", e => new FocusChangedEventArgs((NativeBoolEvent*)e), c => Module1.ReleaseFocusChangedStorage((FocusChangedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esFocusChanged, value); }
        }

        public event EventHandler<BaseEventArgs> Locked
        {
            add { AddEventHandler(ref _esLocked, value, "Locked", e => new BaseEventArgs((BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esLocked, value); }
        }

        public event EventHandler<BaseEventArgs> Unlocked
        {
            add { AddEventHandler(ref _esUnlocked, value, "Unlocked", e => new BaseEventArgs((BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esUnlocked, value); }
        }

        public event EventHandler<LockedChangedEventArgs> LockedChanged
        {
            add { AddEventHandler(ref _esLockedChanged, value, "LockedChanged", e => new LockedChangedEventArgs((NativeCheckStateEvent*)e), c => Module1.ReleaseLockedChangedStorage((LockedChangedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esLockedChanged, value); }
        }

        public event EventHandler<ContextMenuClickedEventArgs> ContextMenuClicked
        {
            add { AddEventHandler(ref _esContextMenuClicked, value, "ContextMenuClicked", e => new ContextMenuClickedEventArgs((ControlContextMenuClickedEvent*)e), c => Module1.ReleaseContextMenuClickedStorage((ContextMenuClickedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esContextMenuClicked, value); }
        }
    }

    public sealed partial class EventSuppressor
    {
        internal unsafe EventSuppressor(BaseControl control)
        {
            _control = control;
            // Events are suppressed as soon as the suppressor exists, and it holds the control
            // until ResumeEvents.
            UiBase.BaseControl_SuppressEvents(control.UiControl());
            GC.KeepAlive(control);
        }

        /// <summary>Lets the control's events through again; a second call does nothing.</summary>
        public unsafe void ResumeEvents()
        {
            if (_control != null)
            {
                // If the native object is gone, only the reference is dropped and the native
                // resume is skipped.
                if (_control.HasUiObject())
                {
                    UiBase.BaseControl_ResumeEvents(_control.UiControl());
                }
                _control = null;
            }
        }
    }
}
