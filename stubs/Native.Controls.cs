// Stand-in of the CAD host's native UI toolkit (Controls natives): not the host, only enough of it for this library's wrappers to run.
using System;
using System.Collections.Generic;
using HostStandIn;

internal partial class Module1
{
    /// <summary>A linked slider takes its range from the numeric input ("Min"/"Max"); null unlinks.</summary>
    internal static unsafe void SliderControlSetLinkedInputControl(NativeApi.SliderControl* p0, NativeApi.NumericInputControl* p1) => Toolkit.Of(p0).Set("LinkedInput", Toolkit.Of(p1));
    internal static unsafe void SliderControlSetRange(NativeApi.SliderControl* p0, double min, double max)
    {
        NativeObject o = Toolkit.Of(p0);
        o.Set("Min", min);
        o.Set("Max", max);
    }
    internal static unsafe void SliderControlSetStep(NativeApi.SliderControl* p0, double p1) => Toolkit.Of(p0).Set("Step", p1);
    internal static unsafe void SliderControlSetValue(NativeApi.SliderControl* p0, double p1) => Toolkit.Of(p0).Set("Value", SliderKeepInRange(Toolkit.Of(p0), p1));
    internal static unsafe void SliderControlSetVisualStep(NativeApi.SliderControl* p0, double p1) => Toolkit.Of(p0).Set("VisualStep", p1);

    /// <summary>The slider's rule: a value is kept within its range, or within the linked input's range.</summary>
    internal static double SliderKeepInRange(NativeObject slider, double value)
    {
        NativeObject range = slider.Get<NativeObject>("LinkedInput") ?? slider;
        return Math.Max(range.Get("Min", double.NegativeInfinity), Math.Min(range.Get("Max", double.PositiveInfinity), value));
    }

    internal static unsafe void StaticTextControlSetText(NativeApi.StaticTextControl* p0, string text) => Toolkit.Of(p0).Set("Text", text);
    internal static unsafe void StaticTextControlSetTextAlignment(NativeApi.StaticTextControl* p0, NativeApi.ControlHorizontalAlignment p1) => Toolkit.Of(p0).Set("TextAlignment", p1);
    internal static unsafe void TabControlSetBorderVisible(NativeApi.TabControl* p0, bool p1) => Toolkit.Of(p0).Set("IsBorderVisible", p1);
    internal static unsafe void TabControlSetSelectedIndex(NativeApi.TabControl* p0, int p1) => Toolkit.Of(p0).Set("SelectedIndex", p1);
    internal static unsafe void TabControlSetTabsPlacement(NativeApi.TabControl* p0, NativeApi.TabsPlacement p1) => Toolkit.Of(p0).Set("TabsPlacement", p1);
    internal static unsafe void ToggleControlSetText(NativeApi.ToggleControl* p0, string text) => Toolkit.Of(p0).Set("Text", text);
    internal static unsafe void ToggleControlSetCheckState(NativeApi.ToggleControl* p0, NativeApi.CheckState p1) => Toolkit.Of(p0).Set("CheckState", p1);
    internal static unsafe void ToggleControlSetThreeState(NativeApi.ToggleControl* p0, bool p1) => Toolkit.Of(p0).Set("IsThreeState", p1);
    internal static unsafe void ToggleControlSetType(NativeApi.ToggleControl* p0, NativeApi.ToggleControlType p1) => Toolkit.Of(p0).Set("Type", p1);
    internal static unsafe NativeApi.CheckState ToggleControlGetCheckState(NativeApi.ToggleControl* p0) => Toolkit.Of(p0).Get("CheckState", NativeApi.CheckState.Unchecked);
}
