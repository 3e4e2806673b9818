// Stand-in of the CAD host's native UI toolkit (Select natives): not the host, only enough of it for this library's jobs to run.
using System;
using System.Collections.Generic;

internal partial class Module1
{
    internal static extern unsafe bool SelectControlGetItemEnabled(NativeApi.SelectControl* p0, int p1);
    internal static extern unsafe bool SelectControlGetItemVisible(NativeApi.SelectControl* p0, int p1);
    internal static extern unsafe void SelectControlReloadItemTranslation(NativeApi.SelectControl* p0, int p1);
    internal static extern unsafe void SelectControlRemoveItem(NativeApi.SelectControl* p0, int p1);
    internal static extern unsafe void SelectControlSetItemEnabled(NativeApi.SelectControl* p0, int p1, bool p2);
    internal static extern unsafe void SelectControlSetItemVisible(NativeApi.SelectControl* p0, int p1, bool p2);
    internal static extern unsafe void SelectControlSetSelectedIndex(NativeApi.SelectControl* p0, int p1);
    internal static extern unsafe void SelectControlSetShowModeSwitchLink(NativeApi.SelectControl* p0, bool p1);
    internal static extern unsafe int SelectControlGetSelectedIndex(NativeApi.SelectControl* p0);
}
