using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
    public abstract partial class InputControlBase
    {
        private Collection<ValueListItem> _valueList;
        private Collection<InputControlButton> _buttons;
        private unsafe Subscriber_InputControlBase* _buttonsSubscriber;

        public unsafe event EventHandler<BaseEventArgs> ChangesReverted
        {
            add { AddEventHandler(ref _esChangesReverted, value, "ChangesReverted", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esChangesReverted, value); }
        }

        public unsafe event EventHandler<BaseEventArgs> ChangesApplied
        {
            add { AddEventHandler(ref _esChangesApplied, value, "ChangesApplied", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esChangesApplied, value); }
        }

        /// <summary>Raised when the user presses an additional button; the value is its index.</summary>
        public unsafe event EventHandler<IntEventArgs> AdditionalButtonClicked
        {
            add { AddEventHandler(ref _esAdditionalButtonClicked, value, "AdditionalButtonClicked", e => new IntEventArgs((NativeApi.NativeIntEvent*)e), c => Module1.ReleaseIntEventStorage((IntEventCell*)c)); }
            remove { RemoveEventHandler(ref _esAdditionalButtonClicked, value); }
        }

        public unsafe event EventHandler<AutocompleteFillingEventArgs> AutocompleteFilling
        {
            add { AddEventHandler(ref _esAutocompleteFilling, value, "AutocompleteFilling", e => new AutocompleteFillingEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseAutocompleteFillingStorage((AutocompleteFillingEventCell*)c)); }
            remove { RemoveEventHandler(ref _esAutocompleteFilling, value); }
        }

        /// <summary>Hands the press of the button at the event's index to that button's Click.</summary>
        internal void OnAdditionalButtonClicked(object sender, IntEventArgs e)
        {
            GetAdditionalButton(e.Value).OnClick();
        }

        /// <summary>
        /// Subscribes once to the native notifications that keep the button cache aligned when
        /// buttons are added, changed or removed natively.
        /// </summary>
        internal unsafe void SubscribeButtons()
        {
            if (_buttonsSubscriber == null)
            {
                _buttonsSubscriber = (Subscriber_InputControlBase*)Module1.NewSubscriber("Subscriber_InputControlBase");
                SubscribeInputControlBase(_buttonsSubscriber);
            }
        }

        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (_buttonsSubscriber != null)
            {
                if (HasUiObject())
                {
                    UiBase.BaseControl_Unsubscribe((NativeApi.BaseControl*)GetUiObject(), (NativeApi.INotifications*)_buttonsSubscriber);
                }
                Module1.DeleteSubscriber(_buttonsSubscriber);
                _buttonsSubscriber = null;
            }
            base.Dispose(disposing);
        }

        unsafe internal ValueListItem GetValueListItem(int pos)
        {
            return KeepAliveAndReturnValueListItem(new ValueListItem(Module1.ReadNativeString(Module1.InputControl_GetValueListItemText(UiControl(), pos), false)));
        }

        unsafe internal void InsertValueListItem(int pos, ValueListItem item)
        {
            Module1.InputControl_InsertValueListItem(UiControl(), pos, item.Text);
            KeepAlive();
        }

        /// <summary>
        /// Adds the button natively with the cache updates blocked, then puts the button itself in
        /// the cache slot and attaches it, so it writes through this control from now on.
        /// </summary>
        internal unsafe void InsertAdditionalButton(int pos, InputControlButton button)
        {
            EnsureUnderlyingButtons();
            try
            {
                _blockButtonsUpdate = true;
                Module1.InputControl_InsertAdditionalButton(UiControl(), pos, button._id, button._tooltip, button._visible, button._enabled);
                KeepAlive();
            }
            finally
            {
                _blockButtonsUpdate = false;
            }

            _underlyingButtons.Insert(pos, button);
            button._parent = this;
            if (button._icon != null)
            {
                SetAdditionalButtonIcon(pos, button._icon);
            }
            if (button.HasClickHandlers)
            {
                SubscribeOnClick(button);
            }
        }

        /// <summary>Same rule as SetAdditionalButtonVisible: native first, then the cached wrapper.</summary>
        internal unsafe void SetAdditionalButtonId(int pos, string id)
        {
            try
            {
                _blockButtonsUpdate = true;
                Module1.InputControl_SetAdditionalButtonId(UiControl(), pos, id);
                KeepAlive();
            }
            finally
            {
                _blockButtonsUpdate = false;
            }

            InputControlButton buttonItem = _underlyingButtons?[pos];
            if (buttonItem != null)
            {
                buttonItem._id = id;
            }
        }

        internal unsafe void SetAdditionalButtonToolTip(int pos, string toolTip)
        {
            try
            {
                _blockButtonsUpdate = true;
                Module1.InputControl_SetAdditionalButtonToolTip(UiControl(), pos, toolTip);
                KeepAlive();
            }
            finally
            {
                _blockButtonsUpdate = false;
            }

            InputControlButton buttonItem = _underlyingButtons?[pos];
            if (buttonItem != null)
            {
                buttonItem._tooltip = toolTip;
            }
        }

        /// <summary>The button keeps the icon itself; the toolkit learns whether one is set.</summary>
        internal unsafe void SetAdditionalButtonIcon(int pos, Icon icon)
        {
            Module1.InputControl_SetAdditionalButtonIcon(UiControl(), pos, icon != null);
            KeepAlive();
        }

        void IToolButtonHost.SetToolButtonId(int pos, string id)
        {
            SetAdditionalButtonId(pos, id);
        }

        void IToolButtonHost.SetToolButtonToolTip(int pos, string toolTip)
        {
            SetAdditionalButtonToolTip(pos, toolTip);
        }

        void IToolButtonHost.SetToolButtonIcon(int pos, Icon icon)
        {
            SetAdditionalButtonIcon(pos, icon);
        }
    }

    /// <summary>An additional button of an input control, shown beside its text.</summary>
    public class InputControlButton : ToolButton
    {
        public InputControlButton()
        {
        }

        public InputControlButton(string id)
        {
            _id = id;
        }
    }

    /// <summary>
    /// The additional buttons of an input control. It reads through the control's button cache, so
    /// buttons the toolkit adds or removes show here too; each change goes to the native control.
    /// </summary>
    public class InputControlButtonCollection : Collection<InputControlButton>
    {
        internal InputControlButtonCollection(InputControlBase control)
            : base(new HostList<InputControlButton>(control.GetAdditionalButtonCount, control.GetAdditionalButton, control.InsertAdditionalButton, control.RemoveAdditionalButton))
        {
            control.SubscribeButtons();
        }
    }

    /// <summary>One entry of an input control's value list: the text the user can pick.</summary>
    public class ValueListItem
    {
        public ValueListItem(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    /// <summary>The value list of an input control: each change reaches the native list in the same order.</summary>
    public class ValueList : Collection<ValueListItem>
    {
        private readonly InputControlBase _control;

        internal ValueList(InputControlBase control)
        {
            _control = control;
            int count = control.GetValueListItemCount();
            for (int i = 0; i < count; i++)
            {
                Items.Add(control.GetValueListItem(i));
            }
        }

        protected override void InsertItem(int index, ValueListItem item)
        {
            _control.InsertValueListItem(index, item);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            _control.RemoveValueListItem(index);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, ValueListItem item)
        {
            _control.RemoveValueListItem(index);
            _control.InsertValueListItem(index, item);
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            _control.ClearValueList();
            base.ClearItems();
        }
    }

    public enum ValueListMode : int
    {
    }

    /// <summary>The new value of a numeric input control.</summary>
    public class ValueChangedEventArgs : DoubleEventArgs
    {
        internal unsafe ValueChangedEventArgs(NativeApi.NativeDoubleEvent* e) : base(e) { }
    }

    /// <summary>Raised while the user types into a control with autocomplete on: fill the value list now.</summary>
    public class AutocompleteFillingEventArgs : BaseEventArgs
    {
        internal unsafe AutocompleteFillingEventArgs(NativeApi.BaseEvent* e) : base(e) { }
    }

    public partial class NumericInputControl
    {
        public NumericInputControl(string id)
            : this("NumericInputControl", id)
        {
        }

        /// <summary>Creates the native control of the given toolkit type (a derived control's own).</summary>
        private protected NumericInputControl(string nativeType, string id)
        {
            CreateUiControl(nativeType, id);
        }

        /// <summary>Raised when the user changed the value; carries the new value.</summary>
        public unsafe event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add { AddEventHandler(ref _esValueChanged, value, "ValueChanged", e => new ValueChangedEventArgs((NativeApi.NativeDoubleEvent*)e), c => Module1.ReleaseValueChangedStorage((ValueChangedHandle*)c)); }
            remove { RemoveEventHandler(ref _esValueChanged, value); }
        }

        /// <summary>Shows the variable (its name) and takes its value; null unbinds it.</summary>
        public unsafe void SetVariable(SelroLia.Model.Variable variable)
        {
            Module1.NumericInputControl_SetVariable(UiControl(), variable?.Name, variable != null ? variable.Value : 0.0);
            GC.KeepAlive(variable);
            KeepAlive();
        }

        /// <summary>The unit is the control's own when null, the only case callers use.</summary>
        public unsafe void SetDefaultValue(double value, SelroLia.Model.Units.Unit unit)
        {
            Module1.NumericInputControl_SetDefaultValue(UiControl(), value);
            KeepAlive();
        }

        public unsafe void SetDefaultValue(SelroLia.Model.Variable value, SelroLia.Model.Units.Unit unit)
        {
            Module1.NumericInputControl_SetDefaultVariable(UiControl(), value.Name, value.Value);
            GC.KeepAlive(value);
            KeepAlive();
        }

        /// <summary>
        /// Sets the minimum, then the maximum; with rescaleValue each step maps the value from the
        /// old range to the new one, so together they map it from the old range to the given one.
        /// </summary>
        public unsafe void SetRange(Range range, bool rescaleValue)
        {
            Module1.NumericInputControl_SetMin(UiControl(), range.Min, rescaleValue);
            Module1.NumericInputControl_SetMax(UiControl(), range.Max, rescaleValue);
            KeepAlive();
        }
    }

    public partial class CompoundStringControl
    {
        public CompoundStringControl(string id)
            : this("CompoundStringControl", id)
        {
        }

        /// <summary>Creates the native control of the given toolkit type (a derived control's own).</summary>
        private protected CompoundStringControl(string nativeType, string id)
        {
            CreateUiControl(nativeType, id);
        }

        public unsafe event EventHandler<BaseEventArgs> TextChanged
        {
            add { AddEventHandler(ref _esTextChanged, value, "TextChanged", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esTextChanged, value); }
        }

        public unsafe event EventHandler<BaseEventArgs> ExplodedStringChanged
        {
            add { AddEventHandler(ref _esExplodedStringChanged, value, "ExplodedStringChanged", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esExplodedStringChanged, value); }
        }
    }

    public partial class ColorSelectControl
    {
        public ColorSelectControl(string id)
            : base("ColorSelectControl", id)
        {
        }
    }

    public partial class PathControl
    {
        public PathControl()
            : base("PathControl", null)
        {
        }

        public unsafe event EventHandler<BaseEventArgs> FullPathChanged
        {
            add { AddEventHandler(ref _esFullPathChanged, value, "FullPathChanged", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
            remove { RemoveEventHandler(ref _esFullPathChanged, value); }
        }
    }

    public partial class MaterialControl
    {
        public MaterialControl()
            : base("MaterialControl", null)
        {
        }
    }

    public partial class FontNameControl
    {
        public FontNameControl()
            : base("FontNameControl", null)
        {
        }
    }
}
