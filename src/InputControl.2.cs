using System;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    // TODO(skeleton): input-controls area; every body here is a placeholder to be written for real.
    public abstract partial class InputControlBase
    {
        private Collection<ValueListItem> _valueList;
        private Collection<InputControlButton> _buttons;

        public event EventHandler<IntEventArgs> AdditionalButtonClicked { add { throw new NotImplementedException(); } remove { throw new NotImplementedException(); } }
        internal void OnClickHandler(object sender, IntEventArgs e) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonId(int pos, string id) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonToolTip(int pos, string toolTip) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonIcon(int pos, Icon icon) { throw new NotImplementedException(); }
    }

    public class InputControlButton : ToolButton
    {
    }

    public class InputControlButtonCollection : Collection<InputControlButton>
    {
        internal InputControlButtonCollection(InputControlBase control) { throw new NotImplementedException(); }
    }

    public class ValueListItem
    {
    }

    public class ValueList : Collection<ValueListItem>
    {
        internal ValueList(InputControlBase control) { throw new NotImplementedException(); }
    }

    public enum ValueListMode : int
    {
    }

    public class ValueChangedEventArgs : BaseEventArgs
    {
        internal unsafe ValueChangedEventArgs(NativeApi.NativeDoubleEvent* e) : base((NativeApi.BaseEvent*)e) { }
    }

    public class AutocompleteFillingEventArgs : BaseEventArgs
    {
        internal unsafe AutocompleteFillingEventArgs(NativeApi.BaseEvent* e) : base(e) { }
    }

    public partial class NumericInputControl
    {
        public NumericInputControl(string id) { throw new NotImplementedException(); }
        public void SetVariable(SelroLia.Model.Variable variable) { throw new NotImplementedException(); }
        public void SetDefaultValue(double value, SelroLia.Model.Units.Unit unit) { throw new NotImplementedException(); }
        public void SetDefaultValue(SelroLia.Model.Variable value, SelroLia.Model.Units.Unit unit) { throw new NotImplementedException(); }
        public void SetRange(Range range, bool rescaleValue) { throw new NotImplementedException(); }
    }

    public partial class CompoundStringControl
    {
        public CompoundStringControl(string id) { throw new NotImplementedException(); }
    }

    public partial class ColorSelectControl
    {
        public ColorSelectControl(string id) { throw new NotImplementedException(); }
    }
}
