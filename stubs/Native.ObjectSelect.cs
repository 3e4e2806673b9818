// Stand-in of the CAD host's native UI toolkit (ObjectSelect natives): not the host, only enough of it for this library's jobs to run.
using System;
using System.Collections.Generic;

internal partial class Module1
{
    internal static extern unsafe ATL.AtlHandle* GetFilterUserText(NativeApi.ObjectSelectControlFilterBase* p0);
    internal static extern unsafe int GetNewEditPos(NativeApi.ObjectSelectControlStateUpdateEvent* p0);
    internal static extern unsafe void SetFilterDocument(NativeApi.ObjectSelectControlFilterFromDoc* p0, CTfw32Doc* p1, bool p2);
}
