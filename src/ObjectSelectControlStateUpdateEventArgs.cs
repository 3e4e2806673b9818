using System;
using System.Linq;
using SelroLia.Model;
using System.Collections.ObjectModel;
using NativeApi;

using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Event is fired when collection or selection is changed.
    /// </summary>
    public partial class ObjectSelectControlStateUpdateEventArgs : BaseEventArgs
    {
        /// <summary>
        /// True if any objects was removed from collection.
        /// </summary>
        public bool HasRemovedObjects
        {
            get
            {
                // Only the count is checked, so asking this is cheaper than building the
                // RemovedObjects collection.
                return GetRemovedObjectCount() != 0;
            }
        }

        /// <summary>
        /// A sequence of objects that was removed from collection. Undefined if HasRemovedObjects is false.
        /// </summary>
        public Collection<ObjectSelectControlRemovedObject> RemovedObjects
        {
            get
            {
                // The wrapper collection is built on first access and reused, so repeated reads
                // return the same instance.
                if (_removedObjects == null)
                    _removedObjects = new ObjectSelectControlRemovedObjectCollection(this);
                return _removedObjects;
            }
        }

        /// <summary>
        /// True if any objects was added to collection.
        /// </summary>
        public bool HasCreatedObjects
        {
            get
            {
                return GetCreatedObjectsCount() != 0;
            }
        }

        /// <summary>
        /// A sequence of new objects' location.
        /// </summary>
        /// <remarks>
        /// You can call
        /// ObjectSelectControl.GetObjectAt(UserReplaceObject::UpdateInfo::CreatedObjects[n])
        /// to get a plain object that was created at text position
        /// UserReplaceObject::UpdateInfo::CreatedObjects[n].
        ///
        /// Operation of creating a new object can be replaced with any
        /// operation that modifies the collection (i.e. something
        /// can be moved instead of created). The objects that was moved are
        /// only in this collection and not in RemovedObjects.
        ///
        /// We force to create objects at once, so indexes do present
        /// and don't change while the callback runs.
        /// </remarks>
        public Collection<int> CreatedObjects
        {
            get
            {
                // Built lazily and cached like RemovedObjects; it reads created indexes from this
                // event.
                if (_createdObjects == null)
                    _createdObjects = new ObjectSelectControlCreateCollection(this);
                return _createdObjects;
            }
        }

        /// <summary>
        /// Gets the new index of edit box where user input should be placed.
        /// </summary>
        public unsafe int NewEditPos
        {
            get
            {
                // Reads straight from the native event on each call.
                var newEditPos = GetNewEditPos(UiEvent());
                // Stops the event wrapper from being collected while its native pointer is being
                // read.
                GC.KeepAlive(this);
                return newEditPos;
            }
        }

        /// <summary>
        /// A new selection.
        /// </summary>
        public System.Collections.ObjectModel.Collection<int> NewSelection
        {
            get
            {
                if (_newSelection == null)
                {
                    // true selects the post-update selection; OldSelection passes false for the
                    // pre-update one.
                    _newSelection = new ObjectSelectControlSelectionCollection(this, true);
                }
                return _newSelection;
            }
        }

        /// <summary>
        /// Old selection.
        /// </summary>
        public System.Collections.ObjectModel.Collection<int> OldSelection
        {
            get
            {
                if (_oldSelection == null)
                {
                    // Cached separately from NewSelection, so each flag keeps its own wrapper
                    // instance.
                    _oldSelection = new ObjectSelectControlSelectionCollection(this, false);
                }
                return _oldSelection;
            }
        }

        /// <summary>
        /// The native pointer is kept by the base class; these args are valid only while the native
        /// event exists.
        /// </summary>
        unsafe internal ObjectSelectControlStateUpdateEventArgs(ObjectSelectControlStateUpdateEvent* e)
            : base((BaseEvent*)e)
        {
        }

        unsafe internal new ObjectSelectControlStateUpdateEvent* UiEvent()
        {
            return (ObjectSelectControlStateUpdateEvent*)_uiEvent;
        }

        /// <summary>
        /// Returns -1 if this row was not present in selection.
        /// </summary>
        internal int GetIndexOfSelectedRow(bool newSel, int row)
        {
            // Linear search: cost grows with the selection size. With selected rows [4, 9, 12],
            // row 9 returns 1 and row 5 returns -1.
            int n = GetSelectedRowCount(newSel);
            for (int k = 0; k < n; ++k)
                if (GetSelectedRow(newSel, k) == row)
                    return k;
            // -1 marks an absent row, so callers must check for it before using the result as an
            // index.
            return -1;
        }

        /// <summary>
        /// Returns -1 if this row was not present in created objects.
        /// </summary>
        internal int GetIndexOfCreatedObject(int index)
        {
            // Linear scan with the same -1 rule; with created positions [2, 7], index 7 returns 1.
            int n = GetCreatedObjectsCount();
            for (int k = 0; k < n; ++k)
                if (GetCreatedObject(k) == index)
                    return k;
            return -1;
        }
    }
}
