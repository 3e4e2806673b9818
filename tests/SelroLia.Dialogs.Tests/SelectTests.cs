/*
 * Tests SelectControl through its public API, through the User helper that acts as the host user,
 * and through Toolkit, which reads the native mirror of a control. Each test builds a control,
 * usually with Shapes, changes it from code or as the user, then checks that the managed items,
 * the selection and the native Items list and properties agree. The tests cover selection events,
 * items that are attached or detached, selection across list edits, items inserted or removed by
 * the host, and the allowed-modes bitmask. Each test disposes the controls it creates.
 */
using System;
using System.Collections.Generic;
using HostStandIn;
using SelroLia.Dialogs;
using Xunit;

namespace SelroLia.Dialogs.Tests
{
    public class SelectTests
    {
        /// <summary>
        /// Returns the items through out parameters so tests can compare them by identity; they sit
        /// at indexes 0, 1 and 2 in that order, which later index assertions rely on.
        /// </summary>
        private static SelectControl Shapes(out SelectControlItem round, out SelectControlItem square, out SelectControlItem hex)
        {
            var control = new SelectControl("kind");
            control.Items.Add(round = new SelectControlItem("round", "Round"));
            control.Items.Add(square = new SelectControlItem("square", "Square", "Four sides"));
            control.Items.Add(hex = new SelectControlItem("hex", "Hex"));
            return control;
        }

        /// <summary>
        /// Unboxes the native value as uint, then converts it to int so it compares with int
        /// literals; a boxed uint can't be unboxed straight to int.
        /// </summary>
        private static int Mask(SelectControl control) => (int)(uint)Toolkit.Prop(control, "AllowedModes");

        [Fact]
        public void UserPickingAnItemSelectsItAndRaisesBothEventsOnce()
        {
            var control = Shapes(out _, out SelectControlItem square, out _);
            var changed = new List<object>();
            var selected = new List<object>();
            control.SelectedItemChanged += (s, e) => changed.Add(s);
            square.Selected += (s, e) => selected.Add(s);

            // The item is picked by its display text, not by its id.
            User.PickItem(control, "Square");

            Assert.Equal(3, control.Items.Count);
            Assert.Contains("Items: [SelectControlItem(Round), SelectControlItem(Square), SelectControlItem(Hex)]", Toolkit.Dump(control));
            // The sender is the control for SelectedItemChanged and the item for Selected; one
            // entry in each list means each event fired once.
            Assert.Equal(new object[] { control }, changed);
            Assert.Equal(new object[] { square }, selected);
            Assert.Same(square, control.SelectedItem);
            Assert.Equal(1, control.SelectedIndex);
            control.Dispose();
        }

        [Fact]
        public void ForeignItemSelectsNothingAndRemovedItemIsDetached()
        {
            var control = Shapes(out SelectControlItem round, out SelectControlItem square, out _);
            var other = new SelectControl("other");
            other.Items.Add(new SelectControlItem("x", "X"));
            // Hex is selected first, so the next line shows that an item from another control
            // clears an existing selection.
            control.SelectedIndex = 2;

            control.SelectedItem = other.Items[0];
            Assert.Null(control.SelectedItem);
            Assert.Equal(-1, control.SelectedIndex);

            control.Items.Remove(round);
            Assert.Same(square, control.Items[0]);
            Assert.Equal(2, control.Items.Count);
            // After removal the item has no control but keeps its text; renaming it no longer
            // reaches the native list, whose first entry is now Square.
            Assert.Null(round.Control);
            Assert.Equal("Round", round.Text);
            round.Text = "Circle";
            Assert.Equal("Square", Toolkit.Of(control).List("Items").ConvertAll(i => ((NativeObject)i).Get<string>("Text"))[0]);
            control.Dispose();
            other.Dispose();
        }

        [Fact]
        public void AttachedItemsWriteThroughAndDetachedItemsKeepTheirValues()
        {
            var control = Shapes(out _, out SelectControlItem square, out SelectControlItem hex);
            // Each property set on an attached item is written through, so the dump already shows
            // the new text.
            square.Text = "Quad";
            square.HintText = "Four equal sides";
            square.Id = "quad";
            square.Icon = new Icon();
            square.IsVisible = false;
            square.Tag = 4;
            hex.IsEnabled = false;

            Assert.Contains("SelectControlItem(Quad)", Toolkit.Dump(control));
            Assert.Equal(new object[] { "Quad", "Four equal sides", "quad", 4 }, new object[] { square.Text, square.HintText, square.Id, square.Tag });
            Assert.NotNull(square.Icon);
            Assert.False(square.IsVisible);
            Assert.False(hex.IsEnabled);
            Assert.Same(control, hex.Control);
            var native = (NativeObject)Toolkit.Of(control).List("Items")[2];
            // The default of true makes this check fail unless IsEnabled was actually written to
            // the native item as false.
            Assert.False(native.Get("IsEnabled", true));

            var detached = new SelectControlItem("d", "Detached") { IsEnabled = false, HintText = "h" };
            // Select and ReloadTranslation on an item with no control change nothing: it stays
            // detached and keeps its text.
            detached.Select();
            detached.ReloadTranslation();
            Assert.Null(detached.Control);
            Assert.Equal("Detached", detached.Text);
            // On insert, the values the detached item held are copied to its new native entry.
            control.Items.Insert(0, detached);
            Assert.False(((NativeObject)Toolkit.Of(control).List("Items")[0]).Get("IsEnabled", true));
            Assert.Equal("h", control.Items[0].HintText);
            control.Dispose();
        }

        [Fact]
        public void SelectAndSelectedHandlersWorkForItemsAddedWithHandlers()
        {
            var control = new SelectControl("kind");
            var hex = new SelectControlItem("hex", "Hex");
            int selected = 0;
            // The handler is added before the item joins the control and still fires once the item
            // is attached.
            hex.Selected += (s, e) => selected++;
            control.Items.Add(new SelectControlItem("round", "Round"));
            control.Items.Add(hex);

            hex.Select();
            Assert.Equal(1, selected);
            Assert.Same(hex, control.SelectedItem);
            control.Dispose();
        }

        [Fact]
        public void UserCannotPickADisabledItem()
        {
            var control = Shapes(out _, out _, out SelectControlItem hex);
            hex.IsEnabled = false;
            // Picking a disabled item leaves the selection empty.
            User.PickItem(control, "Hex");
            Assert.Null(control.SelectedItem);
            control.Dispose();
        }

        [Fact]
        public void SelectionFollowsItsItemAcrossInsertRemoveSetAndClear()
        {
            var control = Shapes(out SelectControlItem round, out SelectControlItem square, out SelectControlItem hex);
            int changes = 0;
            control.SelectedItemChanged += (s, e) => changes++;
            // This selection is the first of the two counted changes.
            control.SelectedItem = square;
            var tri = new SelectControlItem("tri", "Tri");
            // Inserting before square and removing another item shift its index but keep it
            // selected and raise no change, so the count stays at 1.
            control.Items.Insert(0, tri);
            Assert.Same(square, control.SelectedItem);
            control.Items.Remove(round);
            Assert.Same(square, control.SelectedItem);
            Assert.Equal(new[] { tri, square, hex }, control.Items);

            var oct = new SelectControlItem("oct", "Oct");
            // Replacing the selected item detaches it and clears the selection, which is the
            // second counted change.
            control.Items[1] = oct;
            Assert.Null(square.Control);
            Assert.Same(oct, control.Items[1]);
            Assert.Null(control.SelectedItem);
            Assert.Equal(2, changes);

            // Clear empties the managed and native lists and detaches the items that were left.
            control.Items.Clear();
            Assert.Empty(control.Items);
            Assert.Empty(Toolkit.Of(control).List("Items"));
            Assert.Null(hex.Control);
            control.Dispose();
        }

        [Fact]
        public void ItemCacheFollowsNativeInsertRemoveAndInfoChange()
        {
            var control = Shapes(out SelectControlItem round, out SelectControlItem square, out SelectControlItem hex);
            // The host inserts at index 1; the cache gains a new item attached to this control,
            // and square shifts from 1 to 2.
            User.HostInsertItem(control, 1, "tri", "Tri");
            Assert.Equal(4, control.Items.Count);
            Assert.Equal("Tri", control.Items[1].Text);
            Assert.Same(control, control.Items[1].Control);
            Assert.Same(square, control.Items[2]);

            // When the host removes index 0, round is detached and hex moves from index 3 to 2.
            User.HostRemoveItem(control, 0);
            Assert.Null(round.Control);
            Assert.Same(hex, control.Items[2]);

            // Translations is keyed by item id, and ReloadTranslation reads the text from it.
            InputHost.Translations["hex"] = "Sechseck";
            hex.ReloadTranslation();
            Assert.Equal("Sechseck", hex.Text);
            control.Dispose();
        }

        [Fact]
        public void AllowedModesSwitchOneBitEachAndOnlyAllowedModesCanBeChosen()
        {
            var control = new SelectControl("kind");
            int modeChanges = 0;
            control.ModeChanged += (s, e) => modeChanges++;
            // Each Allow property switches one bit; radio on then off leaves only the toolbar bit,
            // so the mask is 4.
            control.AllowRadioButtonMode = true;
            control.AllowToolBarMode = true;
            control.AllowRadioButtonMode = false;
            Assert.Equal(4, Mask(control));

            // RadioButton is not allowed, so the switch is ignored and ModeChanged does not fire.
            User.SwitchMode(control, SelectControlMode.RadioButton);
            Assert.Equal(0, modeChanges);
            User.SwitchMode(control, SelectControlMode.ToolBar);
            Assert.Equal(1, modeChanges);
            Assert.Equal(NativeApi.SelectControlMode.SCM_TOOLBAR, Toolkit.Prop(control, "Mode"));

            control.AllowComboBoxMode = true;
            control.AllowListBoxMode = true;
            control.AllowWrapToolBarMode = true;
            control.AllowWrapRadioButtonMode = true;
            // Toolbar is still allowed, plus the four just enabled; the assertion below, after
            // toolbar and combo are turned off, shows that combo is bit 1.
            Assert.Equal(1 | 4 | 8 | 16 | 32, Mask(control));
            control.AllowToolBarMode = false;
            control.AllowComboBoxMode = false;
            Assert.Equal(8 | 16 | 32, Mask(control));
            control.Dispose();
        }

        [Theory]
        [InlineData(SelectControlMode.ComboBox, "SCM_COMBOBOX")]
        [InlineData(SelectControlMode.RadioButton, "SCM_RADIOBUTTON")]
        [InlineData(SelectControlMode.ToolBar, "SCM_TOOLBAR")]
        [InlineData(SelectControlMode.ListBox, "SCM_LISTBOX")]
        [InlineData(SelectControlMode.WrapToolBar, "SCM_WRAP_TOOLBAR")]
        [InlineData(SelectControlMode.WrapRadioButton, "SCM_WRAP_RADIOBUTTON")]
        public void EachAllowedModeReachesItsNativeMode(SelectControlMode mode, string native)
        {
            var control = new SelectControl("kind");
            control.AllowComboBoxMode = control.AllowRadioButtonMode = control.AllowToolBarMode = true;
            control.AllowListBoxMode = control.AllowWrapToolBarMode = control.AllowWrapRadioButtonMode = true;
            // Switches to some other mode first, so that switching to the mode under test is a
            // real change whatever mode the control started in.
            User.SwitchMode(control, mode == SelectControlMode.ComboBox ? SelectControlMode.ListBox : SelectControlMode.ComboBox);
            User.SwitchMode(control, mode);
            Assert.Equal(native, Toolkit.Prop(control, "Mode").ToString());
            control.Dispose();
        }
    }
}
