/*
 * Managed wrapper for a native dialog control. Each setter and method gets the native pointer
 * through GetUiObject, casts it to the native control type, calls the matching UiBase function and
 * then calls KeepAlive, so the wrapper stays reachable until the native call returns. Getters pass
 * the native result through a KeepAliveAndReturn helper for the same reason. Disposal unsubscribes
 * native notifications first and then hands off to the base release. EventSuppressor pairs with
 * SuppressEvents and resumes events when disposed, and DefaultParametersControl is a plain holder
 * for an edited model object and a dialog refresh callback.
 */
namespace SelroLia.Dialogs
{
	using System;
	using System.Drawing;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using NativeApi;
	using SelroLia.Model;
    using SelroLia.Model.Units;


    public partial class BaseControl : UiObject
    {
        /// <summary>
        /// Caller-owned value held only by this wrapper; its accessors make no native call, so they
        /// need no KeepAlive.
        /// </summary>
        private object _tag;
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }


        /// <summary>
        /// Wraps a native control pointer by delegating to the two-argument FromNative overload
        /// with true as the second argument.
        /// </summary>
        internal static unsafe BaseControl FromNative(NativeApi.BaseControl* uiControl)
		{
            return FromNative(uiControl, true);
		}


		// Свойства
		public unsafe int IndexInParent { get { return KeepAliveAndReturnInt(UiBase.BaseControl_IndexInParent((NativeApi.BaseControl*)GetUiObject())); } }
        /// <summary>
        /// The managed enum is converted to the native enum through int, so both enums must keep
        /// the same numeric value for every member; each enum-typed setter below relies on the same
        /// cast.
        /// </summary>
        public unsafe LabelPosition LabelPosition { set { UiBase.BaseControl_SetLabelPosition((NativeApi.BaseControl*)GetUiObject(), (ControlLabelPosition)(int)value); KeepAlive(); } }
        public unsafe bool AutoAddLabelColon { set { UiBase.BaseControl_SetAutoAddLabelColon((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe int HintDelay { set { UiBase.BaseControl_SetHintDelay((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe int HintDuration { set { UiBase.BaseControl_SetHintDuration((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public Icon HintIcon { get { return null; } }
        public unsafe LocalizationMode LocalizationMode { set { UiBase.BaseControl_SetLocalizationMode((NativeApi.BaseControl*)GetUiObject(), (ControlLocalizationMode)(int)value); KeepAlive(); } }

        public unsafe void DisableLocalization()
        {
            UiBase.BaseControl_DisableLocalization((NativeApi.BaseControl*)GetUiObject());
            KeepAlive();
        }

        /// <summary>
        /// Shorthand for the two-argument overload with false; the CustomLocalizationId setter
        /// below makes the same call.
        /// </summary>
        public void SetCustomLocalizationId(string completeLocalizationId)
        {
            SetCustomLocalizationId(completeLocalizationId, false);
        }

        public string CustomLocalizationId { set { SetCustomLocalizationId(value, false); } }

        public unsafe bool IsVisible { set { UiBase.BaseControl_SetIsVisible((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        /// <summary>
        /// The native result goes through KeepAliveAndReturnBool, so the wrapper is still
        /// referenced after the native call has produced its value.
        /// </summary>
        public unsafe bool IsEnabled { get { return KeepAliveAndReturnBool(UiBase.BaseControl_GetIsEnabled((NativeApi.BaseControl*)GetUiObject())); } set { UiBase.BaseControl_SetIsEnabled((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe bool IsReadOnly { set { UiBase.BaseControl_SetIsReadOnly((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe bool IsRequired { set { UiBase.BaseControl_SetIsRequired((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe bool IsRequirementMet { set { UiBase.BaseControl_SetIsRequirementMet((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe ToolVisibility LockMode { set { UiBase.BaseControl_SetLockMode((NativeApi.BaseControl*)GetUiObject(), (NativeApi.ToolVisibility)(int)value); KeepAlive(); } }
        public unsafe CheckState LockState { set { UiBase.BaseControl_SetLockState((NativeApi.BaseControl*)GetUiObject(), (NativeApi.CheckState)(int)value); KeepAlive(); } }
        public unsafe bool LockPadding { set { UiBase.BaseControl_SetLockPadding((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe LabelPadding LabelPadding { set { UiBase.BaseControl_SetLabelPadding((NativeApi.BaseControl*)GetUiObject(), (ControlLabelPadding)(int)value); KeepAlive(); } }
        public unsafe HorizontalAlignment HorizontalAlignment { set { UiBase.BaseControl_SetHorizontalAlignment((NativeApi.BaseControl*)GetUiObject(), (ControlHorizontalAlignment)(int)value); KeepAlive(); } }
        /// <summary>
        /// Size limits are plain doubles forwarded unchanged; this side does no range check and no
        /// min/max consistency check.
        /// </summary>
        public unsafe double MinWidth { get { return KeepAliveAndReturnDouble(UiBase.BaseControl_GetMinWidth((NativeApi.BaseControl*)GetUiObject())); } set { UiBase.BaseControl_SetMinWidth((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe double MaxWidth { get { return KeepAliveAndReturnDouble(UiBase.BaseControl_GetMaxWidth((NativeApi.BaseControl*)GetUiObject())); } set { UiBase.BaseControl_SetMaxWidth((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe double MinHeight { get { return KeepAliveAndReturnDouble(UiBase.BaseControl_GetMinHeight((NativeApi.BaseControl*)GetUiObject())); } set { UiBase.BaseControl_SetMinHeight((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        public unsafe double MaxHeight { get { return KeepAliveAndReturnDouble(UiBase.BaseControl_GetMaxHeight((NativeApi.BaseControl*)GetUiObject())); } set { UiBase.BaseControl_SetMaxHeight((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }

        public unsafe void Focus()
        {
            UiBase.BaseControl_Focus((NativeApi.BaseControl*)GetUiObject());
            KeepAlive();
        }

        /// <summary>
        /// Same native call as setting IsActive to true.
        /// </summary>
        public unsafe void Activate()
        {
            UiBase.BaseControl_CallSetterIsActive((NativeApi.BaseControl*)GetUiObject(), true);
            KeepAlive();
        }

        public unsafe bool IsActive { set { UiBase.BaseControl_CallSetterIsActive((NativeApi.BaseControl*)GetUiObject(), value); KeepAlive(); } }
        /// <summary>
        /// Menu.FromNative wraps the native menu pointer before KeepAlive runs, so this control
        /// stays reachable through both the native call and the wrapping.
        /// </summary>
        public unsafe Menu GetContextMenu() { return KeepAliveAndReturnMenu(Menu.FromNative(UiBase.BaseControl_GetContextMenu((NativeApi.BaseControl*)GetUiObject()))); }
        public unsafe void ShowContextMenu()
        {
            UiBase.BaseControl_ShowContextMenu((NativeApi.BaseControl*)GetUiObject());
            KeepAlive();
        }
        public unsafe void RemoveAllEventHandlers([MarshalAs(UnmanagedType.U1)] bool recursive) { UiBase.BaseControl_RemoveAllEventHandlers((NativeApi.BaseControl*)GetUiObject(), recursive); KeepAlive(); }

        /// <summary>
        /// Returns a suppressor tied to this control; disposing it, typically in a using block,
        /// calls ResumeEvents.
        /// </summary>
        public EventSuppressor SuppressEvents()
        {
            return new EventSuppressor(this);
        }

        /// <summary>
        /// Typed shortcut over GetUiObject; like it, this throws ObjectDisposedException once the
        /// native object has been released.
        /// </summary>
        internal unsafe NativeApi.BaseControl* UiControl()
        {
            return (NativeApi.BaseControl*)GetUiObject();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool RemoveChild(BaseControl control)
        {
            // A negative index from IndexOfChild is treated as not found, so nothing is removed
            // and false is returned; otherwise the child is removed by its position.
            int index = IndexOfChild(control);
            if (index >= 0)
            {
                RemoveChild(index);
                return true;
            }
            return false;
        }


        internal void InitialSetId(string id)
        {
            // Null or empty ids are ignored, so the control keeps its existing Id rather than
            // being given an empty one.
            if (!string.IsNullOrEmpty(id))
            {
                Id = id;
            }
        }

        // virtuals
        internal virtual void OnAfterChildrenMoved(int oldPos, int newPos, int count) { }
        /// <summary>
        /// Empty hooks for subclasses; the base class does nothing when children move or when the
        /// parent changes.
        /// </summary>
        internal virtual unsafe void OnAfterParentChanged(NativeApi.BaseControl* oldParent) { }

        // Методы
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // base.Dispose sits in finally blocks, so the native release still runs if
            // unsubscribing throws. The two branches differ only in which unsubscribe helper runs
            // and which flag is passed on.
            if (disposing)
            {
                try
                {
                    UnsubscribeOnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    UnsubscribeOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Both unsubscribe helpers skip UnsubscribeBase when HasUiObject reports false, for
        /// example on a wrapper that has already been disposed.
        /// </summary>
        private void UnsubscribeOnDispose()
        {
            if (HasUiObject())
            {
                UnsubscribeBase();
            }
        }
        private void UnsubscribeOnFinalize()
        {
            if (HasUiObject())
            {
                UnsubscribeBase();
            }
        }

        // Оповещения
        private EventStorage<BaseEventArgs> _esActivated;
        /// <summary>
        /// One storage slot per notification, each able to pair a managed handler with its control
        /// and a native handler id; the fields stay null until assigned.
        /// </summary>
        private EventStorage<BaseEventArgs> _esDeactivated;
        private EventStorage<ActiveChangedEventArgs> _esActiveChanged;
        private EventStorage<BaseEventArgs> _esGotFocus;
        private EventStorage<BaseEventArgs> _esLostFocus;
        private EventStorage<FocusChangedEventArgs> _esFocusChanged;

        private EventStorage<BaseEventArgs> _esLocked;
        private EventStorage<BaseEventArgs> _esUnlocked;
        private EventStorage<LockedChangedEventArgs> _esLockedChanged;

        private EventStorage<ContextMenuClickedEventArgs> _esContextMenuClicked;


        /// <summary>
        /// Every subscriber type is cast to INotifications* and registered through the same
        /// BaseControl_Subscribe call; the InputControlBase and ObjectSelectControl variants below
        /// differ only in the pointer type they accept.
        /// </summary>
        internal unsafe void SubscribeBaseControl(Subscriber_BaseControl* subscriberObject)
        {
            UiBase.BaseControl_Subscribe((NativeApi.BaseControl*)GetUiObject(), (INotifications*)subscriberObject);
            KeepAlive();
        }
        internal unsafe void UnsubscribeBaseControl(Subscriber_BaseControl* subscriberObject)
        {
            UiBase.BaseControl_Unsubscribe((NativeApi.BaseControl*)GetUiObject(), (INotifications*)subscriberObject);
            KeepAlive();
        }

        internal unsafe void SubscribeInputControlBase(Subscriber_InputControlBase* subscriberObject)
        {
            UiBase.BaseControl_Subscribe(UiControl(), (INotifications*)subscriberObject);
            KeepAlive();
        }
        internal unsafe void SubscribeObjectSelectControl(Subscriber_ObjectSelectControl* subscriberObject)
        {
            UiBase.BaseControl_Subscribe(UiControl(), (INotifications*)subscriberObject);
            KeepAlive();
        }
	}


    public sealed partial class EventSuppressor : IDisposable
    {
        private BaseControl _control;

        /// <summary>
        /// A true flag resumes the control's events; a false call does nothing.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ResumeEvents();
            }
        }

        /// <summary>
        /// Resumes events through Dispose(true) and then tells the GC that no finalization is
        /// needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true /* disposing */);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Holds the model object being edited and a dialog refresh callback. The parameterless
    /// constructor leaves both null until the properties are set.
    /// </summary>
    public class DefaultParametersControl
    {
        private ModelObject _editObject;
        private System.Action _updateDialogAction;

        public DefaultParametersControl(ModelObject editObject, System.Action updateDialogAction)
        {
            this._editObject = editObject;
            this._updateDialogAction = updateDialogAction;
        }

        public DefaultParametersControl()
        {
        }

        public ModelObject EditObject
        {
            set { _editObject = value; }
            get { return _editObject; }
        }

        public System.Action UpdateDialogAction
        {
            set { _updateDialogAction = value; }
            get { return _updateDialogAction; }
        }

    }
}
