// Stand-in of the CAD host's native UI toolkit (ObjectSelect natives): not the host, only enough of it for this library's wrappers to run.
using System;
using System.Collections.Generic;
using HostStandIn;
using SelroLia.Dialogs;
using SelroLia.Model;

// The object select control keeps "Mode", its filter (list "Filter", released with the control),
// its objects (list "Objects" of model objects), its selected rows (list "Selection"), the user's
// text and the matches shown for it ("Text", list "Matches"), its create menu (list "CreateMenu")
// and its tool buttons (list "Buttons" of ButtonControl objects whose "Control" is the control).
internal partial class Module1
{
    internal static unsafe int ObjectSelectControl_GetMode(NativeApi.ObjectSelectControl* c) => Toolkit.Of(c).Get("Mode", 0);
    internal static unsafe void ObjectSelectControl_SetMode(NativeApi.ObjectSelectControl* c, int mode) => Toolkit.Of(c).Set("Mode", mode);

    internal static unsafe NativeApi.IObjectSelectControlFilter* ObjectSelectControl_GetFilter(NativeApi.ObjectSelectControl* c)
    {
        List<object> filter = Toolkit.Of(c).List("Filter");
        return filter.Count == 0 ? null : Toolkit.Ptr<NativeApi.IObjectSelectControlFilter>((NativeObject)filter[0]);
    }

    /// <summary>The control holds a reference to its filter and drops the one to the filter it had.</summary>
    internal static unsafe void ObjectSelectControl_SetFilter(NativeApi.ObjectSelectControl* c, NativeApi.IObjectSelectControlFilter* f)
    {
        List<object> filter = Toolkit.Of(c).List("Filter");
        NativeObject next = Toolkit.Of(f);
        if (next != null)
        {
            Toolkit.AddRef(next);
        }
        foreach (object old in filter)
        {
            Toolkit.ReleaseRef((NativeObject)old);
        }
        filter.Clear();
        if (next != null)
        {
            filter.Add(next);
        }
    }

    internal static unsafe int ObjectSelectControl_GetObjectCount(NativeApi.ObjectSelectControl* c) => Toolkit.Of(c).List("Objects").Count;
    internal static unsafe ModelObject ObjectSelectControl_GetObjectAt(NativeApi.ObjectSelectControl* c, int pos) => (ModelObject)Toolkit.Of(c).List("Objects")[pos];

    internal static unsafe void ObjectSelectControl_InsertButton(NativeApi.ObjectSelectControl* c, int pos, string id, string toolTip, Icon icon, bool visible, bool enabled, bool appearPressed, bool forSingleObjectMode)
    {
        NativeObject o = Toolkit.Of(c);
        NativeObject b = Toolkit.Of(Toolkit.Create("ButtonControl"));
        b.Set("Control", o);
        b.Set("Id", id);
        b.Set("ToolTip", toolTip);
        b.Set("Icon", icon);
        b.Set("IsVisible", visible);
        b.Set("IsEnabled", enabled);
        b.Set("AppearPressed", appearPressed);
        b.Set("IsForSingleObjectMode", forSingleObjectMode);
        o.List("Buttons").Insert(pos, b);
    }

    internal static unsafe void ObjectSelectControl_RemoveButton(NativeApi.ObjectSelectControl* c, int pos)
    {
        NativeObject b = Button(c, pos);
        Toolkit.Of(c).List("Buttons").RemoveAt(pos);
        Toolkit.ReleaseRef(b);
    }

    private static unsafe NativeObject Button(NativeApi.ObjectSelectControl* c, int pos) => (NativeObject)Toolkit.Of(c).List("Buttons")[pos];
    internal static unsafe NativeApi.BaseControl* ObjectSelectControl_GetButton(NativeApi.ObjectSelectControl* c, int pos) => Toolkit.Ptr<NativeApi.BaseControl>(Button(c, pos));

    /// <summary>The position of a tool button in its object select control.</summary>
    internal static unsafe int edu(NativeApi.BaseControl* button)
    {
        NativeObject b = Toolkit.Of(button);
        return b.Get<NativeObject>("Control").List("Buttons").IndexOf(b);
    }

    /// <summary>Sets a button property, then tells the control's button subscribers which one changed.</summary>
    private static unsafe void SetButtonProperty(NativeApi.ObjectSelectControl* c, int pos, string name, object value, int prop)
    {
        NativeObject b = Button(c, pos);
        b.Set(name, value);
        Toolkit.Notify(Toolkit.Of(c), "Subscriber_ObjectSelectControlButton", s => NotifyButtonUpdated(Toolkit.Ptr<NativeApi.BaseControl>(b), c, prop));
    }

    internal static unsafe void ObjectSelectControl_SetButtonId(NativeApi.ObjectSelectControl* c, int pos, string id) => SetButtonProperty(c, pos, "Id", id, 108);
    internal static unsafe void ObjectSelectControl_SetButtonToolTip(NativeApi.ObjectSelectControl* c, int pos, string toolTip) => SetButtonProperty(c, pos, "ToolTip", toolTip, 105);
    internal static unsafe void ObjectSelectControl_SetButtonVisible(NativeApi.ObjectSelectControl* c, int pos, bool visible) => SetButtonProperty(c, pos, "IsVisible", visible, 111);
    internal static unsafe void ObjectSelectControl_SetButtonEnabled(NativeApi.ObjectSelectControl* c, int pos, bool enabled) => SetButtonProperty(c, pos, "IsEnabled", enabled, 112);
    internal static unsafe void ObjectSelectControl_SetButtonAppearPressed(NativeApi.ObjectSelectControl* c, int pos, bool pressed) => SetButtonProperty(c, pos, "AppearPressed", pressed, 202);
    internal static unsafe void ObjectSelectControl_SetButtonIcon(NativeApi.ObjectSelectControl* c, int pos, Icon icon) => Button(c, pos).Set("Icon", icon);
    /// <summary>The tooltip is read again from the host's translations, by the button's id.</summary>
    internal static unsafe void ObjectSelectControl_ReloadButtonTranslation(NativeApi.ObjectSelectControl* c, int pos)
    {
        if (InputHost.Translations.TryGetValue(Button(c, pos).Get<string>("Id") ?? "", out string text))
        {
            SetButtonProperty(c, pos, "ToolTip", text, 105);
        }
    }
    internal static unsafe ATL.AtlHandle* ObjectSelectControl_GetButtonId(NativeApi.ObjectSelectControl* c, int pos) => NewNativeString(Button(c, pos).Get<string>("Id"));
    internal static unsafe ATL.AtlHandle* ObjectSelectControl_GetButtonToolTip(NativeApi.ObjectSelectControl* c, int pos) => NewNativeString(Button(c, pos).Get<string>("ToolTip"));
    internal static unsafe bool ObjectSelectControl_GetButtonVisible(NativeApi.ObjectSelectControl* c, int pos) => Button(c, pos).Get("IsVisible", true);
    internal static unsafe bool ObjectSelectControl_GetButtonEnabled(NativeApi.ObjectSelectControl* c, int pos) => Button(c, pos).Get("IsEnabled", true);
    internal static unsafe bool ObjectSelectControl_GetButtonAppearPressed(NativeApi.ObjectSelectControl* c, int pos) => Button(c, pos).Get("AppearPressed", false);

    // The StateUpdate event block holds "removed" ((model object, previous row) pairs), "created"
    // (rows), "newEditPos", "newSelection" and "oldSelection" (rows).
    internal static unsafe int GetNewEditPos(NativeApi.ObjectSelectControlStateUpdateEvent* e) => Toolkit.Of(e).Get("newEditPos", 0);
    private static unsafe (ModelObject obj, int prevPos)[] Removed(NativeApi.ObjectSelectControlStateUpdateEvent* e) => Toolkit.Of(e).Get("removed", new (ModelObject, int)[0]);
    internal static unsafe int ObjectSelectControlStateUpdateEvent_GetRemovedObjectCount(NativeApi.ObjectSelectControlStateUpdateEvent* e) => Removed(e).Length;
    internal static unsafe ModelObject ObjectSelectControlStateUpdateEvent_GetRemovedObject(NativeApi.ObjectSelectControlStateUpdateEvent* e, int k) => Removed(e)[k].obj;
    internal static unsafe int ObjectSelectControlStateUpdateEvent_GetRemovedObjectPreviousPosition(NativeApi.ObjectSelectControlStateUpdateEvent* e, int k) => Removed(e)[k].prevPos;
    internal static unsafe int ObjectSelectControlStateUpdateEvent_GetCreatedObjectCount(NativeApi.ObjectSelectControlStateUpdateEvent* e) => Toolkit.Of(e).Get("created", new int[0]).Length;
    internal static unsafe int ObjectSelectControlStateUpdateEvent_GetCreatedObject(NativeApi.ObjectSelectControlStateUpdateEvent* e, int k) => Toolkit.Of(e).Get<int[]>("created")[k];
    internal static unsafe int ObjectSelectControlStateUpdateEvent_GetSelectedRowCount(NativeApi.ObjectSelectControlStateUpdateEvent* e, bool newSel) => Toolkit.Of(e).Get(newSel ? "newSelection" : "oldSelection", new int[0]).Length;
    internal static unsafe int ObjectSelectControlStateUpdateEvent_GetSelectedRow(NativeApi.ObjectSelectControlStateUpdateEvent* e, bool newSel, int k) => Toolkit.Of(e).Get<int[]>(newSel ? "newSelection" : "oldSelection")[k];

    // Filters: the simple filter base keeps "UserText"; the document filter keeps its "Document",
    // the document's objects as it last read them (list "Cache", dropped on a flush) and "Cursor".
    internal static unsafe ATL.AtlHandle* GetFilterUserText(NativeApi.ObjectSelectControlFilterBase* f) => NewNativeString(Toolkit.Of(f).Get<string>("UserText"));

    /// <summary>The simple filter base keeps the text and starts its source over (the glue's ResetAnyObjectFilter).</summary>
    internal static unsafe void ObjectSelectControlFilterBase_Reset(NativeApi.ObjectSelectControlFilterBase* f, string userText, bool flushCache)
    {
        NativeObject o = Toolkit.Of(f);
        o.Set("UserText", userText);
        if (flushCache)
        {
            o.List("Cache").Clear();
        }
        ResetAnyObjectFilter((SelroLia.Dialogs.ApiObjectSelectControlFilterBase*)f);
    }

    /// <summary>
    /// The simple filter base's match: the next object of its source (the filter's GetNextAnyObject)
    /// whose name starts with the user's text, case aside, and that its CanMatchObject accepts.
    /// Returns Match with the object, or NoMoreMatches with null when the source has no more. Module1
    /// holds no glue for these two virtuals, so the managed filter is asked directly.
    /// </summary>
    internal static unsafe int ObjectSelectControlFilterBase_GetNextMatch(NativeApi.ObjectSelectControlFilterBase* f, ref ObjectSelectControlPlainObject result)
    {
        var filter = (ObjectSelectControlFilterSimple)UiObject.FromNative((NativeApi.ApiObject*)f);
        string text = Toolkit.Of(f).Get("UserText", string.Empty);
        for (ObjectSelectControlPlainObject next; (next = filter.GetNextAnyObject()) != null;)
        {
            if (next.ModelObject.Name.StartsWith(text, StringComparison.OrdinalIgnoreCase) && filter.CanMatchObject(next))
            {
                result = next;
                return (int)ObjectSelectControlGetNextMatchResult.Match;
            }
        }
        result = null;
        return (int)ObjectSelectControlGetNextMatchResult.NoMoreMatches;
    }

    internal static unsafe void SetFilterDocument(NativeApi.ObjectSelectControlFilterFromDoc* f, CTfw32Doc* doc, bool flushCache)
    {
        NativeObject o = Toolkit.Of(f);
        o.Set("Document", Toolkit.Of(doc));
        if (flushCache)
        {
            o.List("Cache").Clear();
        }
    }

    internal static unsafe bool ObjectSelectControlFilterFromDoc_IsValidState(NativeApi.ObjectSelectControlFilterFromDoc* f) => Toolkit.Of(f).Get<NativeObject>("Document") != null;
    internal static unsafe void ObjectSelectControlFilterFromDoc_ResetAnyObject(NativeApi.ObjectSelectControlFilterFromDoc* f) => Toolkit.Of(f).Set("Cursor", 0);

    /// <summary>The next object of the cache, which an empty cache first reads from the document; null after the last.</summary>
    internal static unsafe ModelObject ObjectSelectControlFilterFromDoc_GetNextAnyObject(NativeApi.ObjectSelectControlFilterFromDoc* f)
    {
        NativeObject o = Toolkit.Of(f);
        List<object> cache = o.List("Cache");
        NativeObject doc = o.Get<NativeObject>("Document");
        if (cache.Count == 0 && doc != null)
        {
            cache.AddRange(doc.Get<Document>("Document").Objects);
        }
        int cursor = o.Get("Cursor", 0);
        if (cursor >= cache.Count)
        {
            return null;
        }
        o.Set("Cursor", cursor + 1);
        return (ModelObject)cache[cursor];
    }
}
