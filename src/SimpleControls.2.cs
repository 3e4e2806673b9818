using System;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    // TODO(skeleton): toggle/static text/separator/slider/tab area; placeholders to be written for real.
    public partial class ToggleControl
    {
        public ToggleControl(string id, string text, Icon icon, ToggleControlType type) { throw new NotImplementedException(); }
    }

    public partial class StaticTextControl
    {
        public StaticTextControl(string id, string text, Icon icon, HorizontalAlignment alignment) { throw new NotImplementedException(); }
    }

    public partial class SeparatorControl
    {
        public SeparatorControl(string id) { throw new NotImplementedException(); }
    }

    public partial class SliderControl
    {
        public SliderControl(string id, Range range, double value, double step, double visualStep) { throw new NotImplementedException(); }
        public SliderControl(string id, NumericInputControl inputControl, double step, double visualStep) { throw new NotImplementedException(); }
    }

    public partial class TabControl
    {
        private Collection<Tab> _tabs;
        internal void SetTabIcon(int pos, Icon icon) { throw new NotImplementedException(); }
    }

    public class TabCollection : Collection<Tab>
    {
        internal TabCollection(TabControl control) { throw new NotImplementedException(); }
    }

    public partial class TabControlSelectedTabChangedEventArgs
    {
        internal int SelectedIndex { get { throw new NotImplementedException(); } }
        internal TabControl GetControl() { throw new NotImplementedException(); }
    }
}
