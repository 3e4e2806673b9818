// Stand-in of the CAD host: what a user does to the lists the host shows (pick a row, tick a check box, edit a
// cell, open a branch, click an icon, use a row's context menu, press a list button), and what a list shows.
// Each action changes the native state as the toolkit would and raises the events it would raise.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelroLia.Dialogs;

namespace HostStandIn
{
    public static partial class User
    {
        /// <summary>Clicks a row: it becomes the only selected row.</summary>
        public static void SelectRow(ListControl list, int row)
        {
            NativeObject o = Toolkit.Of(list);
            List<int> before = ListState.Selected(o);
            ListState.Unselect(o);
            ListState.Select(o, row);
            if (!before.SequenceEqual(ListState.Selected(o)))
            {
                ListState.Raise(o, "SelectionChanged");
            }
        }

        /// <summary>Moves the pointer over a row (-1: off the rows).</summary>
        public static void Highlight(ListControl list, int row)
        {
            ListState.Raise(Toolkit.Of(list), "ItemHighlighted", "row", row);
        }

        /// <summary>Opens or closes a branch of the tree; a row that cannot do so raises nothing.</summary>
        public static void Expand(ListControl list, int row, bool expanded)
        {
            NativeObject o = Toolkit.Of(list);
            if (ListState.SetExpanded(o, ListState.Row(o, row), expanded))
            {
                ListState.Raise(o, "ItemExpandChanged", "row", row, "value", expanded);
            }
        }

        /// <summary>Clicks the icon of a cell.</summary>
        public static void ClickIcon(ListControl list, int row, int column)
        {
            ListState.Raise(Toolkit.Of(list), "IconClicked", "row", row, "column", column);
        }

        /// <summary>Right-clicks a cell: the list tells its handlers before the context menu opens.</summary>
        public static void OpenContextMenu(ListControl list, int row, int column)
        {
            ListState.Raise(Toolkit.Of(list), "ContextMenuOpening", "row", row, "column", column);
        }

        /// <summary>Picks the item with the given id of the context menu opened on a row.</summary>
        public static void PickContextMenuItem(ListControl list, int row, int id)
        {
            NativeObject o = Toolkit.Of(list);
            var menu = (NativeObject)o.List("ContextMenu")[0];
            NativeObject item = menu.List("Items").Cast<NativeObject>().First(i => i.Get("Id", 0) == id);
            ListState.Raise(o, "ContextMenuClicked", "item", item, "row", row);
        }

        /// <summary>Clicks the check box of a cell: a checked one clears, any other becomes checked.</summary>
        public static unsafe void Tick(SimpleListControl list, int row, int column)
        {
            NativeObject o = Toolkit.Of(list);
            const int role = (int)ListItemRole.CheckStateRole;
            if (ListState.CellValue(o, row, column, role) == null)
            {
                return;
            }
            var state = (CheckState)ListState.Cell(o, row, column, role) == CheckState.Checked ? NativeApi.CheckState.Unchecked : NativeApi.CheckState.Checked;
            ListState.PutCell(o, row, column, role, s => Module1.ListItemState_SetCheckState(s, state));
            ListState.Raise(o, "CheckStateChanged", "row", row, "column", column, "value", state);
        }

        /// <summary>
        /// Types a text into a cell and confirms it (column -1: into the row's own value, no editor opens).
        /// True when the list keeps it; nothing happens while the list's edit mode does not allow editing.
        /// </summary>
        public static bool EditCell(ListControl list, int row, int column, string text)
        {
            NativeObject o = Toolkit.Of(list);
            if (column < 0)
            {
                return ListState.Row(o, row) != null && ListState.Commit(o, row, column, text);
            }
            if (!ListState.BeginEdit(o, row, column))
            {
                return false;
            }
            bool kept = ListState.Commit(o, row, column, text);
            ListState.EndEdit(o);
            return kept;
        }

        /// <summary>Presses the list button with the given id; a hidden or disabled one does nothing.</summary>
        public static void PressButton(ListControl list, string id)
        {
            NativeObject button = Toolkit.Of(list).List("Buttons").Cast<NativeObject>().FirstOrDefault(b => b.Get<string>("Id") == id);
            if (button != null && button.Get("IsVisible", true) && button.Get("IsEnabled", true))
            {
                Toolkit.Raise(button, "Clicked");
            }
        }

        /// <summary>
        /// What the list shows: the header line, then one line per row, cells split by " | ". A cell shows its
        /// check box state, "[icon]" and its text, in that order.
        /// </summary>
        public static string[] View(ListControl list)
        {
            NativeObject o = Toolkit.Of(list);
            int columns = o.Get("ColumnCount", 0);
            return Enumerable.Range(-1, ListState.Rows(o).Count + 1)
                .Select(row => string.Join(" | ", Enumerable.Range(0, columns).Select(column => CellText(o, row, column))))
                .ToArray();
        }

        private static string CellText(NativeObject list, int row, int column)
        {
            var roles = new[] { ListItemRole.CheckStateRole, ListItemRole.IconRole, ListItemRole.DefaultRole };
            return string.Join(" ", roles.Select(role => ListState.Cell(list, row, column, (int)role)).Where(v => v != null)
                .Select(v => v is Icon ? "[icon]" : Convert.ToString(v, CultureInfo.InvariantCulture)));
        }
    }
}
