using System;

/// <summary>
/// Glue of the select control's item notifications: the toolkit calls these for a
/// Subscriber_SelectControl, and each one reaches the wrapper's item cache.
/// </summary>
internal partial class Module1
{
    internal static unsafe void RaiseItemInserted(SelroLia.Dialogs.Subscriber_SelectControl* self, NativeApi.SelectControl* control, int pos)
    {
        (SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control, false) as SelroLia.Dialogs.SelectControl)?.OnItemInserted(pos);
    }
    internal static unsafe void RaiseItemRemoved(SelroLia.Dialogs.Subscriber_SelectControl* self, NativeApi.SelectControl* control, int pos)
    {
        (SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control, false) as SelroLia.Dialogs.SelectControl)?.OnItemRemoved(pos);
    }
    internal static unsafe void RaiseItemInfoChanged(SelroLia.Dialogs.Subscriber_SelectControl* self, NativeApi.SelectControl* control, int pos, uint flags)
    {
        (SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control, false) as SelroLia.Dialogs.SelectControl)?.OnItemInfoChanged(pos, flags);
    }
}
