// Stand-in of the CAD host: what a user does to toggles, sliders and tab controls the host shows.
// Each action changes the native state and raises the events a real toolkit would raise.
using System;
using SelroLia.Dialogs;

namespace HostStandIn
{
    public static partial class User
    {
        /// <summary>
        /// Puts the toggle into the given state as the user's clicks do; only a three-state toggle
        /// offers Indeterminate.
        /// </summary>
        public static void Check(ToggleControl toggle, CheckState state)
        {
            NativeObject o = Toolkit.Of(toggle);
            var native = (NativeApi.CheckState)(int)state;
            if (state == CheckState.Indeterminate && !o.Get("IsThreeState", false))
            {
                throw new InvalidOperationException("A two-state toggle has no indeterminate state.");
            }
            if (o.Get("CheckState", NativeApi.CheckState.Unchecked) == native)
            {
                return;
            }
            o.Set("CheckState", native);
            Toolkit.Raise(o, "CheckedChanged", "value", native);
            Toolkit.Raise(o, state == CheckState.Checked ? "Checked" : state == CheckState.Unchecked ? "Unchecked" : "Indeterminate");
        }

        /// <summary>
        /// Drags the slider's thumb to a value: it lands on the nearest step from the minimum and
        /// stays within the slider's range (or its linked input's range).
        /// </summary>
        public static void DragSlider(SliderControl slider, double value)
        {
            NativeObject o = Toolkit.Of(slider);
            double step = o.Get("Step", 0.0);
            double min = (o.Get<NativeObject>("LinkedInput") ?? o).Get("Min", double.NegativeInfinity);
            double origin = double.IsInfinity(min) ? 0.0 : min;
            if (step > 0)
            {
                value = origin + Math.Round((value - origin) / step) * step;
            }
            value = Module1.SliderKeepInRange(o, value);
            if (Equals(o.Get<object>("Value"), value))
            {
                return;
            }
            o.Set("Value", value);
            Toolkit.Raise(o, "ValueChanged", "value", value);
        }

        /// <summary>Picks the tab page at the index.</summary>
        public static void PickTab(TabControl tabs, int index)
        {
            NativeObject o = Toolkit.Of(tabs);
            if (index < 0 || index >= o.Children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            if (o.Get("SelectedIndex", -1) == index)
            {
                return;
            }
            o.Set("SelectedIndex", index);
            Toolkit.Raise(o, "SelectedTabChanged", "value", index);
        }

        /// <summary>Drags a tab (or count adjacent tabs) to another place among the tabs; the selection stays on its page.</summary>
        public static unsafe void MoveTab(TabControl tabs, int oldIndex, int newIndex, int count = 1)
        {
            NativeObject o = Toolkit.Of(tabs);
            int selected = o.Get("SelectedIndex", -1);
            NativeObject selectedPage = selected >= 0 && selected < o.Children.Count ? o.Children[selected] : null;
            UiBase.BaseControl_MoveChildren(Toolkit.Ptr<NativeApi.BaseControl>(o), oldIndex, newIndex, count);
            if (selectedPage != null)
            {
                o.Set("SelectedIndex", o.Children.IndexOf(selectedPage));
            }
        }
    }
}
