using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    // TODO(skeleton): list-controls area; every body here is a placeholder to be written for real.
    public partial class ListControl
    {
        private SelectedRowCollection _selectedRows;
        private ListControlButtonCollection _buttons;
        private ListControlEditorCollection _editors;

        public ListControl(string id) { throw new NotImplementedException(); }
        internal string GetButtonId(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal string GetButtonToolTip(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal bool GetButtonVisible(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal bool GetButtonAppearPressed(int pos, bool allowCached) { throw new NotImplementedException(); }
        internal void SubscribeButtonClick(ToolButton button, int pos) { throw new NotImplementedException(); }
        internal void SubscribeBase() { throw new NotImplementedException(); }
        internal void SubscribeButton(int pos) { throw new NotImplementedException(); }
        void IToolButtonHost.ReloadToolButtonTranslation(int pos) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonId(int pos, string id) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonToolTip(int pos, string toolTip) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonIcon(int pos, Icon icon) { throw new NotImplementedException(); }
        int ISelectedRowHost.GetSelectedRowCount() { throw new NotImplementedException(); }
        int ISelectedRowHost.GetSelectedRowAt(int pos) { throw new NotImplementedException(); }
        void ISelectedRowHost.ReplaceSelectedRows(IList<int> newSelectedRows) { throw new NotImplementedException(); }
    }

    public class ListControlButton : ToolButton
    {
    }

    public class ListControlButtonCollection : Collection<ListControlButton>
    {
        internal ListControlButtonCollection(ListControl control) { throw new NotImplementedException(); }
    }

    public class ListControlEditorCollection
    {
        internal ListControlEditorCollection(ListControl control) { throw new NotImplementedException(); }
    }

    public class SelectedRowCollection : Collection<int>
    {
        internal SelectedRowCollection(ListControl control) { throw new NotImplementedException(); }
    }

    public abstract class ListControlModel : UiObject
    {
        public virtual int RowCount { get { throw new NotImplementedException(); } }
        public virtual int ColumnCount { get { throw new NotImplementedException(); } }
        internal unsafe void RaiseColumnsInserted(int a, int b) { throw new NotImplementedException(); }
        internal unsafe void RaiseColumnsRemoved(int a, int b) { throw new NotImplementedException(); }
        internal unsafe void RaiseDataChanged(int a, int b, int c, int d, NativeApi.ListItemRole* roles, int n) { throw new NotImplementedException(); }
        internal unsafe void RaiseDataReset() { throw new NotImplementedException(); }
        internal unsafe void RaiseHeaderChanged(int a, int b, NativeApi.ListItemRole* roles, int n) { throw new NotImplementedException(); }
        internal unsafe void RaiseRowDataChanged(int a, int b, NativeApi.ListItemRole* roles, int n) { throw new NotImplementedException(); }
        internal unsafe void RaiseRowsInserted(int a, int b) { throw new NotImplementedException(); }
        internal unsafe void RaiseRowsRemoved(int a, int b) { throw new NotImplementedException(); }
        public virtual bool TryChangeData(int row, int column, ListItemRole role, object value) { throw new NotImplementedException(); }
        public virtual bool TryChangeRowData(int row, ListItemRole role, object value) { throw new NotImplementedException(); }
    }

    public class ListControlSelectionChangedEventArgs : BaseEventArgs { internal unsafe ListControlSelectionChangedEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class ListControlHighlightEventArgs : BaseEventArgs { internal unsafe ListControlHighlightEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class ListControlItemExpandChangedEventArgs : BaseEventArgs { internal unsafe ListControlItemExpandChangedEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class ListControlIconClickedEventArgs : BaseEventArgs { internal unsafe ListControlIconClickedEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class ListControlContextMenuOpeningEventArgs : BaseEventArgs { internal unsafe ListControlContextMenuOpeningEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class ListControlContextMenuClickedEventArgs : ContextMenuClickedEventArgs { internal unsafe ListControlContextMenuClickedEventArgs(NativeApi.ControlContextMenuClickedEvent* e) : base(e) { } }
    public class ListControlCellEditEventArgs : BaseEventArgs { internal unsafe ListControlCellEditEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class MenuBarControlItemClickedEventArgs : BaseEventArgs { internal unsafe MenuBarControlItemClickedEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class CellInfo { }

    public partial class SimpleListControl
    {
        public SimpleListControl(string id, int rowCount, int columnCount) { throw new NotImplementedException(); }
        public void SetContent(int row, int column, object content) { throw new NotImplementedException(); }
        public void SetHeader(int column, object content) { throw new NotImplementedException(); }
    }
}

namespace SelroLia.Dialogs.Internal
{
    internal class ManChangesScope : IDisposable
    {
        internal ManChangesScope(ListControl control) { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
    }
}

namespace SelroLia.Dialogs.Generic
{
}
