// Stand-in of the CAD host's native UI toolkit (List natives): not the host, only enough of it for this library's wrappers to run.
// A list keeps its rows as "ListRow" objects in List("Rows") (flags Selected and Expanded, Id, Parent) and each value a
// cell holds in a role as a "ListItemState" block in the row's List("Cells") (props Column, Role); the header row's values
// (text, width coefficient, tree column, default alignment) are such blocks in the list's List("Headers"). A list shown
// over a model (List("Model")) keeps blank rows and asks the model for its cells through Module1's glue.
// A ListItemState block starts with its kind tag (int) and holds the value at offset 8: -1 empty, 0 text (a native
// string), 1 integer, 2 real number, 3 bool, 4 CheckState, 5 image, 6 alignment, 7 colour (ARGB).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using HostStandIn;
using NativeApi;
using Role = SelroLia.Dialogs.ListItemRole;

internal partial class Module1
{
    private static unsafe NativeObject ListOf(void* p) => Toolkit.Of(p);

    // Cell values.
    internal static unsafe int* GetAlignmentStorage(ListItemState* s) => (int*)((byte*)s + 8);
    internal static unsafe Image* GetImageStorage(ListItemState* s) => (Image*)((byte*)s + 8);
    internal static unsafe void ListItemState_SetText(ListItemState* s, string text) { *(IntPtr*)((byte*)s + 8) = (IntPtr)NewNativeString(text); *(int*)s = 0; }
    internal static unsafe void ListItemState_SetInteger(ListItemState* s, int value) { *(int*)((byte*)s + 8) = value; *(int*)s = 1; }
    internal static unsafe void ListItemState_SetReal(ListItemState* s, double value) { *(double*)((byte*)s + 8) = value; *(int*)s = 2; }
    internal static unsafe void ListItemState_SetBool(ListItemState* s, bool value) { *(bool*)((byte*)s + 8) = value; *(int*)s = 3; }
    internal static unsafe void ListItemState_SetCheckState(ListItemState* s, CheckState value) { *(CheckState*)((byte*)s + 8) = value; *(int*)s = 4; }
    internal static unsafe void ListItemState_SetColor(ListItemState* s, Color* value) { *(Color*)((byte*)s + 8) = *value; *(int*)s = 7; }
    /// <summary>A new image; the stand-in draws nothing, so an image is a bare native block.</summary>
    internal static unsafe void Image_Create(Image* image) => *(IntPtr*)image = Marshal.AllocHGlobal(8);
    /// <summary>Takes the image over: the source is left empty.</summary>
    internal static unsafe void ConstructImage(Image* target, Image* source)
    {
        *(IntPtr*)target = *(IntPtr*)source;
        *(IntPtr*)source = IntPtr.Zero;
    }
    internal static unsafe void DestroyReleasable(std.ReleasableHandle* image)
    {
        if (*(IntPtr*)image != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(*(IntPtr*)image);
        }
        *(IntPtr*)image = IntPtr.Zero;
    }
    internal static unsafe int eqh(std.ImageHandleBase* image) => image != null && *(IntPtr*)image != IntPtr.Zero ? 1 : 0;
    /// <summary>Text (tag 0) frees its native string.</summary>
    internal static unsafe void ResetListItemStateFirst(ListItemState* s)
    {
        Marshal.FreeHGlobal(*(IntPtr*)((byte*)s + 8));
        *(int*)s = -1;
    }
    /// <summary>Numbers (tags 1, 2) hold nothing to free; higher tags go on down the chain.</summary>
    internal static unsafe void DispatchListItemStateFromSecond(ListItemState* s, ae.__l2.ButtonStateOwner* owner)
    {
        if (*(int*)s <= 2)
        {
            *(int*)*(ListItemState**)owner = -1;
        }
        else
        {
            DispatchListItemStateB(s, owner);
        }
    }
    /// <summary>The colour (tag 7), the last kind, is a plain value.</summary>
    internal static unsafe void DispatchListItemStateE(ListItemState* s, ae.__l2.ButtonStateOwner* owner) => *(int*)*(ListItemState**)owner = -1;

    /// <summary>The managed value of a cell value (null for none or an empty one).</summary>
    internal static unsafe object GetListItemData(ListItemState* s, ListItemRole role, bool nullIfEmpty)
    {
        byte* v = (byte*)s + 8;
        switch (s == null ? -1 : *(int*)s)
        {
            case 0: return ReadNativeString(*(ATL.AtlHandle**)v, nullIfEmpty);
            case 1: return *(int*)v;
            case 2: return *(double*)v;
            case 3: return *(bool*)v;
            case 4: return ConvertCheckState(*(CheckState*)v);
            case 5: return GetIconFromImage((Image*)v);
            case 6: return (SelroLia.Dialogs.ListItemAlignment)(*(int*)v);
            case 7: return System.Drawing.Color.FromArgb(*(int*)v);
            default: return null;
        }
    }

    // List settings.
    internal static unsafe void ListControl_SetSelectionMode(ListControl* p, ListControlSelectionMode mode)
    {
        NativeObject list = ListOf(p);
        list.Set("SelectionMode", mode);
        if (mode != ListControlSelectionMode.MultiRow)
        {
            ListState.All(list).Where(r => r.Get("Selected", false)).Skip(1).ToList().ForEach(r => r.Props.Remove("Selected"));
        }
    }
    internal static unsafe void ListControl_SetEditMode(ListControl* p, ListControlEditMode mode) => ListOf(p).Set("EditMode", mode);
    internal static unsafe void ListControl_SetGridLinesVisibility(ListControl* p, GridLinesVisibility v) => ListOf(p).Set("GridLinesVisibility", v);
    internal static unsafe void ListControl_SetColumnsHeaderVisible(ListControl* p, bool v) => ListOf(p).Set("ColumnsHeaderVisible", v);
    internal static unsafe void ListControl_SetStretchHeight(ListControl* p, bool v) => ListOf(p).Set("StretchHeight", v);
    internal static unsafe void ListControl_SetHierarchyOn(ListControl* p, bool v) => ListOf(p).Set("HierarchyOn", v);
    /// <summary>Turned on, every row without an id gets a new unique one.</summary>
    internal static unsafe void ListControl_SetIdMappingOn(ListControl* p, bool v)
    {
        NativeObject list = ListOf(p);
        list.Set("IdMappingOn", v);
        ListState.All(list).Where(r => v && !r.Props.ContainsKey("Id")).ToList().ForEach(r => r.Set("Id", ListState.NextId(list)));
    }

    // Selection.
    internal static unsafe int ListControl_GetSelectedRow(ListControl* p, int none) => ListState.Selected(ListOf(p)).DefaultIfEmpty(none).First();
    internal static unsafe void ListControl_SetSelectedRow(ListControl* p, int row) => ListState.Select(ListState.Unselect(ListOf(p)), row);
    internal static unsafe bool ListControl_AddSelectedRow(ListControl* p, int row) => ListState.Select(ListOf(p), row);
    internal static unsafe bool ListControl_RemoveSelectedRow(ListControl* p, int row)
    {
        NativeObject r = ListState.Row(ListOf(p), row);
        return r != null && r.Props.Remove("Selected");
    }
    internal static unsafe void ListControl_ClearSelection(ListControl* p) => ListState.Unselect(ListOf(p));
    internal static unsafe bool ListControl_IsRowSelected(ListControl* p, int row) => ListState.Row(ListOf(p), row)?.Get("Selected", false) ?? false;
    internal static unsafe int ListControl_GetSelectedRowCount(ListControl* p) => ListState.Selected(ListOf(p)).Count;
    internal static unsafe int ListControl_GetSelectedRowAt(ListControl* p, int pos) => ListState.Selected(ListOf(p))[pos];

    // Changes scopes and cell editing.
    internal static unsafe void ListControl_BeginChanges(ListControl* p) => ListOf(p).Set("ChangesScope", ListOf(p).Get("ChangesScope", 0) + 1);
    internal static unsafe void ListControl_EndChanges(ListControl* p) => ListOf(p).Set("ChangesScope", ListOf(p).Get("ChangesScope", 0) - 1);
    internal static unsafe bool ListControl_IsInChangesScope(ListControl* p) => ListOf(p).Get("ChangesScope", 0) > 0;
    internal static unsafe bool ListControl_BeginCellEditing(ListControl* p, int row, int column) => ListState.BeginEdit(ListOf(p), row, column);
    internal static unsafe bool ListControl_EndCellEditing(ListControl* p) => ListState.EndEdit(ListOf(p));

    // Tree and row ids.
    internal static unsafe int ListControl_GetRowById(ListControl* p, long id) => ListState.Rows(ListOf(p)).IndexOf(ListState.RowById(ListOf(p), id));
    internal static unsafe bool ListControl_IsExpanded(ListControl* p, int row) => ListState.IsExpanded(ListOf(p), ListState.Row(ListOf(p), row));
    internal static unsafe bool ListControl_IsExpanded(ListControl* p, long id) => ListState.IsExpanded(ListOf(p), ListState.RowById(ListOf(p), id));
    internal static unsafe void ListControl_SetExpanded(ListControl* p, int row, bool expanded) => ListState.SetExpanded(ListOf(p), ListState.Row(ListOf(p), row), expanded);
    internal static unsafe void ListControl_SetExpanded(ListControl* p, long id, bool expanded) => ListState.SetExpanded(ListOf(p), ListState.RowById(ListOf(p), id), expanded);
    internal static unsafe void ListControl_ExpandAllTheWayTo(ListControl* p, int row) => ListState.ExpandTo(ListOf(p), ListState.Row(ListOf(p), row));
    internal static unsafe void ListControl_ExpandAllTheWayTo(ListControl* p, long id) => ListState.ExpandTo(ListOf(p), ListState.RowById(ListOf(p), id));
    internal static unsafe void ListControl_ExpandAll(ListControl* p) => ListState.All(ListOf(p)).ToList().ForEach(row => ListState.SetExpanded(ListOf(p), row, true));
    internal static unsafe void ListControl_CollapseAll(ListControl* p) => ListState.All(ListOf(p)).ToList().ForEach(row => ListState.SetExpanded(ListOf(p), row, false));

    // Buttons: a button's state change tells the lists observing it, with the property codes of UpdateButtonFromNative.
    private static unsafe NativeObject ListButton(ListControl* p, int pos) => (NativeObject)ListOf(p).List("Buttons")[pos];
    private static unsafe void SetListButtonProp(void* button, string name, object value, int code)
    {
        NativeObject b = Toolkit.Of(button);
        b.Set(name, value);
        b.Subscribers.Where(l => Toolkit.Of(l) != null).ToList().ForEach(l => UpdateListButtonFromNative((ListControlButton*)button, (ListControl*)l, code));
    }
    internal static unsafe int ListControl_GetButtonCount(ListControl* p) => ListOf(p).List("Buttons").Count;
    internal static unsafe BaseControl* ListControl_GetButton(ListControl* p, int pos) => Toolkit.Ptr<BaseControl>(ListButton(p, pos));
    internal static unsafe int ResolveListButton(ListControl* p, ListControlButton* button) => ListOf(p).List("Buttons").IndexOf(Toolkit.Of(button));
    internal static unsafe void ListControl_InsertButton(ListControl* p, int pos, string id)
    {
        NativeObject b = Toolkit.Of(Toolkit.Create("ListControlButton"));
        b.Set("Id", id);
        ListOf(p).List("Buttons").Insert(pos, b);
    }
    /// <summary>A standard button comes with the toolkit's own id and tooltip: the name of its kind.</summary>
    internal static unsafe void ListControl_InsertStandardButton(ListControl* p, int pos, ListControlStandardButton kind)
    {
        ListControl_InsertButton(p, pos, kind.ToString());
        ListButton(p, pos).Set("Standard", kind);
        ListButton(p, pos).Set("ToolTip", kind.ToString());
    }
    internal static unsafe void ListControl_RemoveButton(ListControl* p, int pos)
    {
        NativeObject b = ListButton(p, pos);
        ListOf(p).List("Buttons").RemoveAt(pos);
        Toolkit.ReleaseRef(b);
    }
    internal static unsafe void ListControl_SubscribeButton(ListControl* p, int pos)
    {
        if (!ListButton(p, pos).Subscribers.Contains((IntPtr)p))
        {
            ListButton(p, pos).Subscribers.Add((IntPtr)p);
        }
    }
    internal static unsafe string ListControl_GetButtonToolTip(ListControl* p, int pos) => ListButton(p, pos).Get<string>("ToolTip");
    internal static unsafe bool ListControl_GetButtonVisible(ListControl* p, int pos) => ListButton(p, pos).Get("IsVisible", true);
    internal static unsafe bool ListControl_GetButtonAppearPressed(ListControl* p, int pos) => ListButton(p, pos).Get("AppearPressed", false);
    internal static unsafe void ListControl_SetButtonId(ListControl* p, int pos, string id) => SetListButtonProp((void*)ListButton(p, pos).Address, "Id", id, 108);
    internal static unsafe void ListControl_SetButtonToolTip(ListControl* p, int pos, string toolTip) => SetListButtonProp((void*)ListButton(p, pos).Address, "ToolTip", toolTip, 105);
    internal static unsafe void ListControl_SetButtonIcon(ListControl* p, int pos, bool hasIcon) => ListButton(p, pos).Set("HasIcon", hasIcon);
    /// <summary>The tooltip is read again from the host's translations, by the button's id.</summary>
    internal static unsafe void ListControl_ReloadButtonTranslation(ListControl* p, int pos)
    {
        if (InputHost.Translations.TryGetValue(ListButton(p, pos).Get<string>("Id") ?? "", out string text))
        {
            SetListButtonProp((void*)ListButton(p, pos).Address, "ToolTip", text, 105);
        }
    }
    internal static unsafe bool BaseControl_GetEnabled(BaseControl* b) => Toolkit.Of(b).Get("IsEnabled", true);
    internal static unsafe void BaseControl_SetEnabled(BaseControl* b, bool v) => SetListButtonProp(b, "IsEnabled", v, 112);
    internal static unsafe void BaseControl_SetVisible(BaseControl* b, bool v) => SetListButtonProp(b, "IsVisible", v, 111);
    internal static unsafe void ButtonControl_SetAppearPressed(ButtonControl* b, bool v) => SetListButtonProp(b, "AppearPressed", v, 202);

    // Models. A model tells the lists that show it (its subscribers) of its changes.
    internal static unsafe void ListControl_SetModel(ListControl* p, ListControlModel* model)
    {
        NativeObject list = ListOf(p), old = ListState.Model(list);
        if (old != null)
        {
            old.Subscribers.Remove((IntPtr)p);
            list.List("Model").Clear();
            Toolkit.ReleaseRef(old);
        }
        ListState.RemoveRows(list, 0, ListState.Rows(list).Count);
        list.Set("ColumnCount", 0);
        if (model != null)
        {
            Toolkit.AddRef(ListOf(model));
            list.List("Model").Add(ListOf(model));
            ListOf(model).Subscribers.Add((IntPtr)p);
            ListState.Reset(list);
        }
    }
    /// <summary>The model the list shows: a caller's, else the list's own (made on first ask), whose rows are the list's.</summary>
    internal static unsafe ListControlModel* ListControl_GetModel(ListControl* p)
    {
        NativeObject list = ListOf(p);
        NativeObject m = ListState.Model(list) ?? list.List("OwnModel").Cast<NativeObject>().FirstOrDefault();
        if (m == null)
        {
            m = Toolkit.Of(Toolkit.Create("ListControlModelNative"));
            m.Set("Owner", list);
            list.List("OwnModel").Add(m);
        }
        return Toolkit.Ptr<ListControlModel>(m);
    }
    private static unsafe NativeObject ListModelOwner(ListControlModel* m) => ListOf(m).Get<NativeObject>("Owner");
    internal static unsafe int ListControlModel_GetRowCount(ListControlModel* m) => ListState.Rows(ListModelOwner(m)).Count;
    internal static unsafe int ListControlModel_GetColumnCount(ListControlModel* m) => ListModelOwner(m).Get("ColumnCount", 0);
    internal static unsafe ListItemState* ListControlModel_GetData(ListControlModel* m, int row, int column, ListItemRole role)
        => ListState.Ptr(ListState.CellValue(ListModelOwner(m), row, column, (int)role));
    /// <summary>Takes the value into the owner's cell; false (the value dropped) for a cell it does not have.</summary>
    internal static unsafe bool ListControlModel_SetData(ListControlModel* m, int row, int column, ListItemRole role, ListItemState* data)
    {
        if (ListState.Row(ListModelOwner(m), row) == null || column < 0 || column >= ListModelOwner(m).Get("ColumnCount", 0))
        {
            ListState.Destroy(data);
            return false;
        }
        ListState.PutCell(ListModelOwner(m), row, column, (int)role, data);
        return true;
    }
    internal static unsafe void ListControlModel_SetObserved(ListControlModel* m, bool observed) => ListOf(m).Set("Observed", observed);
    internal static unsafe void ListControlModel_RowsInserted(ListControlModel* m, int pos, int count) => ListState.Viewers(m).ForEach(list => ListState.InsertRows(list, pos, count));
    internal static unsafe void ListControlModel_RowsRemoved(ListControlModel* m, int pos, int count) => ListState.Viewers(m).ForEach(list => ListState.RemoveRows(list, pos, count));
    internal static unsafe void ListControlModel_ColumnsInserted(ListControlModel* m, int pos, int count) => ListState.Viewers(m).ForEach(list => list.Set("ColumnCount", list.Get("ColumnCount", 0) + count));
    internal static unsafe void ListControlModel_ColumnsRemoved(ListControlModel* m, int pos, int count) => ListState.Viewers(m).ForEach(list => list.Set("ColumnCount", Math.Max(0, list.Get("ColumnCount", 0) - count)));
    /// <summary>The lists read cells live: a change needs nothing more.</summary>
    internal static unsafe void ListControlModel_DataChanged(ListControlModel* m, int row, int rowCount, int column, int columnCount, ListItemRole* roles, int roleCount) { }
    internal static unsafe void ListControlModel_DataReset(ListControlModel* m) => ListState.Viewers(m).ForEach(ListState.Reset);

    // Event payloads of the list events.
    internal static unsafe int ListControlEvent_GetRow(BaseEvent* e) => Toolkit.Of(e).Get("row", -1);
    internal static unsafe int ListControlEvent_GetColumn(BaseEvent* e) => Toolkit.Of(e).Get("column", -1);

    // SimpleListControl: the list's own rows and cells.
    internal static unsafe int SimpleListControl_GetRowCount(SimpleListControl* p) => ListState.Rows(ListOf(p)).Count;
    internal static unsafe void SimpleListControl_SetRowCount(SimpleListControl* p, int count)
    {
        int have = ListState.Rows(ListOf(p)).Count;
        ListState.InsertRows(ListOf(p), have, count - have);
        ListState.RemoveRows(ListOf(p), count, have - count);
    }
    internal static unsafe int SimpleListControl_GetColumnCount(SimpleListControl* p) => ListOf(p).Get("ColumnCount", 0);
    /// <summary>Values of columns that are gone go with them.</summary>
    internal static unsafe void SimpleListControl_SetColumnCount(SimpleListControl* p, int count)
    {
        NativeObject list = ListOf(p);
        list.Set("ColumnCount", Math.Max(0, count));
        ListState.All(list).Select(r => r.List("Cells")).Append(list.List("Headers")).ToList().ForEach(values => ListState.Clear(values, v => v.Get("Column", 0) >= count));
    }
    internal static unsafe bool SimpleListControl_GetDefaultButtonHandlersOn(SimpleListControl* p) => ListOf(p).Get("DefaultButtonHandlersOn", false);
    internal static unsafe void SimpleListControl_SetDefaultButtonHandlersOn(SimpleListControl* p, bool v) => ListOf(p).Set("DefaultButtonHandlersOn", v);
    internal static unsafe bool SimpleListControl_GetColorOn(SimpleListControl* p) => ListOf(p).Get("ColorOn", false);
    internal static unsafe void SimpleListControl_SetColorOn(SimpleListControl* p, bool v) => ListOf(p).Set("ColorOn", v);
    /// <summary>pos -1 (or past the end) appends.</summary>
    internal static unsafe void SimpleListControl_InsertRows(SimpleListControl* p, int pos, int count) => ListState.InsertRows(ListOf(p), pos, count);
    internal static unsafe void SimpleListControl_RemoveRows(SimpleListControl* p, int pos, int count) => ListState.RemoveRows(ListOf(p), pos, count);
    internal static unsafe void SimpleListControl_RemoveAll(SimpleListControl* p) => ListState.RemoveRows(ListOf(p), 0, ListState.Rows(ListOf(p)).Count);
    /// <summary>Moves the value into the cell (row -1: the header); an empty value removes the cell's value of that role.</summary>
    internal static unsafe void SimpleListControl_SetItemData(SimpleListControl* p, int row, int column, ListItemRole role, ListItemState* data)
        => ListState.PutCell(ListOf(p), row, column, (int)role, data);
    internal static unsafe Image* SimpleListControl_GetIconImage(SimpleListControl* p, int row, int column)
    {
        NativeObject v = ListState.CellValue(ListOf(p), row, column, (int)Role.IconRole);
        return v == null ? null : GetImageStorage(ListState.Ptr(v));
    }
    internal static unsafe bool SimpleListControl_HasCheckState(SimpleListControl* p, int row, int column) => ListState.CellValue(ListOf(p), row, column, (int)Role.CheckStateRole) != null;
    internal static unsafe CheckState SimpleListControl_GetCheckState(SimpleListControl* p, int row, int column)
    {
        NativeObject v = ListState.CellValue(ListOf(p), row, column, (int)Role.CheckStateRole);
        return v == null ? CheckState.Unchecked : *(CheckState*)((byte*)ListState.Ptr(v) + 8);
    }
    internal static unsafe bool SimpleListControl_HasAlignment(SimpleListControl* p, int row, int column) => ListState.CellValue(ListOf(p), row, column, (int)Role.AlignmentRole) != null;
    /// <summary>The cell's own alignment, else its column's default, else Left.</summary>
    internal static unsafe ListItemAlignment SimpleListControl_GetAlignment(SimpleListControl* p, int row, int column)
        => SimpleListControl_HasAlignment(p, row, column) ? ListState.Alignment(ListOf(p), row, column) : SimpleListControl_GetDefaultAlignment(p, column);
    internal static unsafe bool SimpleListControl_HasDefaultAlignment(SimpleListControl* p, int column) => SimpleListControl_HasAlignment(p, -1, column);
    internal static unsafe ListItemAlignment SimpleListControl_GetDefaultAlignment(SimpleListControl* p, int column) => ListState.Alignment(ListOf(p), -1, column);
    internal static unsafe bool SimpleListControl_IsColumnTree(SimpleListControl* p, int column) => ListState.Cell(ListOf(p), -1, column, (int)Role.ColumnIsTreeRole) is bool tree && tree;
    internal static unsafe void SimpleListControl_SetColumnTree(SimpleListControl* p, int column, bool isTree)
        => ListState.PutCell(ListOf(p), -1, column, (int)Role.ColumnIsTreeRole, s => ListItemState_SetBool(s, isTree));
    /// <summary>1 for a column given none.</summary>
    internal static unsafe double SimpleListControl_GetWidthCoefficient(SimpleListControl* p, int column) => ListState.Cell(ListOf(p), -1, column, (int)Role.WidthCoefficientRole) is double w ? w : 1.0;
    internal static unsafe void SimpleListControl_SetWidthCoefficient(SimpleListControl* p, int column, double value)
        => ListState.PutCell(ListOf(p), -1, column, (int)Role.WidthCoefficientRole, s => ListItemState_SetReal(s, value));
    /// <summary>Ids stay unique: a row that held the id gets a new one.</summary>
    internal static unsafe void SimpleListControl_SetRowId(SimpleListControl* p, int row, long id)
    {
        NativeObject r = ListState.Row(ListOf(p), row) ?? throw new ArgumentOutOfRangeException(nameof(row));
        NativeObject holder = ListState.RowById(ListOf(p), id);
        r.Set("Id", id);
        if (holder != null && holder != r)
        {
            holder.Set("Id", ListState.NextId(ListOf(p)));
        }
    }
    /// <summary>-1 for a row with no id.</summary>
    internal static unsafe long SimpleListControl_GetRowId(SimpleListControl* p, int row) => (ListState.Row(ListOf(p), row) ?? throw new ArgumentOutOfRangeException(nameof(row))).Get("Id", -1L);
    internal static unsafe void SimpleListControl_SetParentRow(SimpleListControl* p, int row, int parent) => ListState.SetParent(ListState.Row(ListOf(p), row), ListState.Row(ListOf(p), parent));
    internal static unsafe void SimpleListControl_SetParentRowId(SimpleListControl* p, int row, long parentId) => ListState.SetParent(ListState.Row(ListOf(p), row), ListState.RowById(ListOf(p), parentId));
    internal static unsafe int SimpleListControl_GetParentRow(SimpleListControl* p, int row) => ListState.Rows(ListOf(p)).IndexOf(ListState.Row(ListOf(p), row)?.Get<NativeObject>("Parent"));
}

namespace HostStandIn
{
    internal unsafe delegate void FillState(ListItemState* state);

    /// <summary>The stand-in toolkit's list rules: rows, cells, selection, tree, ids, editing, model notices.</summary>
    internal static unsafe class ListState
    {
        internal static List<object> Rows(NativeObject list) => list.List("Rows");
        internal static IEnumerable<NativeObject> All(NativeObject list) => Rows(list).Cast<NativeObject>();
        internal static NativeObject Row(NativeObject list, int row) => row >= 0 && row < Rows(list).Count ? (NativeObject)Rows(list)[row] : null;
        internal static NativeObject RowById(NativeObject list, long id) => All(list).FirstOrDefault(r => r.Props.ContainsKey("Id") && r.Get("Id", 0L) == id);
        internal static long NextId(NativeObject list) => All(list).Select(r => r.Get("Id", 0L)).DefaultIfEmpty(0L).Max() + 1;
        internal static NativeObject Model(NativeObject list) => list.List("Model").Cast<NativeObject>().FirstOrDefault();
        internal static List<NativeObject> Viewers(void* model) => Toolkit.Of(model).Subscribers.Select(s => Toolkit.Of(s)).Where(l => l != null).ToList();

        /// <summary>The list's own model when a managed wrapper observes it (its changes then go through the glue).</summary>
        internal static ListControlModel* Observed(NativeObject list)
        {
            NativeObject own = list.List("OwnModel").Cast<NativeObject>().FirstOrDefault();
            return own != null && own.Get("Observed", false) ? Toolkit.Ptr<ListControlModel>(own) : null;
        }

        /// <summary>Raises a list event; its handlers run inside a changes scope the list opens around them.</summary>
        internal static void Raise(NativeObject list, string name, params object[] payload)
        {
            list.Set("ChangesScope", list.Get("ChangesScope", 0) + 1);
            try
            {
                Toolkit.Raise(list, name, payload);
            }
            finally
            {
                list.Set("ChangesScope", list.Get("ChangesScope", 0) - 1);
            }
        }

        /// <summary>Blank rows at pos (negative or past the end: appended); with id mapping on each gets a new id.</summary>
        internal static void InsertRows(NativeObject list, int pos, int count)
        {
            if (pos < 0 || pos > Rows(list).Count)
            {
                pos = Rows(list).Count;
            }
            for (int i = 0; i < count; i++)
            {
                NativeObject row = Toolkit.Of(Toolkit.Create("ListRow", 8));
                if (list.Get("IdMappingOn", false))
                {
                    row.Set("Id", NextId(list));
                }
                Rows(list).Insert(pos + i, row);
            }
            ListControlModel* m = Observed(list);
            if (m != null && count > 0)
            {
                Module1.RaiseRowsInsertedFromNative(null, m, pos, count);
            }
        }

        /// <summary>Removed rows leave the selection; their child rows become top-level rows; an edit in them ends.</summary>
        internal static void RemoveRows(NativeObject list, int pos, int count)
        {
            count = Math.Min(count, Rows(list).Count - pos);
            if (pos < 0 || count <= 0)
            {
                return;
            }
            List<NativeObject> gone = All(list).Skip(pos).Take(count).ToList();
            Rows(list).RemoveRange(pos, count);
            All(list).Where(r => gone.Contains(r.Get<NativeObject>("Parent"))).ToList().ForEach(r => r.Props.Remove("Parent"));
            if (gone.Contains(list.Get<NativeObject>("EditRow")))
            {
                list.Props.Remove("EditRow");
            }
            gone.ForEach(row => Clear(row.List("Cells")));
            gone.ForEach(Toolkit.ReleaseRef);
            ListControlModel* m = Observed(list);
            if (m != null)
            {
                Module1.RaiseRowsRemovedFromNative(null, m, pos, count);
            }
        }

        /// <summary>Rows and columns read again from the model.</summary>
        internal static void Reset(NativeObject list)
        {
            var model = (SelroLia.Dialogs.ApiListControlModel*)Model(list).Address;
            RemoveRows(list, 0, Rows(list).Count);
            list.Set("ColumnCount", Module1.GetColumnCountFromNative(model));
            InsertRows(list, 0, Module1.GetRowCountFromNative(model));
        }

        internal static List<int> Selected(NativeObject list) => All(list).Select((r, i) => r.Get("Selected", false) ? i : -1).Where(i => i >= 0).ToList();
        internal static NativeObject Unselect(NativeObject list)
        {
            All(list).ToList().ForEach(r => r.Props.Remove("Selected"));
            return list;
        }
        /// <summary>Adds a row to the selection; outside MultiRow mode it replaces the selection. False for no such row or one already selected.</summary>
        internal static bool Select(NativeObject list, int row)
        {
            NativeObject r = Row(list, row);
            if (r == null || r.Get("Selected", false))
            {
                return false;
            }
            if (list.Get("SelectionMode", ListControlSelectionMode.SingleRow) != ListControlSelectionMode.MultiRow)
            {
                Unselect(list);
            }
            r.Set("Selected", true);
            return true;
        }

        internal static bool HasChildren(NativeObject list, NativeObject row) => All(list).Any(r => r.Get<NativeObject>("Parent") == row);
        internal static bool IsExpanded(NativeObject list, NativeObject row) => list.Get("HierarchyOn", false) && row != null && row.Get("Expanded", false) && HasChildren(list, row);
        /// <summary>Only a row with child rows opens or closes, and only while the list is a tree. True when it changed.</summary>
        internal static bool SetExpanded(NativeObject list, NativeObject row, bool expanded)
        {
            if (!list.Get("HierarchyOn", false) || row == null || !HasChildren(list, row) || IsExpanded(list, row) == expanded)
            {
                return false;
            }
            row.Set("Expanded", expanded);
            return true;
        }
        internal static void ExpandTo(NativeObject list, NativeObject row)
        {
            for (NativeObject parent = row?.Get<NativeObject>("Parent"); parent != null; parent = parent.Get<NativeObject>("Parent"))
            {
                SetExpanded(list, parent, true);
            }
        }
        /// <summary>No parent (null) makes a top-level row; a row never goes under itself or its own child rows.</summary>
        internal static void SetParent(NativeObject row, NativeObject parent)
        {
            for (NativeObject p = parent; p != null; p = p.Get<NativeObject>("Parent"))
            {
                if (p == row)
                {
                    return;
                }
            }
            if (row == null)
            {
                return;
            }
            if (parent == null)
            {
                row.Props.Remove("Parent");
            }
            else
            {
                row.Set("Parent", parent);
            }
        }

        // Cell values.
        internal static ListItemState* Ptr(NativeObject value) => Toolkit.Ptr<ListItemState>(value);
        internal static NativeObject Value(List<object> values, int column, int role) => values?.Cast<NativeObject>().FirstOrDefault(s => s.Get("Column", -1) == column && s.Get("Role", -1) == role);
        /// <summary>A list's own value of a cell in a role (row -1: the header), or null.</summary>
        internal static NativeObject CellValue(NativeObject list, int row, int column, int role) => Value(row < 0 ? list.List("Headers") : Row(list, row)?.List("Cells"), column, role);

        /// <summary>Destroys what a value holds, through the glue's dispatch on its tag.</summary>
        internal static void Destroy(ListItemState* value)
        {
            Module1.DispatchListItemState(value, (ae.__l2.ButtonStateOwner*)&value);
        }
        internal static void Clear(List<object> values, Func<NativeObject, bool> which = null)
        {
            foreach (NativeObject v in values.Cast<NativeObject>().Where(which ?? (x => true)).ToList())
            {
                Destroy(Ptr(v));
                values.Remove(v);
                Toolkit.ReleaseRef(v);
            }
        }

        /// <summary>
        /// A list's own cell (row -1: the header) takes the value, whose content moves in; an empty value removes the
        /// cell's value of that role. A managed observer of the list's model hears of the change.
        /// </summary>
        internal static void PutCell(NativeObject list, int row, int column, int role, ListItemState* data)
        {
            if (row < -1 || row >= Rows(list).Count || column < 0 || column >= list.Get("ColumnCount", 0))
            {
                Destroy(data);
                throw new ArgumentOutOfRangeException(column < 0 || column >= list.Get("ColumnCount", 0) ? nameof(column) : nameof(row));
            }
            List<object> values = row < 0 ? list.List("Headers") : Row(list, row).List("Cells");
            Clear(values, v => v.Get("Column", -1) == column && v.Get("Role", -1) == role);
            if (*(int*)data >= 0)
            {
                NativeObject value = Toolkit.Of(Toolkit.Create("ListItemState", 16));
                value.Set("Column", column);
                value.Set("Role", role);
                Buffer.MemoryCopy(data, (void*)value.Address, 16, 16);
                values.Add(value);
            }
            ListControlModel* m = Observed(list);
            var r = (ListItemRole)role;
            if (m != null && row < 0)
            {
                Module1.RaiseHeaderChangedFromNative(null, m, column, 1, &r, 1);
            }
            else if (m != null)
            {
                Module1.RaiseDataChangedFromNative(null, m, row, 1, column, 1, &r, 1);
            }
        }
        /// <summary>Puts a value the toolkit itself makes (a width, a flag, a ticked check box).</summary>
        internal static void PutCell(NativeObject list, int row, int column, int role, FillState fill)
        {
            long* data = stackalloc long[2];
            *(int*)data = -1;
            fill((ListItemState*)data);
            PutCell(list, row, column, role, (ListItemState*)data);
        }

        /// <summary>The managed value of a cell in a role (row -1: the header): a model list asks its model.</summary>
        internal static object Cell(NativeObject list, int row, int column, int role)
        {
            NativeObject model = Model(list);
            if (model == null)
            {
                NativeObject v = CellValue(list, row, column, role);
                return v == null ? null : Module1.GetListItemData(Ptr(v), (ListItemRole)role, false);
            }
            if (row < 0)
            {
                return null;
            }
            long* data = stackalloc long[2];
            var s = (ListItemState*)data;
            Module1.ResetListItemState(s);
            Module1.GetCellDataFromNative((SelroLia.Dialogs.ApiListControlModel*)model.Address, row, column, (ListItemRole)role, s);
            object result = Module1.GetListItemData(s, (ListItemRole)role, false);
            Destroy(s);
            return result;
        }
        internal static ListItemAlignment Alignment(NativeObject list, int row, int column)
        {
            NativeObject v = CellValue(list, row, column, (int)Role.AlignmentRole);
            return v == null ? ListItemAlignment.Left : (ListItemAlignment)(*Module1.GetAlignmentStorage(Ptr(v)));
        }

        /// <summary>Opens the editor on a cell, when the edit mode has Enabled; an open one closes first.</summary>
        internal static bool BeginEdit(NativeObject list, int row, int column)
        {
            if (((sbyte)list.Get("EditMode", default(ListControlEditMode)) & (sbyte)SelroLia.Dialogs.ListControlEditMode.Enabled) == 0 || Row(list, row) == null || column < 0 || column >= list.Get("ColumnCount", 0))
            {
                return false;
            }
            EndEdit(list);
            list.Set("EditRow", Row(list, row));
            list.Set("EditColumn", column);
            Raise(list, "CellEditBegin", "row", row, "column", column);
            return true;
        }
        /// <summary>Closes the open editor; false when none was open.</summary>
        internal static bool EndEdit(NativeObject list)
        {
            NativeObject row = list.Get<NativeObject>("EditRow");
            if (row == null)
            {
                return false;
            }
            list.Props.Remove("EditRow");
            Raise(list, "CellEditEnd", "row", Rows(list).IndexOf(row), "column", list.Get("EditColumn", -1));
            return true;
        }
        /// <summary>
        /// A text the user typed into a cell (column -1: the row's own value): a model decides whether it stays, a
        /// list's own cell keeps it. True when kept.
        /// </summary>
        internal static bool Commit(NativeObject list, int row, int column, string text)
        {
            long* data = stackalloc long[2];
            var s = (ListItemState*)data;
            Module1.ListItemState_SetText(s, text);
            NativeObject model = Model(list);
            if (model == null && column >= 0)
            {
                PutCell(list, row, column, (int)Role.DefaultRole, s);
                return true;
            }
            var m = model == null ? null : (SelroLia.Dialogs.ApiListControlModel*)model.Address;
            bool kept = m != null && (column < 0 ? Module1.TryChangeRowDataFromNative(m, row, 0, s) : Module1.TryChangeCellDataFromNative(m, row, column, 0, s));
            Destroy(s);
            return kept;
        }
    }
}
