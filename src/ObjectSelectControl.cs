using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A control where the user picks document objects: what the user types goes to the filter,
    /// and a match the user picks joins the control's objects.
    /// </summary>
    public class ObjectSelectControl : BaseControl, IToolButtonHost
    {
        private unsafe Subscriber_ObjectSelectControl* _objectsSubscriber;
        private unsafe Subscriber_ObjectSelectControlButton* _buttonsSubscriber;
        /// <summary>
        /// Wrappers of the native objects by position; a null slot is read from the native control
        /// when asked for. Built on first use and kept in step by OnObjectsInserted/Removed/Changed.
        /// </summary>
        private List<ObjectSelectControlPlainObject> _objects;
        private ObjectSelectControlButtonCollection _buttons;

        private EventStorage<ObjectSelectControlStateUpdateEventArgs> _esStateUpdate;
        private EventStorage<ObjectSelectControlReplaceObjectEventArgs> _esUserReplaceObject;
        private EventStorage<ObjectSelectControlHighlightEventArgs> _esHighlight;
        private EventStorage<ObjectSelectControlCreateMenuClickedEventArgs> _esCreateMenuClicked;

        /// <summary>
        /// Creates the native control and subscribes to its object and button notifications.
        /// </summary>
        public unsafe ObjectSelectControl(string id)
        {
            CreateUiControl("ObjectSelectControl", id);
            _objectsSubscriber = (Subscriber_ObjectSelectControl*)Module1.NewSubscriber("Subscriber_ObjectSelectControl");
            SubscribeObjectSelectControl(_objectsSubscriber);
            _buttonsSubscriber = (Subscriber_ObjectSelectControlButton*)Module1.NewSubscriber("Subscriber_ObjectSelectControlButton");
            UiBase.BaseControl_Subscribe(base.UiControl(), (NativeApi.INotifications*)_buttonsSubscriber);
            KeepAlive();
        }

        internal new unsafe NativeApi.ObjectSelectControl* UiControl()
        {
            return (NativeApi.ObjectSelectControl*)GetUiObject();
        }

        public unsafe ObjectSelectControlMode Mode
        {
            get { return KeepAliveAndReturnObjectSelectControlMode((ObjectSelectControlMode)Module1.ObjectSelectControl_GetMode(UiControl())); }
            set { Module1.ObjectSelectControl_SetMode(UiControl(), (int)value); KeepAlive(); }
        }

        /// <summary>
        /// The filter asked for the objects that match what the user types; null when none.
        /// </summary>
        public unsafe ObjectSelectControlFilter Filter
        {
            get { return KeepAliveAndReturnObjectSelectControlFilter((ObjectSelectControlFilter)UiObject.FromNative((NativeApi.ApiObject*)Module1.ObjectSelectControl_GetFilter(UiControl()))); }
            set
            {
                Module1.ObjectSelectControl_SetFilter(UiControl(), value == null ? null : value.GetUiObject());
                GC.KeepAlive(value);
                KeepAlive();
            }
        }

        public unsafe int GetObjectsCount()
        {
            return KeepAliveAndReturnInt(Module1.ObjectSelectControl_GetObjectCount(UiControl()));
        }

        /// <summary>
        /// The object at a row; the same wrapper is returned until the native object there changes.
        /// </summary>
        public unsafe ObjectSelectControlPlainObject GetObjectAt(int pos)
        {
            if (_objects == null)
            {
                _objects = new List<ObjectSelectControlPlainObject>(new ObjectSelectControlPlainObject[GetObjectsCount()]);
            }
            ObjectSelectControlPlainObject plain = _objects[pos];
            if (plain == null)
            {
                plain = new ObjectSelectControlPlainObject(Module1.ObjectSelectControl_GetObjectAt(UiControl(), pos));
                _objects[pos] = plain;
            }
            return KeepAliveAndReturnObjectSelectControlPlainObject(plain);
        }

        internal void OnObjectsInserted(int pos, int count)
        {
            if (_objects != null)
            {
                _objects.InsertRange(pos, new ObjectSelectControlPlainObject[count]);
            }
        }

        internal void OnObjectsRemoved(int pos, int count)
        {
            if (_objects != null)
            {
                _objects.RemoveRange(pos, count);
            }
        }

        internal void OnObjectsChanged(int pos, int count)
        {
            if (_objects != null)
            {
                for (int i = pos; i < pos + count; i++)
                {
                    _objects[i] = null;
                }
            }
        }

        /// <summary>
        /// The tool buttons of the control. A button added here gets this control as its parent and
        /// gives the native button its state, IsForSingleObjectMode included.
        /// </summary>
        public Collection<ObjectSelectControlButton> Buttons
        {
            get
            {
                if (_buttons == null)
                {
                    _buttons = new ObjectSelectControlButtonCollection(this);
                }
                return _buttons;
            }
        }

        /// <summary>
        /// Called when the host reports a change to a button property (codes as for the list
        /// control's buttons): the button's field takes the native value.
        /// </summary>
        internal unsafe void UpdateButtonFromNative(int pos, uint prop)
        {
            ObjectSelectControlButton button = _buttons[pos];
            switch (prop)
            {
                case 108u:
                    button._id = Module1.ReadNativeString(Module1.ObjectSelectControl_GetButtonId(UiControl(), pos), true);
                    break;
                case 105u:
                    button._tooltip = Module1.ReadNativeString(Module1.ObjectSelectControl_GetButtonToolTip(UiControl(), pos), true);
                    break;
                case 111u:
                    button._visible = Module1.ObjectSelectControl_GetButtonVisible(UiControl(), pos);
                    break;
                case 112u:
                    button._enabled = Module1.ObjectSelectControl_GetButtonEnabled(UiControl(), pos);
                    break;
                case 202u:
                    button._appearPressed = Module1.ObjectSelectControl_GetButtonAppearPressed(UiControl(), pos);
                    break;
            }
            KeepAlive();
        }

        internal unsafe void InsertButton(int pos, ObjectSelectControlButton button)
        {
            Module1.ObjectSelectControl_InsertButton(UiControl(), pos, button._id, button._tooltip, button._icon, button._visible, button._enabled, button._appearPressed, button._isForSingleObjectMode);
            KeepAlive();
        }

        internal unsafe void RemoveButton(int pos)
        {
            Module1.ObjectSelectControl_RemoveButton(UiControl(), pos);
            KeepAlive();
        }

        /// <summary>
        /// Registers the button's click once on its native button; the registration goes with the
        /// native button, which frees the handle of the button.
        /// </summary>
        internal unsafe void SubscribeButtonClick(ObjectSelectControlButton button)
        {
            if (button.SubscribedClickEventId == IntPtr.Zero)
            {
                IntPtr cell = GCHandle.ToIntPtr(GCHandle.Alloc(button));
                button.SubscribedClickEventId = UiBase.BaseControl_AddEventHandler(Module1.ObjectSelectControl_GetButton(UiControl(), _buttons.IndexOf(button)), "Clicked", cell,
                    (c, e) => ((ToolButton)GCHandle.FromIntPtr(c).Target).OnClick(), c => GCHandle.FromIntPtr(Marshal.ReadIntPtr(c)).Free());
                KeepAlive();
            }
        }

        int IToolButtonHost.GetToolButtonIndex(ToolButton toolButton)
        {
            ObjectSelectControlButton button = toolButton as ObjectSelectControlButton;
            return _buttons == null || button == null ? -1 : _buttons.IndexOf(button);
        }

        unsafe void IToolButtonHost.ReloadToolButtonTranslation(int pos)
        {
            Module1.ObjectSelectControl_ReloadButtonTranslation(UiControl(), pos);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonId(int pos, string id)
        {
            Module1.ObjectSelectControl_SetButtonId(UiControl(), pos, id);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonToolTip(int pos, string toolTip)
        {
            Module1.ObjectSelectControl_SetButtonToolTip(UiControl(), pos, toolTip);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonIcon(int pos, Icon icon)
        {
            Module1.ObjectSelectControl_SetButtonIcon(UiControl(), pos, icon);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonVisible(int pos, bool visible)
        {
            Module1.ObjectSelectControl_SetButtonVisible(UiControl(), pos, visible);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonEnabled(int pos, bool enabled)
        {
            Module1.ObjectSelectControl_SetButtonEnabled(UiControl(), pos, enabled);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonAppearPressed(int pos, bool pressed)
        {
            Module1.ObjectSelectControl_SetButtonAppearPressed(UiControl(), pos, pressed);
            KeepAlive();
        }

        void IToolButtonHost.SubscribeToolButtonClick(ToolButton button)
        {
            SubscribeButtonClick((ObjectSelectControlButton)button);
        }

        /// <summary>
        /// Raised when the objects or the selection changed.
        /// </summary>
        public unsafe event EventHandler<ObjectSelectControlStateUpdateEventArgs> StateUpdate
        {
            add { AddEventHandler(ref _esStateUpdate, value, "StateUpdate", e => new ObjectSelectControlStateUpdateEventArgs((NativeApi.ObjectSelectControlStateUpdateEvent*)e), c => Module1.ClearStateUpdateEvent((StateUpdateEventCell*)c)); }
            remove { RemoveEventHandler(ref _esStateUpdate, value); }
        }

        /// <summary>
        /// Raised when the user replaced an object of the control.
        /// </summary>
        public unsafe event EventHandler<ObjectSelectControlReplaceObjectEventArgs> UserReplaceObject
        {
            add { AddEventHandler(ref _esUserReplaceObject, value, "UserReplaceObject", e => new ObjectSelectControlReplaceObjectEventArgs((NativeApi.ObjectSelectControlUserReplaceObjectEvent*)e), c => Module1.ClearReplaceObjectEvent((ReplaceObjectEventCell*)c)); }
            remove { RemoveEventHandler(ref _esUserReplaceObject, value); }
        }

        /// <summary>
        /// Raised when the user highlights a row; Value is the row.
        /// </summary>
        public unsafe event EventHandler<ObjectSelectControlHighlightEventArgs> Highlight
        {
            add { AddEventHandler(ref _esHighlight, value, "Highlight", e => new ObjectSelectControlHighlightEventArgs((NativeApi.NativeIntEvent*)e), c => Module1.ClearHighlightEvent((ObjectSelectHighlightEventCell*)c)); }
            remove { RemoveEventHandler(ref _esHighlight, value); }
        }

        /// <summary>
        /// Raised when the user picks an item of the control's create menu.
        /// </summary>
        public unsafe event EventHandler<ObjectSelectControlCreateMenuClickedEventArgs> CreateMenuClicked
        {
            add { AddEventHandler(ref _esCreateMenuClicked, value, "CreateMenuClicked", e => new ObjectSelectControlCreateMenuClickedEventArgs((NativeApi.ControlContextMenuClickedEvent*)e), c => Module1.ClearCreateMenuClickedEvent((CreateMenuClickedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esCreateMenuClicked, value); }
        }

        /// <summary>
        /// Drops the object and button subscriptions before the base releases the native control.
        /// </summary>
        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            try
            {
                if (HasUiObject() && _objectsSubscriber != null)
                {
                    UiBase.BaseControl_Unsubscribe(base.UiControl(), (NativeApi.INotifications*)_objectsSubscriber);
                    UiBase.BaseControl_Unsubscribe(base.UiControl(), (NativeApi.INotifications*)_buttonsSubscriber);
                    Module1.DeleteSubscriber(_objectsSubscriber);
                    Module1.DeleteSubscriber(_buttonsSubscriber);
                    _objectsSubscriber = null;
                    _buttonsSubscriber = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// The buttons of an ObjectSelectControl: each change reaches the native control, and an added
    /// button gets the control as its parent (a removed one loses it).
    /// </summary>
    internal sealed class ObjectSelectControlButtonCollection : Collection<ObjectSelectControlButton>
    {
        private readonly ObjectSelectControl _owner;

        internal ObjectSelectControlButtonCollection(ObjectSelectControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, ObjectSelectControlButton item)
        {
            _owner.InsertButton(index, item);
            base.InsertItem(index, item);
            item._parent = _owner;
            if (item.HasClickHandlers)
            {
                _owner.SubscribeButtonClick(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            ObjectSelectControlButton item = this[index];
            _owner.RemoveButton(index);
            base.RemoveItem(index);
            item._parent = null;
            item.SubscribedClickEventId = IntPtr.Zero;
        }

        protected override void SetItem(int index, ObjectSelectControlButton item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                RemoveItem(i);
            }
        }
    }
}
