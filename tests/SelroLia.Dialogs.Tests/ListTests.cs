using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using HostStandIn;
using SelroLia.Dialogs;
using Xunit;

namespace SelroLia.Dialogs.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Builds a three-column list whose row 0 is Bolt/4/Checked and row 1 is Nut/8/Unchecked;
        /// the caller owns it and must dispose it.
        /// </summary>
        private static SimpleListControl Parts()
        {
            var list = new SimpleListControl("parts", 3);
            list.SetHeaders("Name", "Qty", "Done");
            list.AddRow("Bolt", 4, CheckState.Checked);
            list.AddRow("Nut", 8, CheckState.Unchecked);
            return list;
        }

        /// <summary>A caller's model: rows of texts it keeps; it takes edits of column 1 that are not empty.</summary>
        private sealed class TextRowsModel : ListControlModel
        {
            /// <summary>
            /// The model's own store of rows; the list reads every shown cell back through GetData,
            /// so changes here show only once a Raise call tells the list.
            /// </summary>
            internal readonly List<string[]> Rows = new List<string[]> { new[] { "a", "1" }, new[] { "b", "2" }, new[] { "c", "3" } };
            public override int RowCount => Rows.Count;
            public override int ColumnCount => 2;
            /// <summary>
            /// Only DefaultRole yields text, so any other role the list asks for gets null.
            /// </summary>
            public override object GetData(int row, int column, ListItemRole role) => role == ListItemRole.DefaultRole ? Rows[row][column] : null;
            public override bool TryChangeData(int row, int column, ListItemRole role, object value)
            {
                // An edit is refused when it targets column 0 or its value is empty or not a
                // string; the row is then left as it was, so the list keeps showing the old text.
                if (column != 1 || string.IsNullOrEmpty(value as string))
                {
                    return false;
                }
                Rows[row][column] = (string)value;
                return true;
            }
            /// <summary>
            /// Row-level edits are routed to column 1, so a user edit of row 1 at column -1 with
            /// "9" turns "b | 2" into "b | 9".
            /// </summary>
            public override bool TryChangeRowData(int row, ListItemRole role, object value) => TryChangeData(row, 1, role, value);
            /// <summary>
            /// Rows are stored before the event is raised, and the start index is the old count: 3
            /// rows plus 2 appended gives RaiseRowsInserted(3, 2).
            /// </summary>
            public void Append(params string[][] rows)
            {
                Rows.AddRange(rows);
                RaiseRowsInserted(Rows.Count - rows.Length, rows.Length);
            }
            /// <summary>
            /// Removes first, then raises; the list drops that shown row and shifts later rows and
            /// the selection up by one.
            /// </summary>
            public void Drop(int row)
            {
                Rows.RemoveAt(row);
                RaiseRowsRemoved(row, 1);
            }
        }

        [Fact]
        public void SimpleListShowsHeadersAndRowsAndKeepsThemInOrder()
        {
            // Row 0 has a check state in column 2 only; the text column reports null rather than a
            // state.
            using (SimpleListControl list = Parts())
            {
                Assert.Equal(2, list.RowCount);
                Assert.Equal(CheckState.Checked, list.GetCheckState(0, 2));
                Assert.Null(list.GetCheckState(0, 0));
                Assert.Equal(new[] { "Name | Qty | Done", "Bolt | 4 | Checked", "Nut | 8 | Unchecked" }, User.View(list));

                // Inserting at 0 pushes Bolt down to view index 2, which is the header, then
                // Washer, then Bolt; removing row 0 brings it back to index 1.
                list.InsertRow(0, "Washer", 1, CheckState.Unchecked);
                Assert.Equal("Bolt | 4 | Checked", User.View(list)[2]);
                list.RemoveRow(0);
                Assert.Equal("Bolt | 4 | Checked", User.View(list)[1]);

                // Width coefficients are taken from an array or a list, one per column, and each
                // call replaces the earlier values.
                list.SetWidthCoefficients(new[] { 1.0, 2.0, 1.0 });
                Assert.Equal(2, list.GetWidthCoefficient(1));
                list.SetWidthCoefficients(new List<double> { 3.0, 1.0, 1.0 });
                Assert.Equal(3, list.GetWidthCoefficient(0));

                // RowCount can be set directly; RemoveAll then empties the list whatever the
                // count.
                list.RowCount = 3;
                list.RemoveAll();
                Assert.Equal(0, list.RowCount);
            }
        }

        [Fact]
        public void ContentWhoseLengthDiffersFromTheColumnsIsRefused()
        {
            // Headers, row content and widths must each give exactly one value per column; a wrong
            // count throws and leaves both rows in place.
            using (SimpleListControl list = Parts())
            {
                Assert.Throws<InvalidOperationException>(() => list.SetRowContent(0, "a", "b"));
                Assert.Throws<InvalidOperationException>(() => list.InsertRow(0, "a", "b"));
                Assert.Throws<InvalidOperationException>(() => list.SetHeaders("a"));
                Assert.Throws<InvalidOperationException>(() => list.SetWidthCoefficients(1.0));
                Assert.Throws<InvalidOperationException>(() => list.SetRowContent(0, (object)"a"));
                Assert.Equal(2, list.RowCount);

                // An empty array is the one length allowed to differ: it blanks every cell of the
                // row, including its check state.
                list.SetRowContent(0, new object[0]);
                Assert.Equal(" |  | ", User.View(list)[1]);
                Assert.Null(list.GetCheckState(0, 2));
            }
        }

        [Fact]
        public void EachKindOfContentIsKeptAsAListItemStateOfItsTag()
        {
            // Seven values of different kinds go into row 0, one per column.
            using (var list = new SimpleListControl("kinds", 1, 7))
            {
                list.SetRowContent(0, "text", 4, 2.5, CheckState.Indeterminate, ListItemAlignment.Right, new Icon(), System.Drawing.Color.Red);
                // Reads the native cells of row 0, orders them by their Column value, and takes
                // the first 32-bit integer at each cell's address as its tag.
                NativeObject row = (NativeObject)Toolkit.Of(list).List("Rows")[0];
                int[] tags = row.List("Cells").Cast<NativeObject>().OrderBy(c => c.Get("Column", 0)).Select(c => Marshal.ReadInt32(c.Address)).ToArray();
                // Each column's tag follows the kind of value placed there, not the column's
                // position.
                Assert.Equal(new[] { 0, 1, 2, 4, 6, 5, 7 }, tags);

                // The alignment and color columns show no text, and the icon column shows
                // "[icon]".
                Assert.Equal(new[] { "text", "4", "2.5", "Indeterminate", "", "[icon]", "" }, User.View(list)[1].Split(new[] { " | " }, StringSplitOptions.None));
                Assert.Equal(CheckState.Indeterminate, list.GetCheckState(0, 3));
                Assert.True(list.HasAlignment(0, 4));
                Assert.Equal(ListItemAlignment.Right, list.GetAlignment(0, 4));
                Assert.False(list.HasAlignment(0, 0));
                Assert.NotNull(list.GetIcon(0, 5));
                Assert.Null(list.GetIcon(0, 0));

                // A header alignment becomes the column's default, which a cell with no alignment
                // of its own then reports.
                list.SetHeader(0, ListItemAlignment.Center);
                Assert.True(list.HasDefaultAlignment(0));
                Assert.Equal(ListItemAlignment.Center, list.GetDefaultAlignment(0));
                Assert.Equal(ListItemAlignment.Center, list.GetAlignment(0, 0));

                list.SetColumnTree(6, true);
                Assert.True(list.IsColumnTree(6));
                Assert.False(list.IsColumnTree(0));

                // Setting null clears the icon cell. Shrinking ColumnCount to 2 then drops the
                // native cells beyond column 1 and the tree flag of column 6.
                list.SetContent(0, 5, null);
                Assert.Null(list.GetIcon(0, 5));
                list.ColumnCount = 2;
                Assert.Equal(2, row.List("Cells").Count);
                Assert.False(list.IsColumnTree(6));
            }
        }

        [Fact]
        public void RowsHaveIdsParentsAndOpenAsATree()
        {
            using (SimpleListControl list = Parts())
            {
                // With id mapping on, every row has its own id.
                list.IsIdMappingOn = true;
                Assert.NotEqual(list.GetRowId(0), list.GetRowId(1));
                list.SetRowId(1, 100);
                Assert.Equal(1, list.GetRowById(100));
                // Giving row 0 an id that row 1 holds moves the id: lookups now find row 0, and
                // row 1 gets another id. An unknown id gives -1.
                list.SetRowId(0, 100);
                Assert.Equal(0, list.GetRowById(100));
                Assert.NotEqual(100, list.GetRowId(1));
                Assert.Equal(-1, list.GetRowById(555));

                list.SetParentRow(1, 0);
                Assert.Equal(0, list.GetParentRow(1));
                // Row 0 is already row 1's parent, so making row 1 the parent of row 0 is not kept
                // and row 0 stays without a parent.
                list.SetParentRow(0, 1);
                Assert.Equal(-1, list.GetParentRow(0));

                // Expanding has no effect while IsHierarchyOn is off; once it is on, row 1, which
                // has no child rows, still stays collapsed.
                list.SetExpanded(0, true);
                Assert.False(list.IsExpanded(0));
                list.IsHierarchyOn = true;
                list.SetExpanded(1, true);
                Assert.False(list.IsExpanded(1));
                list.SetExpanded(0, true);
                Assert.True(list.IsExpanded(0));
                list.CollapseAll();
                Assert.False(list.IsExpanded(0));
                // ExpandAllTheWayTo opens the ancestors of row 1, so row 0, which now holds id
                // 100, reads as expanded through the id overload.
                list.ExpandAllTheWayTo(1);
                Assert.True(list.IsExpanded(100L));
                list.SetExpanded(100L, false);
                list.AddRow("Pin", 1, CheckState.Unchecked);
                // Pin becomes Nut's child by id, and ExpandAll then opens both the parent rows.
                list.SetParentRowId(2, list.GetRowId(1));
                list.ExpandAll();
                Assert.True(list.IsExpanded(0) && list.IsExpanded(1));

                // Removing Nut shifts Pin to index 1, and Pin is left with no parent.
                list.RemoveRow(1);
                Assert.Equal(-1, list.GetParentRow(1));
            }
        }

        [Fact]
        public void UserTicksACheckBoxAndSelectsRows()
        {
            using (SimpleListControl list = Parts())
            {
                var ticks = new List<string>();
                int selections = 0;
                // Each handler records its event arguments as text, so the asserts below check
                // row, column and new state together.
                list.CheckStateChanged += (s, e) => ticks.Add(e.Row + "," + e.Column + "," + e.CheckState);
                list.SelectionChanged += (s, e) => selections++;

                User.Tick(list, 1, 2);
                Assert.Equal(new[] { "1,2,Checked" }, ticks);
                Assert.Equal(CheckState.Checked, list.GetCheckState(1, 2));

                User.SelectRow(list, 1);
                Assert.Equal(1, selections);
                Assert.Equal(1, list.SelectedRow);
                // Selecting the row that is already selected raises no second SelectionChanged.
                User.SelectRow(list, 1);
                Assert.Equal(1, selections);

                // In MultiRow mode an added row joins the selection, and SelectedRows lists the
                // rows in ascending order.
                list.SelectionMode = ListControlSelectionMode.MultiRow;
                list.SelectedRows.Add(0);
                Assert.Equal(2, list.SelectedRows.Count);
                Assert.Equal(new[] { 0, 1 }, list.SelectedRows.ToArray());
            }
        }

        [Fact]
        public void SelectionFollowsTheModeAndTheRows()
        {
            using (SimpleListControl list = Parts())
            {
                list.AddRow("Pin", 1, CheckState.Unchecked);
                // A new list starts with no selection, and -1 clears it again.
                Assert.Equal(-1, list.SelectedRow);
                list.SelectedRow = 1;
                Assert.Equal(1, list.SelectedRow);
                list.SelectedRow = -1;
                Assert.Equal(-1, list.SelectedRow);
                // In single-row mode each Add replaces the selection, so adding 0 and then 2
                // leaves only 2.
                list.SelectedRows.Add(0);
                list.SelectedRows.Add(2);
                Assert.Equal(new[] { 2 }, list.SelectedRows.ToArray());

                list.SelectionMode = ListControlSelectionMode.MultiRow;
                // Switching to MultiRow keeps 2 and adds 0; the indexer then replaces the entry at
                // position 1 (row 2) with row 1, giving 0 and 1.
                list.SelectedRows.Add(0);
                Assert.DoesNotContain(1, list.SelectedRows);
                list.SelectedRows[1] = 1;
                Assert.Equal(new[] { 0, 1 }, list.SelectedRows.ToArray());
                // Selected rows follow the rows: an insert at 0 moves 0,1 to 1,2, and removing row
                // 1 drops it and moves 2 to 1.
                list.InsertRow(0, "Washer", 1, CheckState.Unchecked);
                Assert.Equal(new[] { 1, 2 }, list.SelectedRows.ToArray());
                list.RemoveRow(1);
                Assert.Equal(new[] { 1 }, list.SelectedRows.ToArray());
                Assert.True(list.SelectedRows.Remove(1));
                Assert.False(list.SelectedRows.Remove(1));
                // Adding row 9, which does not exist, changes nothing, so the selection stays
                // empty.
                list.SelectedRows.Add(9);
                Assert.Empty(list.SelectedRows);

                list.SelectedRows.Add(0);
                list.SelectedRows.Add(1);
                // Back in single-row mode only the first selected row, 0, is kept; Clear then
                // leaves SelectedRow at -1.
                list.SelectionMode = ListControlSelectionMode.SingleRow;
                Assert.Equal(new[] { 0 }, list.SelectedRows.ToArray());
                list.SelectedRows.Clear();
                Assert.Equal(-1, list.SelectedRow);
            }
        }

        [Fact]
        public void AButtonAddedToTheListReadsBackAndRunsItsHandler()
        {
            using (var list = new ListControl("list"))
            {
                int clicks = 0;
                var add = new ListControlButton("add") { ToolTip = "Add a part" };
                add.Click += (s, e) => clicks++;
                list.Buttons.Add(add);

                // A disabled button ignores a user press, so clicks stays 0 until it is enabled
                // again.
                list.Buttons["add"].IsEnabled = false;
                Assert.False(list.Buttons["add"].IsEnabled);
                User.PressButton(list, "add");
                Assert.Equal(0, clicks);
                list.Buttons["add"].IsEnabled = true;
                User.PressButton(list, "add");
                Assert.Equal(1, clicks);

                // A standard button takes the enum member's name as its Id, and Insert at 0 places
                // it ahead of "add".
                ListControlButton moveUp = new ListControlButton(ListControlStandardButton.MoveUp);
                list.Buttons.Insert(0, moveUp);
                Assert.Equal("MoveUp", moveUp.Id);
                Assert.Equal(new[] { "MoveUp", "add" }, list.Buttons.Select(b => b.Id).ToArray());
                Assert.Equal("Add a part", list.Buttons[1].ToolTip);
                // ReloadTranslation looks the button's Id up in InputHost.Translations and
                // replaces the tooltip with the text found.
                InputHost.Translations["add"] = "Hinzufügen";
                add.ReloadTranslation();
                Assert.Equal("Hinzufügen", list.Buttons[1].ToolTip);
            }
        }

        [Fact]
        public void ButtonWrappersAreCachedAndFollowTheHost()
        {
            using (var list = new ListControl("list"))
            {
                list.Buttons.Add(new ListControlButton("add"));
                list.Buttons.Add(new ListControlButton("remove"));
                // Lookup by Id and by index return the same wrapper instance.
                ListControlButton remove = list.Buttons["remove"];
                Assert.Same(remove, list.Buttons[1]);

                // Setters go through to the native button: the new Id reaches the host's button
                // list, and lookup then finds the same wrapper under it.
                remove.Id = "delete";
                remove.AppearPressed = true;
                remove.IsVisible = false;
                Assert.Equal("delete", Toolkit.Of(list).List("Buttons").Cast<NativeObject>().Last().Get<string>("Id"));
                Assert.Same(remove, list.Buttons["delete"]);
                Assert.True(remove.AppearPressed);

                // Removing index 0 shifts "delete" to index 0; after Remove the list is empty.
                list.Buttons.RemoveAt(0);
                Assert.Same(remove, list.Buttons[0]);
                list.Buttons.Remove(remove);
                Assert.Empty(list.Buttons);
                // A removed wrapper still keeps and reports its Id, but the list no longer finds
                // it.
                remove.Id = "gone";
                Assert.Equal("gone", remove.Id);
                Assert.Null(list.Buttons["gone"]);
            }
        }

        [Fact]
        public void ChangesScopeLastsUntilDisposedAndAroundHandlers()
        {
            using (SimpleListControl list = Parts())
            {
                // The scope lasts exactly as long as the returned object is undisposed.
                using (list.StartChangesScope())
                {
                    Assert.True(list.IsInChangesScope);
                }
                Assert.False(list.IsInChangesScope);

                bool inScope = false;
                // The control opens a scope around its own handler calls, so the flag reads true
                // inside SelectionChanged and false once the user action returns.
                list.SelectionChanged += (s, e) => inScope = list.IsInChangesScope;
                User.SelectRow(list, 0);
                Assert.True(inScope);
                Assert.False(list.IsInChangesScope);
            }
        }

        [Fact]
        public void ListShowsACallersModelAndKeepsOnlyTheEditsItAccepts()
        {
            // Collecting and finalizing first keeps leftovers from earlier tests from counting in
            // the live-object baseline.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            int before = Toolkit.LiveCount;
            var model = new TextRowsModel();
            using (var list = new ListControl("model"))
            {
                list.Model = model;
                Assert.Same(model, list.Model);
                // The model gives no header text, so the first shown line is an empty header.
                Assert.Equal(new[] { " | ", "a | 1", "b | 2", "c | 3" }, User.View(list));

                model.Append(new[] { "d", "4" }, new[] { "e", "5" });
                Assert.Equal(6, User.View(list).Length);
                // Row 4 (e) is selected; dropping row 3 (d) shifts both e and the selection up to
                // 3.
                list.SelectedRow = 4;
                model.Drop(3);
                Assert.Equal(new[] { " | ", "a | 1", "b | 2", "c | 3", "e | 5" }, User.View(list));
                Assert.Equal(3, list.SelectedRow);

                list.EditMode = ListControlEditMode.Auto;
                // In Auto edit mode user edits go to TryChangeData; the model refuses empty text
                // and column 0, so those return false and the row still reads "a | 7".
                Assert.True(User.EditCell(list, 0, 1, "7"));
                Assert.Equal("a | 7", User.View(list)[1]);
                Assert.False(User.EditCell(list, 0, 1, ""));
                Assert.False(User.EditCell(list, 0, 0, "z"));
                Assert.Equal("a | 7", User.View(list)[1]);
                Assert.True(User.EditCell(list, 1, -1, "9"));
                Assert.Equal("b | 9", User.View(list)[2]);

                // Removing the model leaves only the header line; the model is attached again so
                // that disposing the list also lets go of it.
                list.Model = null;
                Assert.Single(User.View(list));
                list.Model = model;
            }
            using (var other = new ListControl("other"))
            {
                // A list that was never given the model does not show rows appended to it.
                model.Append(new[] { "f", "6" });
                Assert.Single(User.View(other));
            }
            // The caller disposes its own model; the live count then matches the baseline, so the
            // lists and the model released their native objects.
            model.Dispose();
            Assert.Equal(before, Toolkit.LiveCount);
        }

        [Fact]
        public void ANativeListsOwnModelReachesTheListsItIsGivenTo()
        {
            ListControlModel own;
            using (SimpleListControl parts = Parts())
            using (var mirror = new ListControl("mirror"))
            {
                // The native list exposes its own rows as a model with the same row and column
                // counts and cell values.
                own = parts.Model;
                Assert.Equal(2, own.RowCount);
                Assert.Equal(3, own.ColumnCount);
                Assert.Equal("Bolt", own.GetData(0, 0, ListItemRole.DefaultRole));

                // The mirror shares that model: rows added to parts appear in it, and an edit made
                // through it shows in parts.
                mirror.Model = own;
                parts.AddRow("Pin", 2, CheckState.Checked);
                Assert.Equal(new[] { " |  | ", "Bolt | 4 | Checked", "Nut | 8 | Unchecked", "Pin | 2 | Checked" }, User.View(mirror));

                mirror.EditMode = ListControlEditMode.Enabled;
                Assert.True(User.EditCell(mirror, 2, 0, "Rivet"));
                Assert.Equal("Rivet | 2 | Checked", User.View(parts)[3]);
                parts.RemoveRow(0);
                Assert.Equal(3, User.View(mirror).Length);
            }
            // After parts is disposed, its model still answers but reports no rows.
            Assert.Equal(0, own.RowCount);
        }

        [Fact]
        public void UserActionsOnRowsRaiseTheListEventsWithTheirRowsAndColumns()
        {
            using (SimpleListControl list = Parts())
            {
                var seen = new List<string>();
                list.IsHierarchyOn = true;
                list.SetParentRow(1, 0);
                // Sets up a context menu whose item id 1 reads "Copy".
                User.SetContextMenu(list, (1, "Copy"));
                list.ItemHighlighted += (s, e) => seen.Add("highlight " + e.Row);
                list.ItemExpandChanged += (s, e) => seen.Add("expand " + e.Row + " " + e.IsExpanded);
                list.IconClicked += (s, e) => seen.Add("icon " + e.Row + "," + e.Column);
                list.ContextMenuOpening += (s, e) => seen.Add("menu " + e.Row + "," + e.Column);
                list.ContextMenuClicked += (s, e) => seen.Add("picked " + e.Row + " " + ((MenuItem)e.MenuItem).Text);

                User.Highlight(list, 1);
                User.Expand(list, 0, true);
                // A second expand of a row that is already expanded raises no ItemExpandChanged.
                User.Expand(list, 0, true);
                User.ClickIcon(list, 0, 1);
                User.OpenContextMenu(list, 1, 2);
                // Row 1 and menu item id 1 together give "picked 1 Copy".
                User.PickContextMenuItem(list, 1, 1);
                Assert.Equal(new[] { "highlight 1", "expand 0 True", "icon 0,1", "menu 1,2", "picked 1 Copy" }, seen);
                Assert.True(list.IsExpanded(0));
            }
        }

        [Fact]
        public void CellEditingOpensOnlyInAnEditModeAndTellsItsCell()
        {
            using (SimpleListControl list = Parts())
            {
                var seen = new List<string>();
                list.CellEditBegin += (s, e) => seen.Add("begin " + e.Row + "," + e.Column);
                list.CellEditEnd += (s, e) => seen.Add("end " + e.Row + "," + e.Column);

                // Without an edit mode editing cannot begin, neither from code nor from the user.
                Assert.False(list.BeginCellEditing(0, 0));
                Assert.False(User.EditCell(list, 0, 0, "Screw"));
                list.EditMode = ListControlEditMode.AutoDoubleClick;
                // Column 5 is out of range, so editing is refused there even in an edit mode.
                Assert.False(list.BeginCellEditing(0, 5));
                Assert.True(list.BeginCellEditing(0, 1));
                // Ending succeeds once and then returns false, because no edit is open.
                Assert.True(list.EndCellEditing());
                Assert.False(list.EndCellEditing());
                Assert.True(User.EditCell(list, 1, 0, "Screw"));
                Assert.Equal("Screw | 8 | Unchecked", User.View(list)[2]);
                // Each edit, opened from code or by the user, raises a begin and an end carrying
                // its cell.
                Assert.Equal(new[] { "begin 0,1", "end 0,1", "begin 1,0", "end 1,0" }, seen);
            }
        }
    }
}
