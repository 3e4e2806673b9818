/*
 * Drives the input controls (numeric, compound string, path, material, font and colour) with User
 * actions and InputHost calls, then checks values, raised events and the native properties read
 * back through Toolkit.Prop, Toolkit.Of and Toolkit.Dump. Tests run in sections: the shared input
 * base (focus-lost handling, applying and reverting edits, autocomplete, text selection, value
 * lists, additional buttons), tool buttons and the wrapper cache kept in step with native changes,
 * numeric stepping, clamping and bound variables, and the controls built on compound strings. Two
 * helpers build a numeric control and fetch a button's native dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HostStandIn;
using SelroLia.Dialogs;
using SelroLia.Model;
using Xunit;

namespace SelroLia.Dialogs.Tests
{
    public class InputTests
    {
        /// <summary>
        /// For example, Numeric(0, 10, 2, 4) gives a control limited to 0..10 with step 2 and value
        /// 4, the starting point of the stepping tests.
        /// </summary>
        private static NumericInputControl Numeric(double min, double max, double step, double value)
        {
            var c = new NumericInputControl("n");
            c.SetRange(min, max);
            c.IncrementStep = step;
            c.Value = value;
            return c;
        }

        /// <summary>
        /// Fetches the native dictionary the toolkit keeps for the additional button at index, so a
        /// test can read what a ToolButton wrote into it, such as IsVisible, Id, ToolTip, IsEnabled
        /// or HasIcon.
        /// </summary>
        private static Dictionary<string, object> Button(InputControlBase c, int index)
        {
            return (Dictionary<string, object>)Toolkit.Of(c).List("AdditionalButtons")[index];
        }

        // InputControlBase

        [Fact]
        public void FocusLeavingAnEditAppliesItAsTheFocusLostBehaviorSays()
        {
            // User.Focus blurs the control that held the focus through InputToolkit.FocusLost, so
            // each Focus(ok) tests how the other control's pending edit is handled. Under its
            // first setting, text's edit is neither applied nor marked as the user's. Under
            // ApplyOnly, refocusing text and leaving it applies that still-pending edit once.
            // Under EndUserEdit, n's typed 4.5 yields exactly one ValueChanged.
            using (var form = new ControlsWindowForm("f"))
            {
                var text = new CompoundStringControl("name");
                var n = new NumericInputControl("n") { FocusLostBehavior = InputControlFocusLostBehavior.EndUserEdit };
                var ok = new ButtonControl("ok");
                form.Controls.Add(text);
                form.Controls.Add(n);
                form.Controls.Add(ok);
                int applied = 0;
                var values = new List<double>();
                text.ChangesApplied += (s, e) => applied++;
                n.ValueChanged += (s, e) => values.Add(e.Value);

                User.Type(text, "Bolt M8");
                User.Focus(ok);
                Assert.Equal(0, applied);
                Assert.False(text.IsUserValue);

                text.FocusLostBehavior = InputControlFocusLostBehavior.ApplyOnly;
                User.Focus(text);
                User.Focus(ok);
                Assert.Equal(1, applied);
                Assert.True(text.IsUserValue);

                User.Type(n, "4.5");
                User.Focus(ok);
                Assert.Equal(new[] { 4.5 }, values);
            }
        }

        [Fact]
        public void UserEditIsAppliedOrRevertedAndMarksTheValueAsTheUsers()
        {
            using (var c = new CompoundStringControl("name"))
            {
                var seen = new List<string>();
                c.ChangesApplied += (s, e) => seen.Add("applied");
                c.ChangesReverted += (s, e) => seen.Add("reverted");

                User.Type(c, "Bolt");
                // EndUserEdit(true) applies the edit and marks the value as the user's;
                // ClearOriginalValueIsFromUser removes only that mark.
                c.EndUserEdit(true);
                Assert.True(c.IsUserValue);
                c.ClearOriginalValueIsFromUser();
                Assert.False(c.IsUserValue);

                User.Type(c, "Nut");
                // The first EndUserEdit(false) reverts to Bolt and raises ChangesReverted; the
                // second has no edit left and must raise nothing, so seen holds just two entries.
                c.EndUserEdit(false);
                c.EndUserEdit(false);
                Assert.Equal(new[] { "applied", "reverted" }, seen);
                Assert.Equal("Bolt", Toolkit.Prop(c, "Text"));
            }
        }

        [Fact]
        public void AutocompleteAsksForTheListWhileTheUserTypes()
        {
            using (var c = new CompoundStringControl("name"))
            {
                int filling = 0;
                c.AutocompleteFilling += (s, e) => { filling++; c.ValueList.Add(new ValueListItem("Bolt")); };
                // AutocompleteFilling is raised only while IsAutocomplete is set, so typing B
                // leaves filling at 0. Typing Bo raises it once, and the handler's item is the
                // only entry in the list.
                User.Type(c, "B");
                Assert.Equal(0, filling);

                c.IsAutocomplete = true;
                User.Type(c, "Bo");
                Assert.Equal(1, filling);
                Assert.Single(c.ValueList);
            }
        }

        [Fact]
        public void SelectionSettersKeepTheOtherEndAndStayInsideTheText()
        {
            using (var c = new CompoundStringControl("name"))
            {
                User.Enter(c, "Hello world");
                // Hello world has 11 characters. Setting SelectionLength keeps the start at 2, and
                // SelectAll covers 0..11.
                c.SelectionStart = 2;
                c.SelectionLength = 3;
                Assert.Equal((2, 3), (c.SelectionStart, c.SelectionLength));

                c.SelectAll();
                Assert.Equal((0, 11), (c.SelectionStart, c.SelectionLength));
                c.DeselectAll();
                Assert.Equal((0, 0), (c.SelectionStart, c.SelectionLength));

                // Select(8, 10) is cut to the text's end: length 11 - 8 = 3. A start of 20 moves
                // to 11 and leaves the length at 0.
                c.Select(8, 10);
                Assert.Equal((8, 3), (c.SelectionStart, c.SelectionLength));
                c.SelectionStart = 20;
                Assert.Equal((11, 0), (c.SelectionStart, c.SelectionLength));
            }
        }

        [Fact]
        public void ValueListAddsRemovesAndPicksThroughTheNativeList()
        {
            using (var c = new NumericInputControl("n"))
            {
                var two = new ValueListItem("2");
                c.ValueList.Add(new ValueListItem("1"));
                c.ValueList.Add(two);
                c.ValueList.Add(new ValueListItem("5"));
                Assert.Equal(3, c.ValueList.Count);

                // Removing the middle item leaves the native list as the strings 1 and 5; choosing
                // index 1 then sets the value from that item's text, so ClampedValue is 5.
                c.ValueList.Remove(two);
                Assert.Equal(2, c.ValueList.Count);
                Assert.Equal(new object[] { "1", "5" }, Toolkit.Of(c).List("ValueList"));

                c.CurrentValueListIndex = 1;
                Assert.Equal(1, c.CurrentValueListIndex);
                Assert.Equal(5, c.ClampedValue);
            }
        }

        [Fact]
        public void CurrentValueListItemFollowsInsertsAndRemovals()
        {
            using (var c = new CompoundStringControl("name"))
            {
                foreach (string s in new[] { "a", "b", "c" })
                {
                    c.ValueList.Add(new ValueListItem(s));
                }
                c.CurrentValueListIndex = 1;
                // The current index follows the item: b moves from 1 to 2 when z is inserted in
                // front and back to 1 when z is removed. Removing b itself resets the index to -1
                // but leaves b in the text.
                c.ValueList.Insert(0, new ValueListItem("z"));
                Assert.Equal(2, c.CurrentValueListIndex);
                c.ValueList.RemoveAt(0);
                Assert.Equal(1, c.CurrentValueListIndex);
                c.ValueList.RemoveAt(1);
                Assert.Equal(-1, c.CurrentValueListIndex);
                Assert.Equal("b", Toolkit.Prop(c, "Text"));

                // Only a and c remain, so index 2 is out of range and throws; Clear must also
                // empty the native list.
                Assert.Throws<ArgumentOutOfRangeException>(() => c.CurrentValueListIndex = 2);
                c.ValueList.Clear();
                Assert.Empty(Toolkit.Of(c).List("ValueList"));
            }
        }

        [Fact]
        public void AdditionalButtonIsAddedHiddenAndPressed()
        {
            using (var c = new CompoundStringControl("name"))
            {
                var calc = new InputControlButton("calc");
                var seen = new List<string>();
                c.AdditionalButtonClicked += (s, e) => seen.Add("index " + e.Value);
                calc.Click += (s, e) => seen.Add("click " + ((ToolButton)s).Id);
                c.Buttons.Add(calc);
                Assert.Equal(1, c.Buttons.Count);

                // A press raises the control's AdditionalButtonClicked with the button's index
                // before the button's own Click, whose sender is the button.
                User.PressButton(c, 0);
                Assert.Equal(new[] { "index 0", "click calc" }, seen);

                // Hiding the button writes IsVisible false into its native dictionary; the second
                // press is expected to raise nothing.
                calc.IsVisible = false;
                Assert.False(calc.IsVisible);
                Assert.Equal(false, Button(c, 0)["IsVisible"]);
                User.PressButton(c, 0);
                Assert.Equal(2, seen.Count);
            }
        }

        // ToolButton, hosted by an input control

        [Fact]
        public void ToolButtonKeepsItsStateDetachedAndWritesThroughItsHostAttached()
        {
            using (var c = new CompoundStringControl("name"))
            {
                // Detached, the button holds Id, ToolTip, IsEnabled and Icon itself; adding it
                // copies them into the native dictionary, with HasIcon true because an Icon was
                // set.
                var b = new InputControlButton { Id = "pick", ToolTip = "Pick", IsEnabled = false, Icon = new Icon() };
                Assert.Equal(("pick", "Pick", false), (b.Id, b.ToolTip, b.IsEnabled));

                c.Buttons.Add(b);
                Dictionary<string, object> native = Button(c, 0);
                Assert.Equal(("pick", "Pick", false, true), ((string)native["Id"], (string)native["ToolTip"], (bool)native["IsEnabled"], (bool)native["HasIcon"]));

                // Once attached, each setter writes through to the native dictionary, and the
                // getters return the new values.
                b.Id = "select";
                b.ToolTip = "Select";
                b.IsEnabled = true;
                Assert.Equal(("select", "Select", true), ((string)native["Id"], (string)native["ToolTip"], (bool)native["IsEnabled"]));
                Assert.Equal(("select", "Select", true), (b.Id, b.ToolTip, b.IsEnabled));

                // The translation is set on InputHost rather than on the control; after
                // ReloadTranslation the button's tooltip is the entry under select.
                InputHost.Translations["select"] = "Auswählen";
                b.ReloadTranslation();
                Assert.Equal("Auswählen", b.ToolTip);

                // After removal the button is detached again and keeps a new tooltip on its own.
                c.Buttons.Remove(b);
                b.ToolTip = "Detached";
                Assert.Equal("Detached", b.ToolTip);
                Assert.Empty(c.Buttons);
            }
        }

        [Fact]
        public void ButtonCacheFollowsNativeAddsUpdatesAndRemovals()
        {
            using (var c = new NumericInputControl("n"))
            {
                var mine = new InputControlButton("mine");
                c.Buttons.Add(mine);

                // The host inserts its button at native index 0: the cache shifts mine to index 1
                // as the same instance and wraps the new entry with the host's Id and ToolTip.
                InputHost.AddButton(c, 0, "host", "Host");
                Assert.Equal(2, c.Buttons.Count);
                Assert.Same(mine, c.Buttons[1]);
                InputControlButton host = c.Buttons[0];
                Assert.Equal(("host", "Host"), (host.Id, host.ToolTip));

                // A native tooltip change at index 1 reaches mine, and the host's wrapper stays
                // the one cached at index 0.
                InputHost.SetButtonToolTip(c, 1, "Changed");
                Assert.Equal("Changed", mine.ToolTip);
                Assert.Same(host, c.Buttons[0]);

                // After the native removal, the host's wrapper is out of the cache and detached:
                // setting its tooltip changes neither mine nor the native list, which keeps one
                // entry.
                InputHost.RemoveButton(c, 0);
                Assert.Equal(new[] { mine }, c.Buttons);
                Assert.Equal(-1, c.Buttons.IndexOf(host));
                host.ToolTip = "Gone";
                Assert.Equal("Changed", mine.ToolTip);
                Assert.Equal(1, Toolkit.Of(c).List("AdditionalButtons").Count);
            }
        }

        // NumericInputControl

        [Fact]
        public void NumericValueStepsClampsClearsAndTakesDefaults()
        {
            using (var c = Numeric(0, 10, 2, 4))
            {
                // Stepping from 4 by 2 gives 6. SetValue(12) passes the maximum, so ClampedValue
                // reads 10 and IsValueInRange is false.
                c.Increment();
                Assert.Equal(6, c.ClampedValue);

                c.SetValue(12);
                Assert.Equal(10, c.ClampedValue);
                Assert.False(c.IsValueInRange);

                // At the maximum 10, CanIncrement is false and Increment() leaves the raw value at
                // 10, while Increment(false) still steps it to 12.
                c.SetValue(10);
                Assert.False(c.CanIncrement);
                c.Increment();
                Assert.Equal(10, (double)Toolkit.Prop(c, "Value"));
                c.Increment(false);
                Assert.Equal(12, (double)Toolkit.Prop(c, "Value"));

                // With the value cleared, ClampedValue comes from the default value 5.
                c.ClearValue();
                Assert.False(c.HasValue);
                c.SetDefaultValue(5);
                Assert.True(c.HasDefaultValue);
                Assert.Equal(5, c.ClampedValue);
                c.ClearDefaultValue();
                Assert.False(c.HasDefaultValue);
            }
        }

        [Fact]
        public void UserEntryRaisesValueChangedOnceAndTextThatIsNoNumberIsRefused()
        {
            using (var c = new NumericInputControl("n") { Value = 3 })
            {
                var values = new List<double>();
                c.ValueChanged += (s, e) => values.Add(e.Value);
                // Text that is no number raises no ValueChanged, keeps the value 3 and is not
                // marked as the user's; entering 7 raises ValueChanged once and marks it.
                User.Enter(c, "abc");
                Assert.Empty(values);
                Assert.Equal(3, c.ClampedValue);
                Assert.False(c.IsUserValue);

                User.Enter(c, "7");
                Assert.Equal(new[] { 7.0 }, values);
                Assert.True(c.IsUserValue);

                // Picking a list item whose text is no number leaves the value at 7.
                c.ValueList.Add(new ValueListItem("many"));
                c.CurrentValueListIndex = 0;
                Assert.Equal(7, c.ClampedValue);
            }
        }

        [Fact]
        public void DecrementAndUserSpinStepByValueOrThroughTheList()
        {
            using (var c = Numeric(0, 10, 2, 1))
            {
                Assert.True(c.CanDecrement);
                // From 1 with step 2, Decrement stops at the minimum 0, after which CanDecrement
                // is false; Decrement(false) still goes on to the raw value -2.
                c.Decrement();
                Assert.Equal(0, c.ClampedValue);
                Assert.False(c.CanDecrement);
                c.Decrement(false);
                Assert.Equal(-2, (double)Toolkit.Prop(c, "Value"));

                // From 0, UserIncrement(2) is expected to give 4; with UserIncrementStep 5,
                // UserIncrement(3) reaches the maximum 10, where CanUserIncrement(true) is false
                // and CanUserIncrement(false) is true.
                c.SetValue(0);
                c.UserIncrement(2);
                Assert.Equal(4, c.ClampedValue);
                c.UserIncrementStep = 5;
                c.UserIncrement(3);
                Assert.Equal(10, c.ClampedValue);
                Assert.False(c.CanUserIncrement(true));
                Assert.True(c.CanUserIncrement(false));

                foreach (string s in new[] { "1", "2.5", "8" })
                {
                    c.ValueList.Add(new ValueListItem(s));
                }
                // In ByList mode the spin walks the list 1, 2.5, 8 instead of the value.
                // UserIncrement(2) lands on index 1 (2.5). UserIncrement(5) stops at the last
                // index 2 (8), after which CanUserIncrement(true) is false.
                c.SpinStepAction = SpinStepAction.ByList;
                Assert.False(c.CanUserIncrement(false));
                c.UserIncrement(2);
                Assert.Equal((1, 2.5), (c.CurrentValueListIndex, c.ClampedValue));
                c.UserIncrement(5);
                Assert.Equal((2, 8.0), (c.CurrentValueListIndex, c.ClampedValue));
                Assert.False(c.CanUserIncrement(true));
            }
        }

        [Fact]
        public void BoundVariableIsShownAndGivesTheValue()
        {
            using (var c = new NumericInputControl("n"))
            {
                // A bound variable shows its name d as the native text and supplies the value
                // 12.5, so HasValue is true with no number typed.
                c.Variable = new Variable("d", 12.5);
                Assert.Contains("Text=\"d\"", Toolkit.Dump(c));
                Assert.True(c.HasValue);
                Assert.Equal(12.5, c.ClampedValue);

                // A default given as a variable writes its name and value into the native
                // DefaultVariable and DefaultValue.
                c.SetDefaultValue(new Variable("d0", 3));
                Assert.Equal(("d0", 3.0), ((string)Toolkit.Prop(c, "DefaultVariable"), (double)Toolkit.Prop(c, "DefaultValue")));

                // Unbinding clears the native Variable and leaves the variable's value 12.5 as the
                // text.
                c.SetVariable(null);
                Assert.Null(Toolkit.Prop(c, "Variable"));
                Assert.Equal("12.5", Toolkit.Prop(c, "Text"));
            }
        }

        // CompoundStringControl and the controls built on it

        [Fact]
        public void CompoundStringRaisesTextChangedWhenTheUserTypes()
        {
            using (var c = new CompoundStringControl("name"))
            {
                var seen = new List<string>();
                c.TextChanged += (s, e) => seen.Add("text");
                c.ExplodedStringChanged += (s, e) => seen.Add("exploded");
                // TextChanged follows each typing, and ExplodedStringChanged only once IsExplodeOn
                // is set, after TextChanged.
                User.Type(c, "L=$d");
                Assert.Equal(new[] { "text" }, seen);
                c.IsExplodeOn = true;
                User.Type(c, "L=$d2");
                Assert.Equal(new[] { "text", "text", "exploded" }, seen);
            }
        }

        [Fact]
        public void ColourPathMaterialAndFontControlsAreTheirOwnNativeKinds()
        {
            using (var form = new ControlsWindowForm("f"))
            {
                var path = new PathControl { Mode = PathControl.SelectMode.SaveFile };
                form.Controls.Add(path);
                form.Controls.Add(new MaterialControl());
                form.Controls.Add(new FontNameControl());
                form.Controls.Add(new ColorSelectControl());
                // Each wrapper creates its own native kind, and form.Controls keeps the order the
                // controls were added in.
                Assert.Equal(new[] { "PathControl", "MaterialControl", "FontNameControl", "ColorSelectControl" }, form.Controls.Select(c => Toolkit.Of(c).Kind));

                // The mode starts as SaveFile; IsDirectoryNeeded false writes OpenFile and true
                // writes OpenDirectory. The expected native values are cast from the managed enum.
                path.IsDirectoryNeeded = false;
                Assert.Equal((NativeApi.PathControlMode)PathControl.SelectMode.OpenFile, Toolkit.Prop(path, "Mode"));
                path.IsDirectoryNeeded = true;
                Assert.Equal((NativeApi.PathControlMode)PathControl.SelectMode.OpenDirectory, Toolkit.Prop(path, "Mode"));

                // Disposing the path wrapper leaves its native control in the form, and reading
                // that child still yields a PathControl.
                path.Dispose();
                Assert.IsType<PathControl>(form.Controls[0]);
            }
        }

        [Fact]
        public void PathControlRaisesFullPathChanged()
        {
            using (var path = new PathControl())
            {
                int changed = 0;
                path.FullPathChanged += (s, e) => changed++;
                // One typing into the path is expected to raise FullPathChanged exactly once.
                User.Type(path, "parts/bolt.prt");
                Assert.Equal(1, changed);
            }
        }

        /// <summary>
        /// Expected native values are built from the native flags themselves, so each managed flag
        /// is checked against its own native bit. None must give 0.
        /// </summary>
        [Theory]
        [InlineData(PathControl.PathControlButtonMode.None, 0)]
        [InlineData(PathControl.PathControlButtonMode.Embedded | PathControl.PathControlButtonMode.Pdm, (int)(NativeApi.PathControlButtonMode.Embedded | NativeApi.PathControlButtonMode.Pdm))]
        [InlineData(PathControl.PathControlButtonMode.Recent | PathControl.PathControlButtonMode.Local, (int)(NativeApi.PathControlButtonMode.Recent | NativeApi.PathControlButtonMode.Local))]
        public void EachPathButtonFlagMapsToItsNativeBit(PathControl.PathControlButtonMode mode, int native)
        {
            using (var path = new PathControl { ButtonMode = mode })
            {
                Assert.Equal((NativeApi.PathControlButtonMode)native, Toolkit.Prop(path, "ButtonMode"));
            }
        }

        [Fact]
        public void EffectiveMaterialStateIsTheOverrideElseTheToolkitsOwn()
        {
            // Steel goes into InputHost.MaterialLibrary and makes that name valid; this test does
            // not remove it afterwards.
            InputHost.MaterialLibrary.Add("Steel");
            using (var m = new MaterialControl())
            {
                // With no name the state is None; Steel is in the library and reads ValidName,
                // while Cheese is not and reads InvalidName.
                Assert.Equal(MaterialControlState.None, m.EffectiveMaterialState);
                User.Enter(m, "Steel");
                Assert.Equal(MaterialControlState.ValidName, m.EffectiveMaterialState);
                User.Enter(m, "Cheese");
                Assert.Equal(MaterialControlState.InvalidName, m.EffectiveMaterialState);

                // A ValidName override wins over the toolkit's InvalidName; setting the override
                // to None falls back to the toolkit's own state.
                m.MaterialStateOverride = MaterialControlState.ValidName;
                Assert.Equal(MaterialControlState.ValidName, m.EffectiveMaterialState);
                m.MaterialStateOverride = MaterialControlState.None;
                Assert.Equal(MaterialControlState.InvalidName, m.EffectiveMaterialState);
            }
        }
    }
}
