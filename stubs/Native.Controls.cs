// Stand-in of the CAD host's native UI toolkit (Controls natives): not the host, only enough of it for this library's jobs to run.
using System;
using System.Collections.Generic;

internal partial class Module1
{
    internal static extern unsafe void SliderControlSetLinkedInputControl(NativeApi.SliderControl* p0, NativeApi.NumericInputControl* p1);
    internal static extern unsafe void SliderControlSetStep(NativeApi.SliderControl* p0, double p1);
    internal static extern unsafe void SliderControlSetValue(NativeApi.SliderControl* p0, double p1);
    internal static extern unsafe void SliderControlSetVisualStep(NativeApi.SliderControl* p0, double p1);
    internal static extern unsafe void StaticTextControlSetTextAlignment(NativeApi.StaticTextControl* p0, NativeApi.ControlHorizontalAlignment p1);
    internal static extern unsafe void TabControlSetBorderVisible(NativeApi.TabControl* p0, bool p1);
    internal static extern unsafe void TabControlSetSelectedIndex(NativeApi.TabControl* p0, int p1);
    internal static extern unsafe void TabControlSetTabsPlacement(NativeApi.TabControl* p0, NativeApi.TabsPlacement p1);
    internal static extern unsafe void ToggleControlSetCheckState(NativeApi.ToggleControl* p0, NativeApi.CheckState p1);
    internal static extern unsafe void ToggleControlSetThreeState(NativeApi.ToggleControl* p0, bool p1);
    internal static extern unsafe void ToggleControlSetType(NativeApi.ToggleControl* p0, NativeApi.ToggleControlType p1);
    internal static extern unsafe NativeApi.CheckState ToggleControlGetCheckState(NativeApi.ToggleControl* p0);
}
