using System;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
    // TODO(skeleton): object-select area; every body here is a placeholder to be written for real.
    public class ObjectSelectControl : BaseControl, IToolButtonHost
    {
        internal void UpdateButtonFromNative(int pos, uint prop) { throw new NotImplementedException(); }
        internal void OnObjectsInserted(int pos, int count) { throw new NotImplementedException(); }
        internal void OnObjectsRemoved(int pos, int count) { throw new NotImplementedException(); }
        internal void OnObjectsChanged(int pos, int count) { throw new NotImplementedException(); }
        void IToolButtonHost.ReloadToolButtonTranslation(int pos) { throw new NotImplementedException(); }
        int IToolButtonHost.GetToolButtonIndex(ToolButton toolButton) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonId(int pos, string id) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonToolTip(int pos, string toolTip) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonIcon(int pos, Icon icon) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonVisible(int pos, bool visible) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonEnabled(int pos, bool enabled) { throw new NotImplementedException(); }
        void IToolButtonHost.SetToolButtonAppearPressed(int pos, bool enabled) { throw new NotImplementedException(); }
        void IToolButtonHost.SubscribeToolButtonClick(ToolButton button) { throw new NotImplementedException(); }
    }

    public class ObjectSelectControlPlainObject { }

    public enum ObjectSelectControlGetNextMatchResult : int { }

    public class ObjectSelectControlCreateCollection : Collection<int>
    {
        internal ObjectSelectControlCreateCollection(ObjectSelectControlStateUpdateEventArgs args) { throw new NotImplementedException(); }
    }

    public class ObjectSelectControlSelectionCollection : Collection<int>
    {
        internal ObjectSelectControlSelectionCollection(ObjectSelectControlStateUpdateEventArgs args, bool newSelection) { throw new NotImplementedException(); }
    }

    public class ObjectSelectControlRemovedObjectCollection : Collection<ObjectSelectControlRemovedObject>
    {
        internal ObjectSelectControlRemovedObjectCollection(ObjectSelectControlStateUpdateEventArgs args) { throw new NotImplementedException(); }
    }

    public partial class ObjectSelectControlStateUpdateEventArgs
    {
        private Collection<ObjectSelectControlRemovedObject> _removedObjects;
        private Collection<int> _createdObjects;
        private Collection<int> _newSelection;
        private Collection<int> _oldSelection;
        internal int GetRemovedObjectCount() { throw new NotImplementedException(); }
        internal int GetCreatedObjectsCount() { throw new NotImplementedException(); }
        internal int GetCreatedObject(int k) { throw new NotImplementedException(); }
        internal int GetSelectedRowCount(bool newSel) { throw new NotImplementedException(); }
        internal int GetSelectedRow(bool newSel, int k) { throw new NotImplementedException(); }
    }

    public partial class ObjectSelectControlFilterFromDoc
    {
        public ObjectSelectControlFilterFromDoc(string id) { throw new NotImplementedException(); }
        public override void Reset(string userText, bool flushCache) { throw new NotImplementedException(); }
        public override ObjectSelectControlGetNextMatchResult GetNextMatch(ref ObjectSelectControlPlainObject oResult) { throw new NotImplementedException(); }
        public override bool IsValidState() { throw new NotImplementedException(); }
        public override void ResetAnyObject() { throw new NotImplementedException(); }
        public override ObjectSelectControlPlainObject GetNextAnyObject() { throw new NotImplementedException(); }
    }
}
