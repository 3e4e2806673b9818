// Stand-in of the CAD host's native UI toolkit (Select natives): not the host, only enough of it for this library's wrappers to run.
using System;
using HostStandIn;

/// <summary>
/// A select control keeps its items in List("Items") (SelectControlItem objects holding Id, Text,
/// HintText, IsEnabled, IsVisible, HasIcon), "SelectedIndex" (-1 when nothing is selected; it
/// follows its item across inserts and removals), the allowed-mode mask "AllowedModes" and the
/// current "Mode". Item changes are told to the Subscriber_SelectControl subscribers.
/// </summary>
internal partial class Module1
{
    // Codes of OnItemInfoChanged: which property of an item changed.
    private const uint ItemText = 1000, ItemHintText = 1001, ItemEnabled = 1007, ItemVisible = 1008, ItemId = 1010;

    private static unsafe NativeObject SelectItem(NativeApi.SelectControl* c, int pos) => (NativeObject)Toolkit.Of(c).List("Items")[pos];

    private static unsafe void SetSelectItemProp(NativeApi.SelectControl* c, int pos, string name, object v, uint code)
    {
        SelectItem(c, pos).Set(name, v);
        Toolkit.Notify(Toolkit.Of(c), "Subscriber_SelectControl", s => RaiseItemInfoChanged((SelroLia.Dialogs.Subscriber_SelectControl*)s, c, pos, code));
    }

    internal static unsafe int SelectControlGetItemCount(NativeApi.SelectControl* c) => Toolkit.Of(c).List("Items").Count;
    internal static unsafe ATL.AtlHandle* SelectControlGetItemText(NativeApi.SelectControl* c, int pos) => NewNativeString(SelectItem(c, pos).Get<string>("Text"));
    internal static unsafe ATL.AtlHandle* SelectControlGetItemHintText(NativeApi.SelectControl* c, int pos) => NewNativeString(SelectItem(c, pos).Get<string>("HintText"));
    internal static unsafe ATL.AtlHandle* SelectControlGetItemId(NativeApi.SelectControl* c, int pos) => NewNativeString(SelectItem(c, pos).Get<string>("Id"));
    internal static unsafe bool SelectControlGetItemEnabled(NativeApi.SelectControl* c, int pos) => SelectItem(c, pos).Get("IsEnabled", true);
    internal static unsafe bool SelectControlGetItemVisible(NativeApi.SelectControl* c, int pos) => SelectItem(c, pos).Get("IsVisible", true);
    internal static unsafe void SelectControlSetItemText(NativeApi.SelectControl* c, int pos, string v) => SetSelectItemProp(c, pos, "Text", v, ItemText);
    internal static unsafe void SelectControlSetItemHintText(NativeApi.SelectControl* c, int pos, string v) => SetSelectItemProp(c, pos, "HintText", v, ItemHintText);
    internal static unsafe void SelectControlSetItemId(NativeApi.SelectControl* c, int pos, string v) => SetSelectItemProp(c, pos, "Id", v, ItemId);
    internal static unsafe void SelectControlSetItemEnabled(NativeApi.SelectControl* c, int pos, bool v) => SetSelectItemProp(c, pos, "IsEnabled", v, ItemEnabled);
    internal static unsafe void SelectControlSetItemVisible(NativeApi.SelectControl* c, int pos, bool v) => SetSelectItemProp(c, pos, "IsVisible", v, ItemVisible);
    internal static unsafe void SelectControlSetItemIcon(NativeApi.SelectControl* c, int pos, bool hasIcon) => SelectItem(c, pos).Set("HasIcon", hasIcon);
    internal static unsafe void SelectControlSetShowModeSwitchLink(NativeApi.SelectControl* c, bool v) => Toolkit.Of(c).Set("ShowModeSwitchLink", v);
    internal static unsafe uint SelectControlGetAllowedModes(NativeApi.SelectControl* c) => Toolkit.Of(c).Get("AllowedModes", 0u);
    internal static unsafe void SelectControlSetAllowedModes(NativeApi.SelectControl* c, uint modes) => Toolkit.Of(c).Set("AllowedModes", modes);
    internal static unsafe int SelectControlGetSelectedIndex(NativeApi.SelectControl* c) => Toolkit.Of(c).Get("SelectedIndex", -1);

    /// <summary>Inserts an item; a selection at or after pos moves with its item.</summary>
    internal static unsafe void SelectControlInsertItem(NativeApi.SelectControl* c, int pos, string id, string text, string hintText)
    {
        NativeObject o = Toolkit.Of(c);
        NativeObject item = Toolkit.Of(Toolkit.Create("SelectControlItem"));
        item.Set("Id", id);
        item.Set("Text", text);
        item.Set("HintText", hintText);
        o.List("Items").Insert(pos, item);
        int selected = o.Get("SelectedIndex", -1);
        if (selected >= pos)
        {
            o.Set("SelectedIndex", selected + 1);
        }
        Toolkit.Notify(Toolkit.Of(c), "Subscriber_SelectControl", s => RaiseItemInserted((SelroLia.Dialogs.Subscriber_SelectControl*)s, c, pos));
    }

    /// <summary>Removes an item; removing the selected one selects nothing, a later selection moves back with its item.</summary>
    internal static unsafe void SelectControlRemoveItem(NativeApi.SelectControl* c, int pos)
    {
        NativeObject o = Toolkit.Of(c);
        NativeObject item = SelectItem(c, pos);
        o.List("Items").RemoveAt(pos);
        Toolkit.ReleaseRef(item);
        Toolkit.Notify(Toolkit.Of(c), "Subscriber_SelectControl", s => RaiseItemRemoved((SelroLia.Dialogs.Subscriber_SelectControl*)s, c, pos));
        int selected = o.Get("SelectedIndex", -1);
        if (selected == pos)
        {
            SelectControlSetSelectedIndex(c, -1);
        }
        else if (selected > pos)
        {
            o.Set("SelectedIndex", selected - 1);
        }
    }

    /// <summary>An index outside the items selects nothing. A change of the selected item raises SelectedItemChanged.</summary>
    internal static unsafe void SelectControlSetSelectedIndex(NativeApi.SelectControl* c, int pos)
    {
        NativeObject o = Toolkit.Of(c);
        if (pos < 0 || pos >= o.List("Items").Count)
        {
            pos = -1;
        }
        if (o.Get("SelectedIndex", -1) != pos)
        {
            o.Set("SelectedIndex", pos);
            Toolkit.Raise(o, "SelectedItemChanged", "value", pos);
        }
    }

    /// <summary>Takes the item's text from the host's translation of its id, when there is one.</summary>
    internal static unsafe void SelectControlReloadItemTranslation(NativeApi.SelectControl* c, int pos)
    {
        string id = SelectItem(c, pos).Get<string>("Id");
        if (id != null && InputHost.Translations.TryGetValue(id, out string text))
        {
            SelectControlSetItemText(c, pos, text);
        }
    }
}
