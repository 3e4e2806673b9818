/*
 * Wraps native input widgets in managed classes. Nearly every member casts the object from
 * GetUiObject() to the matching native pointer type, forwards the call to a Module1 function, and
 * then calls KeepAlive(). InputControlBase holds the shared calls for selection, value list and
 * user-value state. It also keeps a managed cache of additional-button wrappers that
 * OnAdditionalButtonsAdded, OnAdditionalButtonsUpdated and OnAdditionalButtonsRemoved keep
 * index-aligned with the native button list. NumericInputControl, CompoundStringControl and their
 * derived types add typed members for numeric ranges and stepping, string options, colors, paths
 * and materials. Many properties here have only a setter, which pushes the value to the native
 * side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia.Dialogs
{
    public abstract partial class InputControlBase : BaseControl, IToolButtonHost
    {
        EventStorage<BaseEventArgs> _esChangesReverted;
        EventStorage<BaseEventArgs> _esChangesApplied;
        EventStorage<IntEventArgs> _esAdditionalButtonClicked;
        EventStorage<AutocompleteFillingEventArgs> _esAutocompleteFilling;

        /// <summary>
        /// Managed mirror of the native additional buttons, with one slot per native button in the
        /// same order. A slot stays null until GetAdditionalButton builds a wrapper for it. The
        /// list itself stays null until EnsureUnderlyingButtons runs. While it is null, the count
        /// and state lookups go to the native side and the add, update and remove notifications are
        /// ignored.
        /// </summary>
        List<InputControlButton> _underlyingButtons;
        /// <summary>
        /// True only while this control changes a button's visible or enabled state itself. During
        /// that time OnAdditionalButtonsAdded and OnAdditionalButtonsUpdated ignore notifications,
        /// and the setter writes the cached value directly afterwards.
        /// </summary>
        bool _blockButtonsUpdate;
        /// <summary>
        /// Makes sure the AdditionalButtonClicked handler is attached only once, however many
        /// buttons ask for a click subscription.
        /// </summary>
        bool _onClickSubscribed;

        /// <summary>
        /// Like most members here, this casts GetUiObject() to the native type, makes one Module1
        /// call and then calls KeepAlive().
        /// </summary>
        public unsafe void ClearOriginalValueIsFromUser()
        {
            Module1.InputControl_ClearOriginalValueIsFromUser((NativeApi.InputControlBase*)GetUiObject());
            KeepAlive();
        }

        public bool IsUserValue
        {
            get
            {
                unsafe
                {
                    // The native result is stored before KeepAlive() and GC.KeepAlive(this), so
                    // this object stays reachable until the native call has returned.
                    bool result = Module1.InputControl_IsUserValue((NativeApi.InputControlBase*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public bool IsValid
        {
            set
            {
                unsafe
                {
                    Module1.InputControl_SetValid((NativeApi.InputControlBase*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsManyValues
        {
            set
            {
                unsafe
                {
                    Module1.InputControl_SetManyValues((NativeApi.InputControlBase*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsAutocomplete
        {
            set
            {
                unsafe
                {
                    Module1.InputControl_SetAutocomplete((NativeApi.InputControlBase*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public unsafe void EndUserEdit(bool tryApply)
        {
            Module1.InputControl_EndUserEdit((NativeApi.InputControlBase*)GetUiObject(), tryApply);
            KeepAlive();
        }

        public int SelectionStart
        {
            get { unsafe { return KeepAliveAndReturnInt(Module1.InputControl_GetSelectionStart((NativeApi.InputControlBase*)GetUiObject())); } }
            // The native Select call takes both start and length, so this setter reads the current
            // SelectionLength and passes it back unchanged. With start 2 and length 3, setting
            // SelectionStart to 5 selects from 5 with length 3.
            set
            {
                unsafe
                {
                    Module1.InputControl_Select((NativeApi.InputControlBase*)GetUiObject(), value, SelectionLength);
                    KeepAlive();
                }
            }
        }

        public int SelectionLength
        {
            get { unsafe { return KeepAliveAndReturnInt(Module1.InputControl_GetSelectionLength((NativeApi.InputControlBase*)GetUiObject())); } }
            // Mirror of the SelectionStart setter: the current SelectionStart is read back and
            // kept. With start 2 and length 3, setting SelectionLength to 0 leaves start 2 with an
            // empty selection.
            set
            {
                unsafe
                {
                    Module1.InputControl_Select((NativeApi.InputControlBase*)GetUiObject(), SelectionStart, value);
                    KeepAlive();
                }
            }
        }

        /// <summary>
        /// Sets start and length in one native call, without the extra read the SelectionStart and
        /// SelectionLength setters make.
        /// </summary>
        public unsafe void Select(int start, int length)
        {
            Module1.InputControl_Select((NativeApi.InputControlBase*)GetUiObject(), start, length);
            KeepAlive();
        }

        public unsafe void SelectAll()
        {
            Module1.InputControl_SelectAll((NativeApi.InputControlBase*)GetUiObject());
            KeepAlive();
        }

        public unsafe void DeselectAll()
        {
            Module1.InputControl_DeselectAll((NativeApi.InputControlBase*)GetUiObject());
            KeepAlive();
        }

        /// <summary>
        /// Created on first access and reused afterwards, so every call returns the same collection
        /// bound to this control.
        /// </summary>
        public Collection<ValueListItem> ValueList
        {
            get
            {
                if (_valueList == null)
                {
                    _valueList = new ValueList(this);
                }

                return _valueList;
            }
        }

        public ValueListMode ValueListMode
        {
            set
            {
                unsafe
                {
                    // The managed enum is cast straight to the native enum, so the two must share
                    // numeric values.
                    Module1.InputControl_SetValueListMode((NativeApi.InputControlBase*)GetUiObject(), (NativeApi.InputControlValueListMode)value);
                    KeepAlive();
                }
            }
        }

        public int CurrentValueListIndex
        {
            get
            {
                unsafe
                {
                    int result = Module1.InputControl_GetCurrentValueListIndex((NativeApi.InputControlBase*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }

            set
            {
                unsafe
                {
                    Module1.InputControl_SetCurrentValueListIndex((NativeApi.InputControlBase*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        /// <summary>
        /// Created lazily like ValueList, so the same button collection is returned on every
        /// access.
        /// </summary>
        public Collection<InputControlButton> Buttons
        {
            get
            {
                if (_buttons == null)
                {
                    _buttons = new InputControlButtonCollection(this);
                }

                return _buttons;
            }
        }

        public InputControlFocusLostBehavior FocusLostBehavior
        {
            set
            {
                unsafe
                {
                    Module1.InputControl_SetFocusLostBehavior((NativeApi.InputControlBase*)GetUiObject(), (NativeApi.InputControlFocusLostBehavior)value);
                    KeepAlive();
                }
            }
        }

        /// <summary>
        /// Typed native pointer used by the button setters below. Derived classes declare their own
        /// UiControl with a narrower pointer type. That hides this one only for callers that hold
        /// the derived type; calls inside this class still bind here.
        /// </summary>
        unsafe internal NativeApi.InputControlBase* UiControl() => (NativeApi.InputControlBase*)(GetUiObject());

        unsafe internal int GetValueListItemCount()
        {
            int result = Module1.InputControl_GetValueListItemCount((NativeApi.InputControlBase*)GetUiObject());
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        unsafe internal void RemoveValueListItem(int pos)
        {
            Module1.InputControl_RemoveValueListItem((NativeApi.InputControlBase*)GetUiObject(), pos);
            KeepAlive();
        }

        unsafe internal void ClearValueList()
        {
            Module1.InputControl_ClearValueList((NativeApi.InputControlBase*)GetUiObject());
            KeepAlive();
        }

        unsafe internal void RemoveAdditionalButton(int pos)
        {
            Module1.InputControl_RemoveAdditionalButton((NativeApi.InputControlBase*)GetUiObject(), pos);
            KeepAlive();
        }

        /// <summary>
        /// Returns the cache size once the cache exists, because the notification handlers keep it
        /// aligned with the native list. Otherwise it asks the native side. EnsureUnderlyingButtons
        /// relies on that native branch, because it calls this method before the list exists.
        /// </summary>
        unsafe internal int GetAdditionalButtonCount()
        {
            int count;
            if (_underlyingButtons != null)
            {
                count = _underlyingButtons.Count;
            }
            else
            {
                count = Module1.InputControl_GetAdditionalButtonCount((NativeApi.InputControlBase*)GetUiObject());
                KeepAlive();
            }
            GC.KeepAlive(this);
            return count;
        }

        /// <summary>
        /// Builds the cache if needed, then fills an empty slot with a new wrapper. The wrapper's
        /// id, tooltip, visibility and enabled state are read with allowCached false, because the
        /// slot has nothing cached yet. Storing the wrapper means later calls return the same
        /// instance. pos must lie in 0 to count-1, or the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal InputControlButton GetAdditionalButton(int pos)
        {
            EnsureUnderlyingButtons();

            var button = _underlyingButtons[pos];
            if (button == null)
            {
                button = new InputControlButton();
                button._parent = this;
                button._id = GetAdditionalButtonId(pos, false);
                button._tooltip = GetAdditionalButtonToolTip(pos, false);
                button._visible = IsAdditionalButtonVisible(pos, false);
                button._enabled = IsAdditionalButtonEnabled(pos, false);
                _underlyingButtons[pos] = button;
            }

            GC.KeepAlive(this);
            return button;
        }

        /// <summary>
        /// Returns the wrapper's slot index. It returns -1 when the cache has not been built, when
        /// the button is not an InputControlButton, or when List.IndexOf does not find it.
        /// </summary>
        internal virtual int GetAdditionalButtonIndex(ToolButton button)
        {
            if (_underlyingButtons != null)
            {
                if (button is InputControlButton buttonItem)
                {
                    int index = _underlyingButtons.IndexOf(buttonItem);
                    GC.KeepAlive(this);
                    return index;
                }
            }

            GC.KeepAlive(this);
            return -1;
        }

        /// <summary>
        /// These IToolButtonHost members forward to the internal virtual methods. An override in a
        /// derived class therefore changes both the interface path and the direct path.
        /// </summary>
        int IToolButtonHost.GetToolButtonIndex(ToolButton button)
        {
            return GetAdditionalButtonIndex(button);
        }

        /// <summary>
        /// With allowCached true and a wrapper already in that slot, the stored tooltip is returned
        /// without a native call. Otherwise the string is read from the native side. Callers pass
        /// false when filling or refreshing a wrapper, where the cached value is missing or stale.
        /// </summary>
        unsafe internal string GetAdditionalButtonToolTip(int pos, bool allowCached)
        {
            if (allowCached)
            {
                if (_underlyingButtons != null)
                {
                    var buttonItem = _underlyingButtons[pos];
                    if (buttonItem != null)
                    {
                        GC.KeepAlive(this);
                        return buttonItem._tooltip;
                    }
                }
            }

            string result = Module1.ReadNativeString(Module1.InputControl_GetAdditionalButtonToolTip((NativeApi.InputControlBase*)GetUiObject(), pos), false);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The native call runs with _blockButtonsUpdate set, and finally clears the flag even if
        /// the call throws. In that case the cached _visible is not touched and keeps its old
        /// value. On success the cached value is written directly when a wrapper exists.
        /// </summary>
        internal virtual unsafe void SetAdditionalButtonVisible(int pos, bool visible)
        {
            try
            {
                _blockButtonsUpdate = true;
                Module1.InputControl_SetAdditionalButtonVisible(UiControl(), pos, visible);
                KeepAlive();
            }
            finally
            {
                _blockButtonsUpdate = false;
            }

            if (_underlyingButtons != null)
            {
                var buttonItem = _underlyingButtons[pos];
                if (buttonItem != null)
                {
                    buttonItem._visible = visible;
                }
            }

            GC.KeepAlive(this);
        }

        void IToolButtonHost.SetToolButtonVisible(int pos, bool visible)
        {
            SetAdditionalButtonVisible(pos, visible);
        }

        /// <summary>
        /// Same cache-or-native lookup as GetAdditionalButtonToolTip, applied to visibility. The
        /// result is marshalled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsAdditionalButtonVisible(int pos, bool allowCached)
        {
            unsafe
            {
                if (allowCached)
                {
                    if (_underlyingButtons != null)
                    {
                        var buttonItem = _underlyingButtons[pos];
                        if (buttonItem != null)
                        {
                            GC.KeepAlive(this);
                            return buttonItem._visible;
                        }
                    }
                }

                bool result = Module1.InputControl_IsAdditionalButtonVisible((NativeApi.InputControlBase*)GetUiObject(), pos);
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Enabled-state counterpart of SetAdditionalButtonVisible, using the same blocking flag
        /// and the same direct update of the cached wrapper after the native call.
        /// </summary>
        internal virtual unsafe void SetAdditionalButtonEnabled(int pos, bool enabled)
        {
            try
            {
                _blockButtonsUpdate = true;
                Module1.InputControl_SetAdditionalButtonEnabled(UiControl(), pos, enabled);
                KeepAlive();
            }
            finally
            {
                _blockButtonsUpdate = false;
            }

            if (_underlyingButtons != null)
            {
                var buttonItem = _underlyingButtons[pos];
                if (buttonItem != null)
                {
                    buttonItem._enabled = enabled;
                }
            }

            GC.KeepAlive(this);
        }

        void IToolButtonHost.SetToolButtonEnabled(int pos, bool enabled)
        {
            SetAdditionalButtonEnabled(pos, enabled);
        }

        /// <summary>
        /// Does nothing in this class. IToolButtonHost.SetToolButtonAppearPressed reaches this
        /// method, so the pressed look only changes in types that override it.
        /// </summary>
        internal virtual void SetAdditionalButtonAppearPressed(int pos, bool pressed)
        {
        }

        void IToolButtonHost.SetToolButtonAppearPressed(int pos, bool pressed)
        {
            SetAdditionalButtonAppearPressed(pos, pressed);
        }

        /// <summary>
        /// Same cache-or-native lookup as IsAdditionalButtonVisible, applied to the enabled state.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsAdditionalButtonEnabled(int pos, bool allowCached)
        {
            unsafe
            {
                if (allowCached)
                {
                    if (_underlyingButtons != null)
                    {
                        var buttonItem = _underlyingButtons[pos];
                        if (buttonItem != null)
                        {
                            GC.KeepAlive(this);
                            return buttonItem._enabled;
                        }
                    }
                }

                bool result = Module1.InputControl_IsAdditionalButtonEnabled((NativeApi.InputControlBase*)GetUiObject(), pos);
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Same cache-or-native lookup, applied to the button id. The native string is read through
        /// Module1.ReadNativeString.
        /// </summary>
        unsafe internal string GetAdditionalButtonId(int pos, bool allowCached)
        {
            if (allowCached)
            {
                if (_underlyingButtons != null)
                {
                    var buttonItem = _underlyingButtons[pos];
                    if (buttonItem != null)
                    {
                        GC.KeepAlive(this);
                        return buttonItem._id;
                    }
                }
            }

            string result = Module1.ReadNativeString(Module1.InputControl_GetAdditionalButtonId((NativeApi.InputControlBase*)GetUiObject(), pos), false);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Only asks the native side to reload; the cached tooltip is left as it is. A later
        /// OnAdditionalButtonsUpdated call carrying the Tooltip flag would refresh it.
        /// </summary>
        internal virtual unsafe void ReloadAdditionalButtonTranslation(int pos)
        {
            Module1.InputControl_ReloadAdditionalButtonTranslation((NativeApi.InputControlBase*)GetUiObject(), pos);
            KeepAlive();
        }

        void IToolButtonHost.ReloadToolButtonTranslation(int pos)
        {
            ReloadAdditionalButtonTranslation(pos);
        }

        /// <summary>
        /// Attaches OnAdditionalButtonClicked to this control's own AdditionalButtonClicked event
        /// on the first call. Later calls do nothing, whichever button makes them.
        /// </summary>
        internal virtual void SubscribeOnClick(ToolButton button)
        {
            if (!_onClickSubscribed)
            {
                _onClickSubscribed = true;
                AdditionalButtonClicked += OnAdditionalButtonClicked;
            }
        }

        void IToolButtonHost.SubscribeToolButtonClick(ToolButton button)
        {
            SubscribeOnClick(button);
        }

        /// <summary>
        /// Inserts count null slots starting at pos, so wrappers after pos move along with the
        /// shifted native indices. For example, [A, B] with pos 1 and count 2 becomes [A, null,
        /// null, B]. Nothing happens when there is no cache to align or while a button setter is
        /// running.
        /// </summary>
        internal void OnAdditionalButtonsAdded(int pos, int count)
        {
            if (_underlyingButtons != null && !_blockButtonsUpdate)
            {
                for (int i = 0; i < count; ++i)
                {
                    _underlyingButtons.Insert(i + pos, null);
                }

                GC.KeepAlive(this);
            }
        }

        internal void OnAdditionalButtonsUpdated(int pos, int count, uint flags)
        {
            if (_underlyingButtons != null && !_blockButtonsUpdate)
            {
                // Visits indices pos through pos+count-1 and refreshes only wrappers that already
                // exist. It reads native values with allowCached false because the cache still
                // holds the old ones. Each flag bit selects one field: flags carrying only
                // VisibleState refresh _visible and leave the id, tooltip and enabled state alone.
                for (int i = pos; i - pos < count; ++i)
                {
                    var buttonItem = _underlyingButtons[i];
                    if (buttonItem != null)
                    {
                        var updFlags = (NativeApi.InputControlBase.AdditionalButtonUpdateFlags)flags;
                        if ((updFlags & NativeApi.InputControlBase.AdditionalButtonUpdateFlags.EnabledState) == NativeApi.InputControlBase.AdditionalButtonUpdateFlags.EnabledState)
                            buttonItem._enabled = IsAdditionalButtonEnabled (i, false);
                        if ((updFlags & NativeApi.InputControlBase.AdditionalButtonUpdateFlags.VisibleState) == NativeApi.InputControlBase.AdditionalButtonUpdateFlags.VisibleState)
                            buttonItem._visible = IsAdditionalButtonVisible(i, false);
                        if ((updFlags & NativeApi.InputControlBase.AdditionalButtonUpdateFlags.Tooltip) == NativeApi.InputControlBase.AdditionalButtonUpdateFlags.Tooltip)
                            buttonItem._tooltip = GetAdditionalButtonToolTip(i, false);
                        if ((updFlags & NativeApi.InputControlBase.AdditionalButtonUpdateFlags.Id) == NativeApi.InputControlBase.AdditionalButtonUpdateFlags.Id)
                            buttonItem._id = GetAdditionalButtonId(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// Removes count slots starting at pos, walking from the last to the first. Each RemoveAt(i
        /// + pos) then still hits an intended slot, whereas increasing i would skip slots as later
        /// items shift down. Removed wrappers get a null _parent. This handler does not check
        /// _blockButtonsUpdate.
        /// </summary>
        internal void OnAdditionalButtonsRemoved(int pos, int count)
        {
            if (_underlyingButtons != null)
            {
                for (int i = count - 1; i >= 0; --i)
                {
                    var buttonItem = _underlyingButtons[i + pos];
                    if (buttonItem != null)
                    {
                        buttonItem._parent = null;
                    }
                    _underlyingButtons.RemoveAt(i + pos);
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Builds the cache once. It takes the count from the native side, since the list is still
        /// null, and fills that many null slots. Setting Capacity first avoids regrowth, and
        /// inserting at i on a list of length i is the same as appending.
        /// </summary>
        void EnsureUnderlyingButtons()
        {
            if (_underlyingButtons == null)
            {
                int count = GetAdditionalButtonCount();
                _underlyingButtons = new List<InputControlButton>();
                _underlyingButtons.Capacity = count;
                for (int i = 0; i < count; ++i)
                {
                    _underlyingButtons.Insert(i, null);
                }
            }

            GC.KeepAlive(this);
        }
    }

    public partial class NumericInputControl : InputControlBase
    {
        EventStorage<ValueChangedEventArgs> _esValueChanged;

        public NumericInputControl()
            : this(null)
        {
        }

        /// <summary>
        /// Makes the same native call as SetValue. There is no getter; ClampedValue, HasValue and
        /// IsValueInRange read state back instead.
        /// </summary>
        public double Value
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetValue((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public void SetValue(double value)
        {
            unsafe
            {
                Module1.NumericInputControl_SetValue((NativeApi.NumericInputControl*)GetUiObject(), value);
                KeepAlive();
            }
        }

        public void ClearValue()
        {
            unsafe
            {
                Module1.NumericInputControl_ClearValue((NativeApi.NumericInputControl*)GetUiObject());
                KeepAlive();
            }
        }

        public double ClampedValue
        {
            get
            {
                unsafe
                {
                    double result = Module1.NumericInputControl_GetClampedValue((NativeApi.NumericInputControl*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public bool HasValue
        {
            get
            {
                unsafe
                {
                    bool result = Module1.NumericInputControl_HasValue((NativeApi.NumericInputControl*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public bool IsValueInRange
        {
            get
            {
                unsafe
                {
                    bool result = Module1.NumericInputControl_IsValueInRange((NativeApi.NumericInputControl*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        /// <summary>
        /// Forwards to SetVariable, which holds the actual conversion and native call.
        /// </summary>
        public SelroLia.Model.Variable Variable
        {
            set
            {
                SetVariable(value);
            }
        }

        public bool AllowVariable
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetAllowVariable((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public double Precision
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetPrecision((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool AutoApplyByTimeout
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetAutoApplyByTimeout((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsAutoFormat
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetAutoFormat((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsIntegral
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetIntegral((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool HasUpDown
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetHasUpDown((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public double IncrementStep
        {
            set
            {
                unsafe
                {
                    // The third argument is fixed to false here. UserIncrementStep uses a separate
                    // native setter.
                    Module1.NumericInputControl_SetIncrementStep((NativeApi.NumericInputControl*)GetUiObject(), value, false);
                    KeepAlive();
                }
            }
        }

        public double UserIncrementStep
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetUserIncrementStep((NativeApi.NumericInputControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public SpinStepAction SpinStepAction
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetSpinStepAction((NativeApi.NumericInputControl*)GetUiObject(), (NativeApi.SpinStepAction)value);
                    KeepAlive();
                }
            }
        }

        public void UserIncrement(int countTimes)
        {
            unsafe
            {
                // countTimes is passed through unchanged; the native side decides what each step
                // does.
                Module1.NumericInputControl_UserIncrement((NativeApi.NumericInputControl*)GetUiObject(), countTimes);
                KeepAlive();
            }
        }

        public bool CanUserIncrement(bool forward)
        {
            unsafe
            {
                bool result = Module1.NumericInputControl_CanUserIncrement((NativeApi.NumericInputControl*)GetUiObject(), forward);
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The Range setter and the one-argument SetRange both pass rescaleValue false. Only
        /// SetRange(min, max, true) and SetMin or SetMax with true ask for rescaling.
        /// </summary>
        public Range Range
        {
            set
            {
                SetRange(value, false);
            }
        }

        public void SetRange(Range range)
        {
            SetRange(range, false);
        }

        public void SetRange(double minValue, double maxValue, bool rescaleValue)
        {
            // Packs the two bounds into a Range and delegates, so SetRange(0, 10, true) becomes
            // SetRange(new Range(0, 10), true).
            Range range = new Range(minValue, maxValue);
            SetRange(range, rescaleValue);
            GC.KeepAlive(this);
        }

        public void SetRange(double minValue, double maxValue)
        {
            Range range = new Range(minValue, maxValue);
            SetRange(range, false);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The Min and Max setters pass rescaleValue false, like the one-argument SetMin and
        /// SetMax. Call SetMin(value, true) or SetMax(value, true) to request rescaling.
        /// </summary>
        public double Min
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetMin((NativeApi.NumericInputControl*)GetUiObject(), value, false);
                    KeepAlive();
                }
            }
        }

        public void SetMin(double minValue, bool rescaleValue)
        {
            unsafe
            {
                Module1.NumericInputControl_SetMin((NativeApi.NumericInputControl*)GetUiObject(), minValue, rescaleValue);
                KeepAlive();
            }
        }

        public void SetMin(double minValue)
        {
            unsafe
            {
                Module1.NumericInputControl_SetMin((NativeApi.NumericInputControl*)GetUiObject(), minValue, false);
                KeepAlive();
            }
        }

        public double Max
        {
            set
            {
                unsafe
                {
                    Module1.NumericInputControl_SetMax((NativeApi.NumericInputControl*)GetUiObject(), value, false);
                    KeepAlive();
                }
            }
        }

        public void SetMax(double maxValue, bool rescaleValue)
        {
            unsafe
            {
                Module1.NumericInputControl_SetMax((NativeApi.NumericInputControl*)GetUiObject(), maxValue, rescaleValue);
                KeepAlive();
            }
        }

        public void SetMax(double maxValue)
        {
            unsafe
            {
                Module1.NumericInputControl_SetMax((NativeApi.NumericInputControl*)GetUiObject(), maxValue, false);
                KeepAlive();
            }
        }

        public bool CanIncrement
        {
            get
            {
                unsafe
                {
                    bool result = Module1.NumericInputControl_CanIncrement((NativeApi.NumericInputControl*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public void Increment(bool respectRange)
        {
            unsafe
            {
                Module1.NumericInputControl_Increment((NativeApi.NumericInputControl*)GetUiObject(), respectRange);
                KeepAlive();
            }
        }

        /// <summary>
        /// Same as Increment(true); Decrement() likewise passes true.
        /// </summary>
        public void Increment()
        {
            unsafe
            {
                Module1.NumericInputControl_Increment((NativeApi.NumericInputControl*)GetUiObject(), true);
                KeepAlive();
            }
        }

        public bool CanDecrement
        {
            get
            {
                unsafe
                {
                    bool result = Module1.NumericInputControl_CanDecrement((NativeApi.NumericInputControl*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public void Decrement(bool respectRange)
        {
            unsafe
            {
                Module1.NumericInputControl_Decrement((NativeApi.NumericInputControl*)GetUiObject(), respectRange);
                KeepAlive();
            }
        }

        public void Decrement()
        {
            unsafe
            {
                Module1.NumericInputControl_Decrement((NativeApi.NumericInputControl*)GetUiObject(), true);
                KeepAlive();
            }
        }

        /// <summary>
        /// Passes null as the second argument, as the one-argument SetDefaultValue overloads do.
        /// </summary>
        public double DefaultValue
        {
            set
            {
                SetDefaultValue(value, null);
            }
        }

        public bool HasDefaultValue
        {
            get
            {
                unsafe
                {
                    bool result = Module1.NumericInputControl_HasDefaultValue((NativeApi.NumericInputControl*)GetUiObject());
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public void SetDefaultValue(SelroLia.Model.Variable defaultVariable)
        {
            SetDefaultValue(defaultVariable, null);
        }

        public void SetDefaultValue(double defaultValue)
        {
            SetDefaultValue(defaultValue, null);
        }

        public void ClearDefaultValue()
        {
            unsafe
            {
                Module1.NumericInputControl_ClearDefaultValue((NativeApi.NumericInputControl*)GetUiObject());
                KeepAlive();
            }
        }

        unsafe internal NativeApi.NumericInputControl* UiControl() => (NativeApi.NumericInputControl*)(GetUiObject());
    }

    public partial class CompoundStringControl : InputControlBase
    {
        EventStorage<BaseEventArgs> _esTextChanged;
        EventStorage<BaseEventArgs> _esExplodedStringChanged;

        /// <summary>
        /// Chains to the constructor that takes one argument, passing null; NumericInputControl and
        /// ColorSelectControl do the same.
        /// </summary>
        public CompoundStringControl()
            : this(null)
        {
        }

        public bool IsExplodeOn
        {
            set
            {
                unsafe
                {
                    Module1.CompoundStringControl_SetIsExplodeOn((NativeApi.CompoundStringControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        /// <summary>
        /// Maps to the native SetIsVariableOn call despite the different property name.
        /// </summary>
        public bool TextVariableOn
        {
            set
            {
                unsafe
                {
                    Module1.CompoundStringControl_SetIsVariableOn((NativeApi.CompoundStringControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsMultiLine
        {
            set
            {
                unsafe
                {
                    Module1.CompoundStringControl_SetIsMultiline((NativeApi.CompoundStringControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsTextWrap
        {
            set
            {
                unsafe
                {
                    Module1.CompoundStringControl_SetIsTextWrap((NativeApi.CompoundStringControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        /// <summary>
        /// Maps to the native SetVerticalStretch call.
        /// </summary>
        public bool IsStretchHeight
        {
            set
            {
                unsafe
                {
                    Module1.CompoundStringControl_SetVerticalStretch((NativeApi.CompoundStringControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        unsafe internal NativeApi.CompoundStringControl* UiControl() => (NativeApi.CompoundStringControl*)(GetUiObject());
    }

    public partial class ColorSelectControl : NumericInputControl
    {
        /// <summary>
        /// Inherits every numeric member from NumericInputControl and adds only the RGB switch.
        /// </summary>
        public ColorSelectControl()
            : this(null)
        {
        }

        public bool IsRgbUsed
        {
            set
            {
                unsafe
                {
                    Module1.ColorSelectControl_SetRgbUsed((NativeApi.ColorSelectControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        unsafe internal NativeApi.ColorSelectControl* UiControl() => (NativeApi.ColorSelectControl*)(GetUiObject());
    }

    public partial class PathControl : CompoundStringControl
    {
        EventStorage<BaseEventArgs> _esFullPathChanged;

        /// <summary>
        /// Bit flags that can be combined; for example, Local | Recent gives 0x12. ButtonMode does
        /// not cast this enum but converts it with Module1.ConvertPathButtonModeToNative.
        /// </summary>
        [Flags]
        public enum PathControlButtonMode
        {
            None = 0,
            Local = 0x2,
            Embedded = 0x4,
            Pdm = 0x8,
            Recent = 0x10,
        }

        /// <summary>
        /// Cast straight to the native mode in Mode and IsDirectoryNeeded, so these values must
        /// match the native enum.
        /// </summary>
        public enum SelectMode
        {
            OpenFile = 0x0,
            OpenDirectory = 0x1,
            SaveFile = 0x2,
        }

        /// <summary>
        /// True switches the control to OpenDirectory mode, false to OpenFile.
        /// </summary>
        public bool IsDirectoryNeeded
        {
            set
            {
                unsafe
                {
                    // SaveFile cannot be reached through this property; set Mode for that.
                    Module1.PathControl_SetMode((NativeApi.PathControl*)GetUiObject(), (NativeApi.PathControlMode)(value ? PathControl.SelectMode.OpenDirectory : PathControl.SelectMode.OpenFile));
                    KeepAlive();
                }
            }
        }

        public bool IsLibraryResolutionOn
        {
            set
            {
                unsafe
                {
                    Module1.PathControl_SetIsLibraryResolutionOn((NativeApi.PathControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public bool IsRelativeToCurDocumentOn
        {
            set
            {
                unsafe
                {
                    Module1.PathControl_SetIsRelativeToCurDocumentOn((NativeApi.PathControl*)GetUiObject(), value);
                    KeepAlive();
                }
            }
        }

        public PathControl.SelectMode Mode
        {
            set
            {
                unsafe
                {
                    Module1.PathControl_SetMode((NativeApi.PathControl*)GetUiObject(), (NativeApi.PathControlMode)value);
                    KeepAlive();
                }
            }
        }

        public PathControl.PathControlButtonMode ButtonMode
        {
            set
            {
                unsafe
                {
                    // Converted by Module1 instead of cast, unlike the other enum setters in this
                    // document.
                    Module1.PathControl_SetButtonMode((NativeApi.PathControl*)GetUiObject(), Module1.ConvertPathButtonModeToNative(value));
                    KeepAlive();
                }
            }
        }

        unsafe internal NativeApi.PathControl* UiControl() => (NativeApi.PathControl*)(GetUiObject());
    }

    public partial class MaterialControl : CompoundStringControl
    {
        public MaterialControlFilter Filter
        {
            set
            {
                unsafe
                {
                    // The managed filter, button mode and state enums are cast directly to their
                    // native counterparts.
                    Module1.MaterialControl_SetMaterialFilter((NativeApi.MaterialControl*)GetUiObject(), (NativeApi.MaterialControlFilter)value);
                    KeepAlive();
                }
            }
        }

        public MaterialControlButtonMode PathButtonMode
        {
            set
            {
                unsafe
                {
                    Module1.MaterialControl_SetMaterialPathButtonMode((NativeApi.MaterialControl*)GetUiObject(), (NativeApi.MaterialControlButtonMode)value);
                    KeepAlive();
                }
            }
        }

        public MaterialControlState MaterialStateOverride
        {
            set
            {
                unsafe
                {
                    Module1.MaterialControl_SetMaterialStateOverride((NativeApi.MaterialControl*)GetUiObject(), (NativeApi.MaterialControlState)value);
                    KeepAlive();
                }
            }
        }

        public MaterialControlState EffectiveMaterialState
        {
            get
            {
                unsafe
                {
                    // Read back from the native side and cast to the managed enum.
                    // MaterialStateOverride itself can only be written.
                    MaterialControlState result = (MaterialControlState)(Module1.MaterialControl_GetEffectiveMaterialState((NativeApi.MaterialControl*)GetUiObject()));
                    KeepAlive();
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        unsafe internal NativeApi.MaterialControl* UiControl() => (NativeApi.MaterialControl*)(GetUiObject());
    }

    public partial class FontNameControl : CompoundStringControl
    {
        /// <summary>
        /// Adds only the typed native pointer here.
        /// </summary>
        unsafe internal NativeApi.FontNameControl* UiControl() => (NativeApi.FontNameControl*)(GetUiObject());
    }
}
