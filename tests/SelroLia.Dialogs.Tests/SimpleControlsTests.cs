/*
 * Tests the smaller controls: ToggleControl check states and events, StaticTextControl and
 * SeparatorControl inside a form, SliderControl clamping on its own and while linked to a
 * NumericInputControl, and TabControl with its tab collection and native pages. User acts as the
 * host user, Toolkit reads the native mirror, and using blocks dispose each control. The tab tests
 * compare the managed collection with the native children after each edit to show that both keep
 * the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HostStandIn;
using SelroLia.Dialogs;
using Xunit;

namespace SelroLia.Dialogs.Tests
{
    public class SimpleControlsTests
    {
        [Fact]
        public void ToggleReportsWhatTheUserChecksAndRaisesItsEvents()
        {
            using (var chamfer = new ToggleControl("chamfer", "Chamfer"))
            {
                var seen = new List<string>();
                // The expected lists show CheckedChanged firing before the event for the specific
                // state.
                chamfer.CheckedChanged += (s, e) => seen.Add("changed " + e.CheckState);
                chamfer.Checked += (s, e) => seen.Add("checked");
                chamfer.Unchecked += (s, e) => seen.Add("unchecked");
                chamfer.Indeterminate += (s, e) => seen.Add("indeterminate");

                User.Check(chamfer, CheckState.Checked);
                Assert.True(chamfer.IsChecked);
                Assert.Equal(new[] { "changed Checked", "checked" }, seen);

                User.Check(chamfer, CheckState.Unchecked);
                Assert.False(chamfer.IsChecked);
                Assert.Equal("unchecked", seen.Last());

                // Three-state mode is switched on before the user picks Indeterminate.
                chamfer.IsThreeState = true;
                User.Check(chamfer, CheckState.Indeterminate);
                Assert.Null(chamfer.IsChecked);
                // Skip(4) passes over the four entries from the two earlier checks.
                Assert.Equal(new[] { "changed Indeterminate", "indeterminate" }, seen.Skip(4));

                // The count stays at 6, so setting IsChecked from code raised none of these
                // events.
                chamfer.IsChecked = false;
                Assert.False(chamfer.IsChecked);
                Assert.Equal(6, seen.Count);
            }
        }

        [Theory]
        [InlineData(CheckState.Checked, true)]
        [InlineData(CheckState.Unchecked, false)]
        [InlineData(CheckState.Indeterminate, null)]
        public void IsCheckedMapsTheCheckStateBothWays(CheckState state, bool? isChecked)
        {
            using (var toggle = new ToggleControl("t"))
            {
                toggle.CheckState = state;
                Assert.Equal(isChecked, toggle.IsChecked);
                // Moves to a different state first so the IsChecked assignment has to restore the
                // state; for Indeterminate that is Checked, then null maps back.
                toggle.CheckState = state == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                toggle.IsChecked = isChecked;
                Assert.Equal(state, toggle.CheckState);
            }
        }

        [Fact]
        public void StaticTextAndSeparatorShowInTheForm()
        {
            using (var form = new ControlsWindowForm("f"))
            {
                var depth = new StaticTextControl("t", "Depth", HorizontalAlignment.Right);
                form.Controls.Add(depth);
                form.Controls.Add(new SeparatorControl("line"));
                var withIcon = new StaticTextControl("i", "Icon", new Icon());
                form.Controls.Add(withIcon);
                Assert.Null(withIcon.Icon);

                depth.TextAlignment = HorizontalAlignment.Center;
                // The managed HorizontalAlignment maps to the native ControlHorizontalAlignment
                // value.
                Assert.Equal(NativeApi.ControlHorizontalAlignment.Center, Toolkit.Prop(depth, "TextAlignment"));
                Assert.Contains("SeparatorControl Id=\"line\"", Toolkit.Dump(form));
            }
        }

        [Fact]
        public void SliderKeepsItsValueInRangeAndRaisesWhatTheUserDrags()
        {
            // The starting value of 30 is clamped to the range maximum of 10.
            using (var slider = new SliderControl("s", new Range(1, 10), 30))
            {
                Assert.Equal(10.0, Toolkit.Prop(slider, "Value"));
                var values = new List<double>();
                slider.ValueChanged += (s, e) => values.Add(e.Value);

                // The drag to 7 is reported; the -4 set from code is clamped to 1 and raises
                // nothing; the drag to 12 is clamped and reported as 10.
                User.DragSlider(slider, 7);
                slider.Value = -4;
                Assert.Equal(1.0, Toolkit.Prop(slider, "Value"));
                User.DragSlider(slider, 12);
                Assert.Equal(new[] { 7.0, 10.0 }, values);
            }
        }

        [Fact]
        public void SliderOnNumericInputFollowsTheInputsRangeUntilUnlinked()
        {
            using (var input = new NumericInputControl("depth"))
            using (var slider = new SliderControl("s", input))
            {
                input.Min = 0;
                input.Max = 5;
                var values = new List<double>();
                slider.ValueChanged += (s, e) => values.Add(e.Value);

                // While linked, the slider takes the input's 0..5 range, so 9 is reported as 5;
                // after unlinking, the same drag reports 9.
                User.DragSlider(slider, 9);
                slider.LinkedInputControl = null;
                User.DragSlider(slider, 9);
                Assert.Equal(new[] { 5.0, 9.0 }, values);
            }
        }

        [Fact]
        public void TabsHoldTheirPagesAndReportThePickedTab()
        {
            using (var tabs = new TabControl())
            using (var other = new TabControl())
            {
                var button = new ButtonControl("ok", "OK");
                var a = new Tab { Control = button };
                var b = new Tab();
                tabs.Tabs.Add(a);
                tabs.Tabs.Add(b);
                Assert.Equal(2, tabs.Tabs.Count);
                Assert.Same(button, a.Control);
                Assert.Null(b.Control);
                // A tab with no control still gets a native page, of kind EmptyControl.
                Assert.Equal(new[] { "ButtonControl", "EmptyControl" }, Toolkit.Of(tabs).Children.Select(p => p.Kind));

                Tab picked = null;
                tabs.SelectedTabChanged += (s, e) => picked = e.SelectedTab;
                User.PickTab(tabs, 1);
                Assert.Same(b, picked);

                // A removed tab keeps its control and still accepts an icon while detached.
                tabs.Tabs.Remove(a);
                Assert.Equal(0, tabs.Tabs.IndexOf(b));
                var icon = new Icon();
                a.Icon = icon;
                Assert.Same(icon, a.Icon);
                Assert.Same(button, a.Control);

                other.Tabs.Add(new Tab());
                // A tab owned by another control is rejected with ArgumentException, and null with
                // ArgumentNullException.
                Assert.Throws<ArgumentException>(() => tabs.SelectedTab = other.Tabs[0]);
                Assert.Throws<ArgumentNullException>(() => tabs.SelectedTab = null);
                tabs.SelectedTab = b;
                // After a was removed, b is at index 0.
                Assert.Equal(0, Toolkit.Prop(tabs, "SelectedIndex"));
            }
        }

        [Fact]
        public void TabCacheFollowsThePagesAcrossAddRemoveAndMove()
        {
            using (var tabs = new TabControl())
            {
                var controls = new[] { new ButtonControl("a", "A"), new ButtonControl("b", "B"), new ButtonControl("c", "C"), new ButtonControl("d", "D") };
                Tab a = new Tab { Control = controls[0] }, b = new Tab { Control = controls[1] }, c = new Tab { Control = controls[2] }, d = new Tab { Control = controls[3] };
                tabs.Tabs.Add(a);
                tabs.Tabs.Add(c);
                // Insert at 1 gives a, b, c, which the next move turns into b, c, a.
                tabs.Tabs.Insert(1, b);
                User.MoveTab(tabs, 0, 2);
                Assert.Equal(new[] { b, c, a }, tabs.Tabs);
                Assert.Equal(new[] { "b", "c", "a" }, Toolkit.Of(tabs).Children.Select(p => p.Get<string>("Id")));
                User.MoveTab(tabs, 0, 1, 2);
                Assert.Equal(new[] { a, b, c }, tabs.Tabs);
                User.MoveTab(tabs, 1, 0, 2);

                // The collection still holds three tabs, so the tab that was already present is
                // not duplicated.
                tabs.Tabs.Add(b);
                Assert.Equal(new[] { c, a, b }, tabs.Tabs);
                Assert.Equal(new[] { "c", "a", "b" }, Toolkit.Of(tabs).Children.Select(p => p.Get<string>("Id")));

                // Replacing a at index 1 with d and then removing c at 0 leaves d, b.
                tabs.Tabs[1] = d;
                tabs.Tabs.RemoveAt(0);
                Assert.Equal(new[] { d, b }, tabs.Tabs);
                Assert.Equal(new[] { "d", "b" }, Toolkit.Of(tabs).Children.Select(p => p.Get<string>("Id")));

                // c is no longer in the collection, so giving it a control adds no native page.
                c.Control = new ButtonControl("x", "X");
                Assert.Equal(2, Toolkit.Of(tabs).Children.Count);
                // Clear removes every native page; a detached tab can still take a control.
                tabs.Tabs.Clear();
                Assert.Empty(Toolkit.Of(tabs).Children);
                a.Control = controls[1];
                Assert.Same(controls[1], a.Control);
            }
        }

        [Fact]
        public void TabWithoutControlHasAnEmptyPageAndStillReportsNull()
        {
            using (var tabs = new TabControl())
            {
                var button = new ButtonControl("ok", "OK");
                var tab = new Tab { Control = button };
                var icon = new Icon();
                tab.Icon = icon;
                tabs.Tabs.Add(tab);

                Assert.Same(icon, tab.Icon);

                // A null control gives the tab an EmptyControl page natively, while Control still
                // reads null.
                tab.Control = null;
                Assert.Null(tab.Control);
                Assert.Equal("EmptyControl", Toolkit.Of(tabs).Child(0).Kind);
                // Adding the same tab again keeps a single native page.
                tabs.Tabs.Add(tab);
                Assert.Single(Toolkit.Of(tabs).Children);
                Assert.Same(tab, tabs.Tabs[0]);

                tab.Control = button;
                Assert.Same(button, tab.Control);
                Assert.Equal("ButtonControl", Toolkit.Of(tabs).Child(0).Kind);
                var other = new Icon();
                tab.Icon = other;
                Assert.Same(other, tab.Icon);
            }
        }
    }
}
