using System;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    // TODO(skeleton): select-control area; every body here is a placeholder to be written for real.
    public partial class SelectControl
    {
        private Collection<SelectControlItem> _items;

        public SelectControl(string id) { throw new NotImplementedException(); }
        public event EventHandler<SelectControlItemChangedEventArgs> SelectedItemChanged { add { throw new NotImplementedException(); } remove { throw new NotImplementedException(); } }
        internal void OnSelectedItemChangedHandler(object sender, SelectControlItemChangedEventArgs e) { throw new NotImplementedException(); }
        internal void ChangeAllowedModes(bool allow, uint mask) { throw new NotImplementedException(); }
        internal int GetItemCount() { throw new NotImplementedException(); }
        internal string GetItemText(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal string GetItemHintText(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal string GetItemId(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal void SetItemText(int pos, string text) { throw new NotImplementedException(); }
        internal void SetItemHintText(int pos, string text) { throw new NotImplementedException(); }
        internal void SetItemId(int pos, string id) { throw new NotImplementedException(); }
        internal void SetItemIcon(int pos, Icon icon) { throw new NotImplementedException(); }
    }

    public class SelectControlItemCollection : Collection<SelectControlItem>
    {
        internal SelectControlItemCollection(SelectControl control) { throw new NotImplementedException(); }
    }

    public class SelectControlItemChangedEventArgs : BaseEventArgs
    {
        internal unsafe SelectControlItemChangedEventArgs(NativeApi.NativeIntEvent* e) : base((NativeApi.BaseEvent*)e) { }
    }
}
