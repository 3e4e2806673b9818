/*
 * Copies the removed objects, created rows and before/after selected rows out of a native
 * state-update event into managed collections. Each internal accessor passes the event pointer
 * from UiEvent() to a Module1 function and then calls GC.KeepAlive(this). Each of the three
 * collection classes calls a count accessor once, then the item accessor for indices 0 to count-1,
 * so it holds a snapshot taken when it is constructed.
 */
using System.Collections.ObjectModel;
using SelroLia.Model;

namespace SelroLia.Dialogs
{
    public partial class ObjectSelectControlStateUpdateEventArgs
    {
        /// <summary>
        /// Slots for the removed-object, created-row, new-selection and old-selection collections;
        /// this part only declares them.
        /// </summary>
        private Collection<ObjectSelectControlRemovedObject> _removedObjects;
        private Collection<int> _createdObjects;
        private Collection<int> _newSelection;
        private Collection<int> _oldSelection;

        internal unsafe int GetRemovedObjectCount()
        {
            // The KeepAlive after the call keeps this wrapper reachable until the native call
            // returns. Once UiEvent() has produced the pointer nothing else references this, so
            // without it the wrapper could be collected mid-call.
            int count = Module1.ObjectSelectControlStateUpdateEvent_GetRemovedObjectCount(UiEvent());
            System.GC.KeepAlive(this);
            return count;
        }

        internal unsafe ObjectSelectControlRemovedObject GetRemovedObject(int k)
        {
            // Both native reads use the same k, pairing the object with its row before the update;
            // e.g. k = 0 with a previous position of 3 yields a removed object wrapping that
            // ModelObject with position 3.
            ModelObject removed = Module1.ObjectSelectControlStateUpdateEvent_GetRemovedObject(UiEvent(), k);
            int prevPos = Module1.ObjectSelectControlStateUpdateEvent_GetRemovedObjectPreviousPosition(UiEvent(), k);
            System.GC.KeepAlive(this);
            return new ObjectSelectControlRemovedObject(new ObjectSelectControlPlainObject(removed), prevPos);
        }

        internal unsafe int GetCreatedObjectsCount()
        {
            int count = Module1.ObjectSelectControlStateUpdateEvent_GetCreatedObjectCount(UiEvent());
            System.GC.KeepAlive(this);
            return count;
        }

        internal unsafe int GetCreatedObject(int k)
        {
            int pos = Module1.ObjectSelectControlStateUpdateEvent_GetCreatedObject(UiEvent(), k);
            System.GC.KeepAlive(this);
            return pos;
        }

        internal unsafe int GetSelectedRowCount(bool newSel)
        {
            // newSel picks the selection after the update (true) or before it (false);
            // GetSelectedRow takes the same flag, so count and rows come from one list.
            int count = Module1.ObjectSelectControlStateUpdateEvent_GetSelectedRowCount(UiEvent(), newSel);
            System.GC.KeepAlive(this);
            return count;
        }

        internal unsafe int GetSelectedRow(bool newSel, int k)
        {
            int row = Module1.ObjectSelectControlStateUpdateEvent_GetSelectedRow(UiEvent(), newSel, k);
            System.GC.KeepAlive(this);
            return row;
        }
    }

    /// <summary>
    /// The rows of the objects an update created, read from the event when first asked for.
    /// </summary>
    public class ObjectSelectControlCreateCollection : Collection<int>
    {
        internal ObjectSelectControlCreateCollection(ObjectSelectControlStateUpdateEventArgs args)
        {
            int count = args.GetCreatedObjectsCount();
            // A count of zero or less leaves the collection empty; Items.Add fills the inner list
            // directly, bypassing Collection<T>'s overridable InsertItem.
            for (int k = 0; k < count; k++)
            {
                Items.Add(args.GetCreatedObject(k));
            }
        }
    }

    /// <summary>
    /// The selected rows after (newSelection) or before an update, read from the event.
    /// </summary>
    public class ObjectSelectControlSelectionCollection : Collection<int>
    {
        internal ObjectSelectControlSelectionCollection(ObjectSelectControlStateUpdateEventArgs args, bool newSelection)
        {
            int count = args.GetSelectedRowCount(newSelection);
            for (int k = 0; k < count; k++)
            {
                Items.Add(args.GetSelectedRow(newSelection, k));
            }
        }
    }

    /// <summary>
    /// The objects an update removed, with their rows before it, read from the event.
    /// </summary>
    public class ObjectSelectControlRemovedObjectCollection : Collection<ObjectSelectControlRemovedObject>
    {
        internal ObjectSelectControlRemovedObjectCollection(ObjectSelectControlStateUpdateEventArgs args)
        {
            int count = args.GetRemovedObjectCount();
            for (int k = 0; k < count; k++)
            {
                Items.Add(args.GetRemovedObject(k));
            }
        }
    }
}
