// Stand-in of the CAD host's native UI toolkit: the calls every control shares (UiBase, Native)
// over the stand-in's object table. Not the host; no window is shown.
using System;
using System.Linq;
using HostStandIn;

internal static unsafe partial class UiBase
{
    private static NativeObject O(NativeApi.BaseControl* c) => Toolkit.Of(c);

    internal static int BaseControl_IndexInParent(NativeApi.BaseControl* c)
    {
        NativeObject o = O(c);
        return o.Parent == null ? -1 : o.Parent.Children.IndexOf(o);
    }
    internal static void BaseControl_SetLabelPosition(NativeApi.BaseControl* c, NativeApi.ControlLabelPosition v) => O(c).Set("LabelPosition", v);
    internal static void BaseControl_SetAutoAddLabelColon(NativeApi.BaseControl* c, bool v) => O(c).Set("AutoAddLabelColon", v);
    internal static void BaseControl_SetHintDelay(NativeApi.BaseControl* c, int v) => O(c).Set("HintDelay", v);
    internal static void BaseControl_SetHintDuration(NativeApi.BaseControl* c, int v) => O(c).Set("HintDuration", v);
    internal static void BaseControl_SetLocalizationMode(NativeApi.BaseControl* c, NativeApi.ControlLocalizationMode v) => O(c).Set("LocalizationMode", v);
    internal static void BaseControl_DisableLocalization(NativeApi.BaseControl* c) => O(c).Set("LocalizationMode", NativeApi.ControlLocalizationMode.Disable);
    internal static void BaseControl_SetIsVisible(NativeApi.BaseControl* c, bool v) => O(c).Set("IsVisible", v);
    internal static bool BaseControl_GetIsEnabled(NativeApi.BaseControl* c) => O(c).Get("IsEnabled", true);
    internal static void BaseControl_SetIsEnabled(NativeApi.BaseControl* c, bool v) => O(c).Set("IsEnabled", v);
    internal static void BaseControl_SetIsReadOnly(NativeApi.BaseControl* c, bool v) => O(c).Set("IsReadOnly", v);
    internal static void BaseControl_SetIsRequired(NativeApi.BaseControl* c, bool v) => O(c).Set("IsRequired", v);
    internal static void BaseControl_SetIsRequirementMet(NativeApi.BaseControl* c, bool v) => O(c).Set("IsRequirementMet", v);
    internal static void BaseControl_SetLockMode(NativeApi.BaseControl* c, NativeApi.ToolVisibility v) => O(c).Set("LockMode", v);
    internal static void BaseControl_SetLockPadding(NativeApi.BaseControl* c, bool v) => O(c).Set("LockPadding", v);
    internal static void BaseControl_SetLabelPadding(NativeApi.BaseControl* c, NativeApi.ControlLabelPadding v) => O(c).Set("LabelPadding", v);
    internal static void BaseControl_SetHorizontalAlignment(NativeApi.BaseControl* c, NativeApi.ControlHorizontalAlignment v) => O(c).Set("HorizontalAlignment", v);
    internal static double BaseControl_GetMinWidth(NativeApi.BaseControl* c) => O(c).Get("MinWidth", 0.0);
    internal static void BaseControl_SetMinWidth(NativeApi.BaseControl* c, double v) => O(c).Set("MinWidth", v);
    internal static double BaseControl_GetMaxWidth(NativeApi.BaseControl* c) => O(c).Get("MaxWidth", double.PositiveInfinity);
    internal static void BaseControl_SetMaxWidth(NativeApi.BaseControl* c, double v) => O(c).Set("MaxWidth", v);
    internal static double BaseControl_GetMinHeight(NativeApi.BaseControl* c) => O(c).Get("MinHeight", 0.0);
    internal static void BaseControl_SetMinHeight(NativeApi.BaseControl* c, double v) => O(c).Set("MinHeight", v);
    internal static double BaseControl_GetMaxHeight(NativeApi.BaseControl* c) => O(c).Get("MaxHeight", double.PositiveInfinity);
    internal static void BaseControl_SetMaxHeight(NativeApi.BaseControl* c, double v) => O(c).Set("MaxHeight", v);

    internal static void BaseControl_SetLockState(NativeApi.BaseControl* c, NativeApi.CheckState v) => O(c).Set("LockState", v);

    internal static void BaseControl_Focus(NativeApi.BaseControl* c)
    {
        NativeObject o = O(c);
        if (o.Get("IsFocused", false))
        {
            return;
        }
        o.Set("IsFocused", true);
        Toolkit.Raise(o, "GotFocus");
        Toolkit.Raise(o, "FocusChanged", "value", true);
    }

    internal static void BaseControl_CallSetterIsActive(NativeApi.BaseControl* c, bool v)
    {
        NativeObject o = O(c);
        if (o.Get("IsActive", false) == v)
        {
            return;
        }
        o.Set("IsActive", v);
        Toolkit.Raise(o, v ? "Activated" : "Deactivated");
        Toolkit.Raise(o, "ActiveChanged", "value", v);
    }

    /// <summary>The control's context menu, as the host defined it (User.SetContextMenu); null when none.</summary>
    internal static NativeApi.Menu* BaseControl_GetContextMenu(NativeApi.BaseControl* c)
    {
        NativeObject o = O(c);
        return o.List("ContextMenu").Count == 0 ? null : Toolkit.Ptr<NativeApi.Menu>((NativeObject)o.List("ContextMenu")[0]);
    }

    internal static void BaseControl_ShowContextMenu(NativeApi.BaseControl* c) => O(c).Set("ContextMenuShown", true);

    internal static void BaseControl_RemoveAllEventHandlers(NativeApi.BaseControl* c, bool recursive)
    {
        NativeObject o = O(c);
        foreach (Subscription s in o.Events.ToList())
        {
            Toolkit.Unsubscribe(o, s.Id);
        }
        if (recursive)
        {
            foreach (NativeObject child in o.Children)
            {
                BaseControl_RemoveAllEventHandlers(Toolkit.Ptr<NativeApi.BaseControl>(child), true);
            }
        }
    }

    internal static void BaseControl_Subscribe(NativeApi.BaseControl* c, NativeApi.INotifications* s) => O(c).Subscribers.Add((IntPtr)s);
    internal static void BaseControl_Unsubscribe(NativeApi.BaseControl* c, NativeApi.INotifications* s) => O(c).Subscribers.Remove((IntPtr)s);

    // Calls below are the toolkit's own, used by the wrappers' constructors, children and events.

    internal static string BaseControl_GetId(NativeApi.BaseControl* c) => O(c).Get<string>("Id");
    internal static void BaseControl_SetId(NativeApi.BaseControl* c, string id) => O(c).Set("Id", id);
    internal static void BaseControl_SetCustomLocalizationId(NativeApi.BaseControl* c, string id, bool inherit)
    {
        NativeObject o = O(c);
        o.Set("CustomLocalizationId", id);
        o.Set("LocalizationMode", inherit ? NativeApi.ControlLocalizationMode.ByCustomIdInherit : NativeApi.ControlLocalizationMode.ByCustomId);
    }
    internal static int BaseControl_GetChildrenCount(NativeApi.BaseControl* c) => O(c).Children.Count;
    internal static NativeApi.BaseControl* BaseControl_GetChild(NativeApi.BaseControl* c, int pos) => Toolkit.Ptr<NativeApi.BaseControl>(O(c).Children[pos]);

    /// <summary>
    /// Inserts a child (taken from its old parent first; one already in this parent moves, to the
    /// end at most) and tells the subscribers after.
    /// </summary>
    internal static void BaseControl_InsertChild(NativeApi.BaseControl* c, int pos, NativeApi.BaseControl* child)
    {
        NativeObject o = O(c), ch = O(child);
        if (pos < 0 || pos > o.Children.Count)
        {
            throw new ArgumentOutOfRangeException(nameof(pos));
        }
        Toolkit.AddRef(ch);
        if (ch.Parent != null)
        {
            BaseControl_RemoveChild(Toolkit.Ptr<NativeApi.BaseControl>(ch.Parent), ch.Parent.Children.IndexOf(ch));
        }
        pos = Math.Min(pos, o.Children.Count);
        o.Children.Insert(pos, ch);
        ch.Parent = o;
        Toolkit.Notify(o, "Subscriber_BaseControl", s => Module1.ForwardChildAdded((SelroLia.Dialogs.Subscriber_BaseControl*)s, c, pos));
    }

    /// <summary>Tells the subscribers before the child goes, then drops the parent's reference.</summary>
    internal static void BaseControl_RemoveChild(NativeApi.BaseControl* c, int pos)
    {
        NativeObject o = O(c);
        NativeObject ch = o.Children[pos];
        Toolkit.Notify(o, "Subscriber_BaseControl", s => Module1.ForwardChildRemoving((SelroLia.Dialogs.Subscriber_BaseControl*)s, c, pos));
        o.Children.RemoveAt(pos);
        ch.Parent = null;
        Toolkit.ReleaseRef(ch);
    }

    internal static void BaseControl_MoveChildren(NativeApi.BaseControl* c, int oldPos, int newPos, int count)
    {
        NativeObject o = O(c);
        var moved = o.Children.GetRange(oldPos, count);
        o.Children.RemoveRange(oldPos, count);
        o.Children.InsertRange(newPos, moved);
        Toolkit.Notify(o, "Subscriber_BaseControl", s => Module1.ForwardChildrenMoved((SelroLia.Dialogs.Subscriber_BaseControl*)s, c, oldPos, newPos, count));
    }

    internal static IntPtr BaseControl_AddEventHandler(NativeApi.BaseControl* c, string name, IntPtr storageCell, Action<IntPtr, IntPtr> dispatch, Action<IntPtr> release)
        => Toolkit.Subscribe(O(c), name, storageCell, dispatch, release);
    internal static void BaseControl_RemoveEventHandler(NativeApi.BaseControl* c, IntPtr id) => Toolkit.Unsubscribe(O(c), id);
    internal static void BaseControl_SuppressEvents(NativeApi.BaseControl* c) => O(c).Suppressed++;
    internal static void BaseControl_ResumeEvents(NativeApi.BaseControl* c) => O(c).Suppressed--;
}

internal static unsafe class Native
{
    internal static void SelroLia_DisposeObject(NativeApi.ApiObject* obj) => Toolkit.ReleaseRef(Toolkit.Of(obj));
}
