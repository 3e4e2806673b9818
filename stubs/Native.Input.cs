// Stand-in of the CAD host's native UI toolkit (Input natives): not the host, only enough of it for this library's wrappers to run.
using System;
using System.Collections.Generic;
using System.Globalization;
using HostStandIn;
using Flags = NativeApi.InputControlBase.AdditionalButtonUpdateFlags;

internal partial class Module1
{
    // Common input behaviour. The shown text is "Text"; the value list is the list "ValueList" (texts).
    internal static unsafe void InputControl_ClearOriginalValueIsFromUser(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).Set("IsUserValue", false);
    internal static unsafe bool InputControl_IsUserValue(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).Get("IsUserValue", false);
    internal static unsafe void InputControl_SetValid(NativeApi.InputControlBase* p0, bool p1) => Toolkit.Of(p0).Set("IsValid", p1);
    internal static unsafe void InputControl_SetManyValues(NativeApi.InputControlBase* p0, bool p1) => Toolkit.Of(p0).Set("IsManyValues", p1);
    internal static unsafe void InputControl_SetAutocomplete(NativeApi.InputControlBase* p0, bool p1) => Toolkit.Of(p0).Set("IsAutocomplete", p1);
    internal static unsafe void InputControl_SetFocusLostBehavior(NativeApi.InputControlBase* p0, NativeApi.InputControlFocusLostBehavior p1) => Toolkit.Of(p0).Set("FocusLostBehavior", p1);
    internal static unsafe void InputControl_SetValueListMode(NativeApi.InputControlBase* p0, NativeApi.InputControlValueListMode p1) => Toolkit.Of(p0).Set("ValueListMode", p1);
    internal static unsafe void InputControl_EndUserEdit(NativeApi.InputControlBase* p0, bool p1) => InputToolkit.EndEdit(Toolkit.Of(p0), p1);
    internal static unsafe void InputControl_Select(NativeApi.InputControlBase* p0, int p1, int p2) => InputToolkit.Select(Toolkit.Of(p0), p1, p2);
    internal static unsafe void InputControl_SelectAll(NativeApi.InputControlBase* p0) => InputToolkit.Select(Toolkit.Of(p0), 0, InputToolkit.Text(Toolkit.Of(p0)).Length);
    internal static unsafe void InputControl_DeselectAll(NativeApi.InputControlBase* p0) => InputToolkit.Select(Toolkit.Of(p0), Toolkit.Of(p0).Get("SelectionStart", 0), 0);
    internal static unsafe int InputControl_GetSelectionStart(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).Get("SelectionStart", 0);
    internal static unsafe int InputControl_GetSelectionLength(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).Get("SelectionLength", 0);

    internal static unsafe int InputControl_GetValueListItemCount(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).List("ValueList").Count;
    internal static unsafe ATL.AtlHandle* InputControl_GetValueListItemText(NativeApi.InputControlBase* p0, int p1) => NewNativeString((string)Toolkit.Of(p0).List("ValueList")[p1]);
    internal static unsafe void InputControl_InsertValueListItem(NativeApi.InputControlBase* p0, int p1, string p2) => InputToolkit.InsertValueListItem(Toolkit.Of(p0), p1, p2);
    internal static unsafe void InputControl_RemoveValueListItem(NativeApi.InputControlBase* p0, int p1) => InputToolkit.RemoveValueListItem(Toolkit.Of(p0), p1);
    internal static unsafe void InputControl_ClearValueList(NativeApi.InputControlBase* p0) { Toolkit.Of(p0).List("ValueList").Clear(); Toolkit.Of(p0).Set("CurrentValueListIndex", -1); }
    internal static unsafe int InputControl_GetCurrentValueListIndex(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).Get("CurrentValueListIndex", -1);
    internal static unsafe void InputControl_SetCurrentValueListIndex(NativeApi.InputControlBase* p0, int p1) => InputToolkit.Pick(Toolkit.Of(p0), p1);

    // Additional buttons: the list "AdditionalButtons" of {Id, ToolTip, IsVisible, IsEnabled, HasIcon};
    // each change is told to the Subscriber_InputControlBase subscribers.
    internal static unsafe int InputControl_GetAdditionalButtonCount(NativeApi.InputControlBase* p0) => Toolkit.Of(p0).List("AdditionalButtons").Count;
    internal static unsafe void InputControl_InsertAdditionalButton(NativeApi.InputControlBase* p0, int p1, string id, string toolTip, bool visible, bool enabled)
    {
        NativeObject o = Toolkit.Of(p0);
        o.List("AdditionalButtons").Insert(p1, new Dictionary<string, object> { ["Id"] = id, ["ToolTip"] = toolTip, ["IsVisible"] = visible, ["IsEnabled"] = enabled });
        Toolkit.Notify(o, "Subscriber_InputControlBase", s => ForwardAdditionalButtonsAdded((SelroLia.Dialogs.Subscriber_InputControlBase*)s, p0, p1, 1));
    }
    internal static unsafe void InputControl_RemoveAdditionalButton(NativeApi.InputControlBase* p0, int p1)
    {
        NativeObject o = Toolkit.Of(p0);
        o.List("AdditionalButtons").RemoveAt(p1);
        Toolkit.Notify(o, "Subscriber_InputControlBase", s => ForwardAdditionalButtonsRemoved((SelroLia.Dialogs.Subscriber_InputControlBase*)s, p0, p1, 1));
    }
    internal static unsafe ATL.AtlHandle* InputControl_GetAdditionalButtonId(NativeApi.InputControlBase* p0, int p1) => NewNativeString((string)InputToolkit.Button(Toolkit.Of(p0), p1)["Id"]);
    internal static unsafe ATL.AtlHandle* InputControl_GetAdditionalButtonToolTip(NativeApi.InputControlBase* p0, int p1) => NewNativeString((string)InputToolkit.Button(Toolkit.Of(p0), p1)["ToolTip"]);
    internal static unsafe bool InputControl_IsAdditionalButtonVisible(NativeApi.InputControlBase* p0, int p1) => (bool)InputToolkit.Button(Toolkit.Of(p0), p1)["IsVisible"];
    internal static unsafe bool InputControl_IsAdditionalButtonEnabled(NativeApi.InputControlBase* p0, int p1) => (bool)InputToolkit.Button(Toolkit.Of(p0), p1)["IsEnabled"];
    internal static unsafe void InputControl_SetAdditionalButtonId(NativeApi.InputControlBase* p0, int p1, string p2) => InputToolkit.SetButton(Toolkit.Of(p0), p1, "Id", p2, Flags.Id);
    internal static unsafe void InputControl_SetAdditionalButtonToolTip(NativeApi.InputControlBase* p0, int p1, string p2) => InputToolkit.SetButton(Toolkit.Of(p0), p1, "ToolTip", p2, Flags.Tooltip);
    internal static unsafe void InputControl_SetAdditionalButtonVisible(NativeApi.InputControlBase* p0, int p1, bool p2) => InputToolkit.SetButton(Toolkit.Of(p0), p1, "IsVisible", p2, Flags.VisibleState);
    internal static unsafe void InputControl_SetAdditionalButtonEnabled(NativeApi.InputControlBase* p0, int p1, bool p2) => InputToolkit.SetButton(Toolkit.Of(p0), p1, "IsEnabled", p2, Flags.EnabledState);
    internal static unsafe void InputControl_SetAdditionalButtonIcon(NativeApi.InputControlBase* p0, int p1, bool hasIcon) => InputToolkit.Button(Toolkit.Of(p0), p1)["HasIcon"] = hasIcon;
    /// <summary>The tooltip is read again from the host's translations, by the button's id.</summary>
    internal static unsafe void InputControl_ReloadAdditionalButtonTranslation(NativeApi.InputControlBase* p0, int p1)
    {
        NativeObject o = Toolkit.Of(p0);
        if (InputHost.Translations.TryGetValue((string)InputToolkit.Button(o, p1)["Id"] ?? "", out string text))
        {
            InputToolkit.SetButton(o, p1, "ToolTip", text, Flags.Tooltip);
        }
    }

    // Numeric input: "Value" (absent when there is none), "Min"/"Max" (default -inf/+inf), steps and rounding.
    internal static unsafe void NumericInputControl_SetValue(NativeApi.NumericInputControl* p0, double p1) { InputToolkit.Store(Toolkit.Of(p0), p1); Toolkit.Of(p0).Set("IsUserValue", false); }
    internal static unsafe void NumericInputControl_ClearValue(NativeApi.NumericInputControl* p0) => InputToolkit.ClearValue(Toolkit.Of(p0));
    internal static unsafe bool NumericInputControl_HasValue(NativeApi.NumericInputControl* p0) => Toolkit.Of(p0).Props.ContainsKey("Value");
    internal static unsafe double NumericInputControl_GetClampedValue(NativeApi.NumericInputControl* p0) => InputToolkit.Clamp(Toolkit.Of(p0), InputToolkit.Current(Toolkit.Of(p0)));
    internal static unsafe bool NumericInputControl_IsValueInRange(NativeApi.NumericInputControl* p0) => InputToolkit.Clamp(Toolkit.Of(p0), InputToolkit.Current(Toolkit.Of(p0))) == InputToolkit.Current(Toolkit.Of(p0));
    internal static unsafe void NumericInputControl_SetMin(NativeApi.NumericInputControl* p0, double p1, bool p2) => InputToolkit.SetBound(Toolkit.Of(p0), "Min", p1, p2);
    internal static unsafe void NumericInputControl_SetMax(NativeApi.NumericInputControl* p0, double p1, bool p2) => InputToolkit.SetBound(Toolkit.Of(p0), "Max", p1, p2);
    internal static unsafe void NumericInputControl_SetPrecision(NativeApi.NumericInputControl* p0, double p1) => Toolkit.Of(p0).Set("Precision", p1);
    internal static unsafe void NumericInputControl_SetIntegral(NativeApi.NumericInputControl* p0, bool p1) => Toolkit.Of(p0).Set("IsIntegral", p1);
    internal static unsafe void NumericInputControl_SetAutoFormat(NativeApi.NumericInputControl* p0, bool p1) => Toolkit.Of(p0).Set("IsAutoFormat", p1);
    internal static unsafe void NumericInputControl_SetHasUpDown(NativeApi.NumericInputControl* p0, bool p1) => Toolkit.Of(p0).Set("HasUpDown", p1);
    internal static unsafe void NumericInputControl_SetAutoApplyByTimeout(NativeApi.NumericInputControl* p0, bool p1) => Toolkit.Of(p0).Set("AutoApplyByTimeout", p1);
    internal static unsafe void NumericInputControl_SetAllowVariable(NativeApi.NumericInputControl* p0, bool p1) => Toolkit.Of(p0).Set("AllowVariable", p1);
    /// <summary>The third argument (always false from the wrapper) changes nothing here.</summary>
    internal static unsafe void NumericInputControl_SetIncrementStep(NativeApi.NumericInputControl* p0, double p1, bool p2) => Toolkit.Of(p0).Set("IncrementStep", p1);
    internal static unsafe void NumericInputControl_SetUserIncrementStep(NativeApi.NumericInputControl* p0, double p1) => Toolkit.Of(p0).Set("UserIncrementStep", p1);
    internal static unsafe void NumericInputControl_SetSpinStepAction(NativeApi.NumericInputControl* p0, NativeApi.SpinStepAction p1) => Toolkit.Of(p0).Set("SpinStepAction", p1);
    internal static unsafe void NumericInputControl_Increment(NativeApi.NumericInputControl* p0, bool p1) => InputToolkit.Step(Toolkit.Of(p0), Toolkit.Of(p0).Get("IncrementStep", 1.0), p1);
    internal static unsafe void NumericInputControl_Decrement(NativeApi.NumericInputControl* p0, bool p1) => InputToolkit.Step(Toolkit.Of(p0), -Toolkit.Of(p0).Get("IncrementStep", 1.0), p1);
    internal static unsafe bool NumericInputControl_CanIncrement(NativeApi.NumericInputControl* p0) => InputToolkit.Current(Toolkit.Of(p0)) < Toolkit.Of(p0).Get("Max", double.PositiveInfinity);
    internal static unsafe bool NumericInputControl_CanDecrement(NativeApi.NumericInputControl* p0) => InputToolkit.Current(Toolkit.Of(p0)) > Toolkit.Of(p0).Get("Min", double.NegativeInfinity);
    internal static unsafe void NumericInputControl_UserIncrement(NativeApi.NumericInputControl* p0, int p1) => InputToolkit.UserIncrement(Toolkit.Of(p0), p1);
    internal static unsafe bool NumericInputControl_CanUserIncrement(NativeApi.NumericInputControl* p0, bool p1) => InputToolkit.CanUserIncrement(Toolkit.Of(p0), p1);
    internal static unsafe void NumericInputControl_SetDefaultValue(NativeApi.NumericInputControl* p0, double p1) { Toolkit.Of(p0).Set("DefaultValue", p1); Toolkit.Of(p0).Props.Remove("DefaultVariable"); }
    internal static unsafe void NumericInputControl_SetDefaultVariable(NativeApi.NumericInputControl* p0, string name, double value) { Toolkit.Of(p0).Set("DefaultValue", value); Toolkit.Of(p0).Set("DefaultVariable", name); }
    internal static unsafe bool NumericInputControl_HasDefaultValue(NativeApi.NumericInputControl* p0) => Toolkit.Of(p0).Props.ContainsKey("DefaultValue");
    internal static unsafe void NumericInputControl_ClearDefaultValue(NativeApi.NumericInputControl* p0) { Toolkit.Of(p0).Props.Remove("DefaultValue"); Toolkit.Of(p0).Props.Remove("DefaultVariable"); }
    /// <summary>A bound variable is shown by its name and gives its value; a null name unbinds it.</summary>
    internal static unsafe void NumericInputControl_SetVariable(NativeApi.NumericInputControl* p0, string name, double value)
    {
        NativeObject o = Toolkit.Of(p0);
        if (name == null)
        {
            o.Props.Remove("Variable");
            o.Set("Text", o.Props.ContainsKey("Value") ? InputToolkit.Format(o.Get("Value", 0.0)) : "");
            return;
        }
        o.Set("Value", value);
        o.Set("Variable", name);
        o.Set("Text", name);
    }

    internal static unsafe void ColorSelectControl_SetRgbUsed(NativeApi.ColorSelectControl* p0, bool p1) => Toolkit.Of(p0).Set("IsRgbUsed", p1);

    internal static unsafe void CompoundStringControl_SetIsExplodeOn(NativeApi.CompoundStringControl* p0, bool p1) => Toolkit.Of(p0).Set("IsExplodeOn", p1);
    internal static unsafe void CompoundStringControl_SetIsMultiline(NativeApi.CompoundStringControl* p0, bool p1) => Toolkit.Of(p0).Set("IsMultiline", p1);
    internal static unsafe void CompoundStringControl_SetIsTextWrap(NativeApi.CompoundStringControl* p0, bool p1) => Toolkit.Of(p0).Set("IsTextWrap", p1);
    internal static unsafe void CompoundStringControl_SetIsVariableOn(NativeApi.CompoundStringControl* p0, bool p1) => Toolkit.Of(p0).Set("IsVariableOn", p1);
    internal static unsafe void CompoundStringControl_SetVerticalStretch(NativeApi.CompoundStringControl* p0, bool p1) => Toolkit.Of(p0).Set("VerticalStretch", p1);

    internal static unsafe void PathControl_SetButtonMode(NativeApi.PathControl* p0, NativeApi.PathControlButtonMode p1) => Toolkit.Of(p0).Set("ButtonMode", p1);
    internal static unsafe void PathControl_SetIsLibraryResolutionOn(NativeApi.PathControl* p0, bool p1) => Toolkit.Of(p0).Set("IsLibraryResolutionOn", p1);
    internal static unsafe void PathControl_SetIsRelativeToCurDocumentOn(NativeApi.PathControl* p0, bool p1) => Toolkit.Of(p0).Set("IsRelativeToCurDocumentOn", p1);
    internal static unsafe void PathControl_SetMode(NativeApi.PathControl* p0, NativeApi.PathControlMode p1) => Toolkit.Of(p0).Set("Mode", p1);

    internal static unsafe void MaterialControl_SetMaterialFilter(NativeApi.MaterialControl* p0, NativeApi.MaterialControlFilter p1) => Toolkit.Of(p0).Set("Filter", p1);
    internal static unsafe void MaterialControl_SetMaterialPathButtonMode(NativeApi.MaterialControl* p0, NativeApi.MaterialControlButtonMode p1) => Toolkit.Of(p0).Set("PathButtonMode", p1);
    internal static unsafe void MaterialControl_SetMaterialStateOverride(NativeApi.MaterialControl* p0, NativeApi.MaterialControlState p1) => Toolkit.Of(p0).Set("MaterialStateOverride", p1);
    /// <summary>
    /// The override when one is set; else the toolkit's own state: None without text, ValidName
    /// for a name of the host's material library, InvalidName otherwise.
    /// </summary>
    internal static unsafe NativeApi.MaterialControlState MaterialControl_GetEffectiveMaterialState(NativeApi.MaterialControl* p0)
    {
        NativeObject o = Toolkit.Of(p0);
        NativeApi.MaterialControlState state = o.Get("MaterialStateOverride", NativeApi.MaterialControlState.None);
        if (state != NativeApi.MaterialControlState.None)
        {
            return state;
        }
        string text = InputToolkit.Text(o);
        return text.Length == 0 ? NativeApi.MaterialControlState.None : InputHost.MaterialLibrary.Contains(text) ? NativeApi.MaterialControlState.ValidName : NativeApi.MaterialControlState.InvalidName;
    }
}

namespace HostStandIn
{
    /// <summary>The input controls' rules the toolkit owns: editing, selection, value list, numbers.</summary>
    internal static class InputToolkit
    {
        internal static string Text(NativeObject o) => o.Get<string>("Text") ?? "";

        internal static bool IsNumeric(NativeObject o) => o.Kind == "NumericInputControl" || o.Kind == "ColorSelectControl";

        internal static string Format(double v) => v.ToString(CultureInfo.InvariantCulture);

        private static bool IsNumber(string text, out double v) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v);

        /// <summary>The selection stays inside the text.</summary>
        internal static void Select(NativeObject o, int start, int length)
        {
            int len = Text(o).Length;
            start = Math.Max(0, Math.Min(start, len));
            o.Set("SelectionStart", start);
            o.Set("SelectionLength", Math.Max(0, Math.Min(length, len - start)));
        }

        /// <summary>The user types: the text shows at once, the caret goes to its end.</summary>
        internal static void Type(NativeObject o, string text)
        {
            if (!o.Get("IsEditing", false))
            {
                o.Set("OriginalText", Text(o));
                o.Set("IsEditing", true);
            }
            o.Set("Text", text);
            Select(o, text.Length, 0);
            if (!IsNumeric(o))
            {
                Toolkit.Raise(o, "TextChanged");
                if (o.Get("IsExplodeOn", false))
                {
                    Toolkit.Raise(o, "ExplodedStringChanged");
                }
            }
            if (o.Get("IsAutocomplete", false))
            {
                Toolkit.Raise(o, "AutocompleteFilling");
            }
        }

        /// <summary>Ends the user's edit: applied, a number becomes the value; reverted, the old text comes back.</summary>
        internal static void EndEdit(NativeObject o, bool apply)
        {
            if (!o.Get("IsEditing", false))
            {
                return;
            }
            o.Set("IsEditing", false);
            string original = o.Get<string>("OriginalText");
            o.Props.Remove("OriginalText");
            if (!apply)
            {
                o.Set("Text", original);
                Toolkit.Raise(o, "ChangesReverted");
                return;
            }
            Apply(o, original);
        }

        /// <summary>
        /// Applies the edit's text: a numeric control takes it as its value. Text that is no number
        /// is refused: the text before the edit comes back and nothing is raised.
        /// </summary>
        internal static void Apply(NativeObject o, string original)
        {
            double v = 0;
            if (IsNumeric(o) && !IsNumber(Text(o), out v))
            {
                o.Set("Text", original);
                return;
            }
            o.Set("IsUserValue", true);
            if (IsNumeric(o))
            {
                Store(o, v);
                Toolkit.Raise(o, "ValueChanged", "value", o.Get("Value", 0.0));
            }
            Toolkit.Raise(o, "ChangesApplied");
        }

        /// <summary>The focus left a control in edit: its FocusLostBehavior says whether the edit is applied, and ended.</summary>
        internal static void FocusLost(NativeObject o)
        {
            var behavior = o.Get("FocusLostBehavior", NativeApi.InputControlFocusLostBehavior.None);
            if (!o.Get("IsEditing", false) || behavior == NativeApi.InputControlFocusLostBehavior.None)
            {
                return;
            }
            if (behavior == NativeApi.InputControlFocusLostBehavior.EndUserEdit)
            {
                EndEdit(o, true);
                return;
            }
            Apply(o, o.Get<string>("OriginalText"));
            o.Set("OriginalText", Text(o));
        }

        /// <summary>Items inserted or removed before the current item keep it current.</summary>
        internal static void InsertValueListItem(NativeObject o, int pos, string text)
        {
            o.List("ValueList").Insert(pos, text);
            int current = o.Get("CurrentValueListIndex", -1);
            if (current >= pos)
            {
                o.Set("CurrentValueListIndex", current + 1);
            }
        }

        internal static void RemoveValueListItem(NativeObject o, int pos)
        {
            o.List("ValueList").RemoveAt(pos);
            int current = o.Get("CurrentValueListIndex", -1);
            o.Set("CurrentValueListIndex", current == pos ? -1 : current > pos ? current - 1 : current);
        }

        /// <summary>Makes an item current (-1: none) and shows it: a numeric control takes it as its value, and refuses an item that is no number.</summary>
        internal static void Pick(NativeObject o, int index)
        {
            List<object> list = o.List("ValueList");
            if (index < -1 || index >= list.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            double v = 0;
            if (index >= 0 && IsNumeric(o) && !IsNumber((string)list[index], out v))
            {
                return;
            }
            o.Set("CurrentValueListIndex", index);
            if (index >= 0)
            {
                if (IsNumeric(o))
                {
                    Store(o, v);
                }
                else
                {
                    o.Set("Text", list[index]);
                }
            }
        }

        internal static Dictionary<string, object> Button(NativeObject o, int pos) => (Dictionary<string, object>)o.List("AdditionalButtons")[pos];

        internal static unsafe void SetButton(NativeObject o, int pos, string name, object value, NativeApi.InputControlBase.AdditionalButtonUpdateFlags flag)
        {
            Button(o, pos)[name] = value;
            Toolkit.Notify(o, "Subscriber_InputControlBase", s => Module1.ForwardAdditionalButtonsUpdated((SelroLia.Dialogs.Subscriber_InputControlBase*)s, (NativeApi.InputControlBase*)o.Address, pos, 1, flag));
        }

        // Numbers. The value is kept as given (it may lie outside the range); ClampedValue clamps it.

        /// <summary>The value, else the default value, else 0.</summary>
        internal static double Current(NativeObject o) => o.Get("Value", o.Get("DefaultValue", 0.0));

        internal static double Clamp(NativeObject o, double v) => Math.Max(o.Get("Min", double.NegativeInfinity), Math.Min(o.Get("Max", double.PositiveInfinity), v));

        /// <summary>Keeps a value: rounded to a whole number when integral, and to the precision's multiple.</summary>
        internal static void Store(NativeObject o, double v)
        {
            if (o.Get("IsIntegral", false))
            {
                v = Math.Round(v, MidpointRounding.AwayFromZero);
            }
            double precision = o.Get("Precision", 0.0);
            if (precision > 0)
            {
                v = (double)((decimal)Math.Round(v / precision, MidpointRounding.AwayFromZero) * (decimal)precision);
            }
            o.Set("Value", v);
            o.Props.Remove("Variable");
            o.Set("Text", Format(v));
        }

        internal static void ClearValue(NativeObject o)
        {
            o.Props.Remove("Value");
            o.Props.Remove("Variable");
            o.Set("Text", "");
        }

        internal static void Step(NativeObject o, double delta, bool respectRange)
        {
            double v = Current(o) + delta;
            Store(o, respectRange ? Clamp(o, v) : v);
        }

        /// <summary>
        /// A new bound; with rescale the value keeps its place in the range (clamped when either
        /// range is unbounded or empty).
        /// </summary>
        internal static void SetBound(NativeObject o, string name, double bound, bool rescale)
        {
            double oldMin = o.Get("Min", double.NegativeInfinity), oldMax = o.Get("Max", double.PositiveInfinity);
            o.Set(name, bound);
            if (rescale && o.Props.ContainsKey("Value"))
            {
                double min = o.Get("Min", double.NegativeInfinity), width = o.Get("Max", double.PositiveInfinity) - min, oldWidth = oldMax - oldMin;
                double v = o.Get("Value", 0.0);
                bool finite = !double.IsInfinity(width) && !double.IsInfinity(oldWidth) && oldWidth != 0;
                Store(o, finite ? min + (v - oldMin) * width / oldWidth : Clamp(o, v));
            }
        }

        private static bool ByList(NativeObject o) => o.Get("SpinStepAction", NativeApi.SpinStepAction.Default) == NativeApi.SpinStepAction.ByList;

        /// <summary>The user's spin: through the value list (ByList), else by the user step (the increment step when unset), kept in range.</summary>
        internal static void UserIncrement(NativeObject o, int count)
        {
            if (ByList(o))
            {
                int last = o.List("ValueList").Count - 1;
                if (last >= 0)
                {
                    Pick(o, Math.Max(0, Math.Min(last, o.Get("CurrentValueListIndex", -1) + count)));
                }
                return;
            }
            Step(o, count * o.Get("UserIncrementStep", o.Get("IncrementStep", 1.0)), true);
        }

        internal static bool CanUserIncrement(NativeObject o, bool forward)
        {
            if (ByList(o))
            {
                int current = o.Get("CurrentValueListIndex", -1);
                return forward ? current < o.List("ValueList").Count - 1 : current > 0;
            }
            double v = Current(o);
            return forward ? v < o.Get("Max", double.PositiveInfinity) : v > o.Get("Min", double.NegativeInfinity);
        }
    }
}
