/*
 * Connects native dialog objects to their managed wrappers through pointer-sized slots, each of
 * which holds either zero or a single value. Depending on the slot type, that value is a GCHandle
 * IntPtr (for a WinForms control, a WPF element or an event storage object), a native handle
 * passed to eba, or a pointer that is moved between holders. The move helpers copy a slot's
 * content into the destination and zero the source. The release and clear helpers act only when
 * the slot is non-zero. Callbacks coming from native code look up the managed wrapper with
 * FromNative and forward their arguments to it. The mode and orientation helpers translate enum
 * values through fixed chains that throw on any value they do not map.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

partial class Module1
{
    /// <summary>
    /// Moves ownership: the source slot is zeroed after its pointer is copied, so only the
    /// destination still holds the cell and a later destroy of the source has nothing to release.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolder* _Right)
    {
        // The pointer is read out before the source slot is zeroed on the next line. Reversing
        // those two steps would lose the value. For example, if _Right holds pointer P and self is
        // empty, afterwards self holds P and _Right holds 0.
        SelroLia.Dialogs.PointerCellM* moved = *(SelroLia.Dialogs.PointerCellM**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        // Returns the destination so calls can be chained. The source is left holding zero.
        return self;
    }
    /// <summary>
    /// Move assignment. The old value in self is overwritten without being released, so callers
    /// must make sure self is empty or already released first.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.MenuItemClickedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.MenuItemClickedEventCell* self, SelroLia.Dialogs.MenuItemClickedEventCell* rhs)
    {
        // Reads the whole pointer-sized word from rhs, whatever it points to. Only the first word
        // of each cell is moved.
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        // Self-assignment keeps the value for the same reason as in MoveConstructStdHolder:
        // zeroing rhs comes before the final store into self.
        return self;
    }
    /// <summary>
    /// The body is empty, so this call leaves both the PointerCellM and the memory it refers to
    /// unchanged.
    /// </summary>
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellM* self)
    {
    }
    /// <summary>
    /// The slot address itself, not the value stored in it, is reinterpreted as a NativeWindow and
    /// handed to eqd.
    /// </summary>
    internal static unsafe void ReleaseNativeWindow(NativeApi.NativeWindowHandleFp* self)
    {
        eqd((NativeApi.NativeWindow*)self);
    }
    /// <summary>
    /// Same reinterpretation as the NativeWindowHandleFp overload, but for the Fq handle type. No
    /// null or zero check is made before eqd is called.
    /// </summary>
    internal static unsafe void ReleaseNativeWindow(NativeApi.NativeWindowHandleFq* self)
    {
        eqd((NativeApi.NativeWindow*)self);
    }
    /// <summary>
    /// Every ReleaseNativeHandle overload follows the same rule: release only a non-zero slot, then
    /// zero it so a second call does nothing.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOs* self)
    {
        // Reads the first pointer-sized word of the holder. Casting it to nint allows a plain
        // comparison against zero.
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            // eba receives the same bits as an unsigned 64-bit value. For example, a slot holding
            // 0x10 passes 16.
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The slot holds either zero or an IntPtr made by GCHandle.ToIntPtr. Zero means no control is
    /// attached and yields null.
    /// </summary>
    internal static unsafe System.Windows.Forms.Control GetControlFromHandle(NativeApi.ControlHandle* self)
    {
        // Only the first word of the holder is read. That word is the IntPtr that SetControlHandle
        // stored from GCHandle.ToIntPtr.
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            // FromIntPtr rebuilds the handle from the stored value. The cast succeeds for slots
            // written by SetControlHandle, because that method stores only Control targets.
            return (System.Windows.Forms.Control)GCHandle.FromIntPtr((IntPtr)handle).Target;
        }
        return null;
    }
    /// <summary>
    /// Passes shouldDispose false, so the managed control outlives the handle. The GCHandle is
    /// freed and the slot zeroed.
    /// </summary>
    internal static unsafe void ClearControlHandle(NativeApi.ControlHandle* self)
    {
        // On an empty slot this call does nothing. SetControlHandle sees a zero slot and a null
        // target and returns before allocating anything.
        SetControlHandle(self, null, shouldDispose: false);
    }
    /// <summary>
    /// A positive depth is passed on as depth - 1. A depth of zero or less takes the other branch
    /// instead of walking up.
    /// </summary>
    internal static unsafe ATL.AtlHandle* GetAncestorWindow(NativeApi.NativeWindowHandleFq* self, int depth)
    {
        // The returned pointer comes from one of two native calls. Which one is chosen depends
        // only on the sign of depth.
        ATL.AtlHandle* window;
        if (depth > 0)
        {
            // For example, depth 3 calls eqa with 2, and depth 1 calls eqa with 0.
            window = eqa((NativeApi.NativeWindow*)self, depth - 1);
        }
        else
        {
            // In this branch self is not used at all. A depth of 0 or -5 both end up calling dgz
            // with no arguments.
            window = dgz();
        }
        return window;
    }
    /// <summary>
    /// Same slot rule as GetControlFromHandle, but for WPF elements.
    /// </summary>
    internal static unsafe System.Windows.FrameworkElement GetElementFromHandle(NativeApi.ElementHandle* self)
    {
        // Reads the same first-word slot layout as GetControlFromHandle, filled by
        // SetElementHandle.
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            // Throws InvalidCastException if the handle's target is not a FrameworkElement.
            return (System.Windows.FrameworkElement)GCHandle.FromIntPtr((IntPtr)handle).Target;
        }
        return null;
    }
    /// <summary>
    /// Detaches without disposing. The GCHandle is freed and the slot zeroed.
    /// </summary>
    internal static unsafe void ClearElementHandle(NativeApi.ElementHandle* self)
    {
        // Like ClearControlHandle, this does nothing on a zero slot, because SetElementHandle
        // returns early.
        SetElementHandle(self, null, shouldDispose: false);
    }
    /// <summary>
    /// Follows the same depth rule as GetAncestorWindow, but for the Fp handle type, and the
    /// non-positive branch calls dgr instead of dgz.
    /// </summary>
    internal static unsafe ATL.AtlHandle* FindAncestorWindow(NativeApi.NativeWindowHandleFp* self, int depth)
    {
        ATL.AtlHandle* window;
        if (depth > 0)
        {
            // A positive depth is reduced by one before eqa is called. For example, depth 2 passes
            // 1.
            window = eqa((NativeApi.NativeWindow*)self, depth - 1);
        }
        else
        {
            // self is ignored when depth is zero or negative.
            window = dgr();
        }
        return window;
    }
    /// <summary>
    /// Same check, release and zero order as the NativeHandleOs overload. The slot is zeroed only
    /// inside the branch, so a slot that is already zero is left untouched and eba is not called.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOo* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Identical to the other ReleaseNativeHandle overloads. Only the holder type differs, and its
    /// first word is read as the handle.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOm* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The slot is zeroed only after eba returns. If eba throws, the slot still holds the handle.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOl* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Calling this twice is harmless: the second call reads zero and skips eba.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOp* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Keeps at most one GCHandle per slot. It is allocated on first assignment, retargeted in
    /// place on later ones, and freed only when the target becomes null.
    /// </summary>
    internal static unsafe void SetControlHandle(NativeApi.ControlHandle* self, System.Windows.Forms.Control newTarget, [MarshalAs(UnmanagedType.U1)] bool shouldDispose)
    {
        // Worked example: an empty slot given control A stores a new handle. Giving B with
        // shouldDispose true disposes A and retargets the same handle to B. Giving null then
        // disposes B if asked, frees the handle and zeroes the slot.
        nint handle = (nint)(ulong)*(void**)self;
        void* pointer;
        // GCHandle is a struct that wraps the handle-table entry. Setting Target or calling Free
        // on this copy acts on the entry whose IntPtr is stored in the slot.
        GCHandle target;
        // An empty slot with a null target stays zero, and nothing is allocated.
        if (handle == (nint)0)
        {
            if (newTarget != null)
            {
                // GCHandle.Alloc with no type argument makes a Normal handle. It keeps newTarget
                // reachable until Free is called, so the control is not collected while only
                // native code refers to it.
                pointer = GCHandle.ToIntPtr(GCHandle.Alloc(newTarget)).ToPointer();
                *(void**)self = pointer;
            }
            return;
        }
        // From this point the slot is non-zero and is expected to hold a handle produced by
        // GCHandle.ToIntPtr.
        target = GCHandle.FromIntPtr((IntPtr)handle);
        // Assigning the current target again returns early, so it is never disposed while still in
        // use.
        if (target.Target == (object)newTarget)
        {
            // The check is reference equality through object, so a different Control instance
            // counts as a new target even if it looks the same.
            return;
        }
        // The old target is disposed before the handle is retargeted or freed, while it can still
        // be reached through the handle.
        if (shouldDispose)
        {
            if (target.Target is IDisposable disposable)
            {
                // Dispose runs with the handle still allocated and still pointing at the old
                // target.
                disposable.Dispose();
            }
        }
        if (newTarget != null)
        {
            // Retargeting reuses the existing handle, so the pointer stored in the native slot
            // stays valid.
            target.Target = newTarget;
            // The slot's stored pointer is not rewritten, because the handle value itself does not
            // change.
            return;
        }
        // Only after Free is the slot zeroed, which keeps the slot from holding a stale handle
        // pointer.
        target.Free();
        *(void**)self = (void*)0;
    }
    /// <summary>
    /// Mirrors SetControlHandle for WPF elements, with the same allocate, retarget, free and
    /// dispose order.
    /// </summary>
    internal static unsafe void SetElementHandle(NativeApi.ElementHandle* self, System.Windows.FrameworkElement newTarget, [MarshalAs(UnmanagedType.U1)] bool shouldDispose)
    {
        // The empty-slot case allocates exactly as SetControlHandle does and stores the IntPtr as
        // a raw pointer.
        nint handle = (nint)(ulong)*(void**)self;
        void* pointer;
        GCHandle target;
        if (handle == (nint)0)
        {
            if (newTarget != null)
            {
                pointer = GCHandle.ToIntPtr(GCHandle.Alloc(newTarget)).ToPointer();
                *(void**)self = pointer;
            }
            return;
        }
        target = GCHandle.FromIntPtr((IntPtr)handle);
        // Reference comparison again. Passing the element already held returns without disposing,
        // retargeting or freeing.
        if (target.Target == (object)newTarget)
        {
            return;
        }
        if (shouldDispose)
        {
            // Disposal happens only when the element's runtime type implements IDisposable.
            // Otherwise shouldDispose has no effect.
            if (target.Target is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
        if (newTarget != null)
        {
            // The existing handle is reused, so any native code holding the slot's pointer keeps a
            // valid value.
            target.Target = newTarget;
            return;
        }
        // Free comes before zeroing, and after it the handle must not be read again. The zero in
        // the slot marks it as empty for every Get and Set call that follows.
        target.Free();
        *(void**)self = (void*)0;
    }
    /// <summary>
    /// Follows the same read, zero and store order as the PointerCellM overload, with the source
    /// word read as a PointerCellN pointer.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderOt* _Right)
    {
        SelroLia.Dialogs.PointerCellN* moved = *(SelroLia.Dialogs.PointerCellN**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// The body is empty, so the PointerCellN is left as it was.
    /// </summary>
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellN* self)
    {
    }
    /// <summary>
    /// This and the following notification methods have empty bodies. Their arguments, including
    /// the row, column and role ranges, are accepted and not read.
    /// </summary>
    internal static unsafe void InitNotifications(NativeApi.ObjectSelectControl.Notifications* self, NativeApi.ObjectSelectControl* control)
    {
    }
    internal static unsafe void NotifyNotificationsRemoving(NativeApi.ObjectSelectControl.Notifications* self, NativeApi.ObjectSelectControl* control, [MarshalAs(UnmanagedType.U1)] bool willRemove)
    {
    }
    internal static unsafe void NotifyColumnChanged(NativeApi.ObjectSelectControl.Notifications* self, NativeApi.ObjectSelectControl* control, int column, int count, NativeApi.ListItemRole* rolePtr, int roleCount)
    {
    }
    internal static unsafe void NotifyRowsChanged(NativeApi.ObjectSelectControl.Notifications* self, NativeApi.ObjectSelectControl* control, int row, int rowCount, int column, int columnCount, NativeApi.ListItemRole* rolePtr, int roleCount)
    {
    }
    internal static unsafe void NotifyItemsInserted(NativeApi.ObjectSelectControl.Notifications* self, NativeApi.ObjectSelectControl* control, int pos, int count)
    {
    }
    internal static unsafe void NotifyItemsRemoved(NativeApi.ObjectSelectControl.Notifications* self, NativeApi.ObjectSelectControl* control, int pos, int count)
    {
    }
    /// <summary>
    /// Passes false to FromNative and checks for null, so an update for a list without a managed
    /// wrapper is ignored.
    /// </summary>
    internal static unsafe void NotifyButtonUpdated(NativeApi.BaseControl* button, NativeApi.ObjectSelectControl* listControl, int prop)
    {
        // The native list pointer is viewed as a BaseControl for the wrapper lookup. The result is
        // then cast to ObjectSelectControl, which throws if the wrapper is of another type.
        SelroLia.Dialogs.ObjectSelectControl control = (SelroLia.Dialogs.ObjectSelectControl)SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)listControl, false);
        if (control != null)
        {
            // prop is reinterpreted as unsigned, so a negative value such as -1 arrives as
            // 4294967295. The button is converted through edu before being passed on.
            control.UpdateButtonFromNative(edu(button), (uint)prop);
        }
    }
    /// <summary>
    /// The cast assumes the native control maps to an ObjectSelectControl. Any other wrapper type
    /// throws InvalidCastException.
    /// </summary>
    internal static unsafe void RaiseObjectsInserted(SelroLia.Dialogs.Subscriber_ObjectSelectControl* self, NativeApi.ObjectSelectControl* control, int pos, int count)
    {
        ((SelroLia.Dialogs.ObjectSelectControl)SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control)).OnObjectsInserted(pos, count);
    }
    /// <summary>
    /// Calls FromNative without the false argument and does not check for null. If no wrapper is
    /// returned, calling OnObjectsRemoved throws NullReferenceException.
    /// </summary>
    internal static unsafe void RaiseObjectsRemoved(SelroLia.Dialogs.Subscriber_ObjectSelectControl* self, NativeApi.ObjectSelectControl* control, int pos, int count)
    {
        ((SelroLia.Dialogs.ObjectSelectControl)SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control)).OnObjectsRemoved(pos, count);
    }
    /// <summary>
    /// pos and count are forwarded unchanged to OnObjectsChanged, with no range check here.
    /// </summary>
    internal static unsafe void RaiseObjectsChanged(SelroLia.Dialogs.Subscriber_ObjectSelectControl* self, NativeApi.ObjectSelectControl* control, int pos, int count)
    {
        ((SelroLia.Dialogs.ObjectSelectControl)SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control)).OnObjectsChanged(pos, count);
    }
    /// <summary>
    /// The filter text is read with nullIfEmpty false, so an empty native string reaches Reset as
    /// string.Empty, never null.
    /// </summary>
    internal static unsafe void ResetFilter(SelroLia.Dialogs.ApiObjectSelectControlFilter* self, ATL.AtlHandle* userText, [MarshalAs(UnmanagedType.U1)] bool flushCache)
    {
        // The string is read and copied before the wrapper is looked up, so Reset receives a
        // managed copy. flushCache is passed through as it is.
        string text = ReadNativeString(userText, nullIfEmpty: false);
        ((SelroLia.Dialogs.ObjectSelectControlFilter)SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)self)).Reset(text, flushCache);
    }
    /// <summary>
    /// The U1 marshaling returns the bool to native code as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFilterValid(SelroLia.Dialogs.ApiObjectSelectControlFilter* self)
    {
        // The wrapper lookup goes through UiObject.FromNative on an ApiObject view of self, not
        // through BaseControl. A wrapper that is not an ObjectSelectControlFilter throws
        // InvalidCastException.
        return ((SelroLia.Dialogs.ObjectSelectControlFilter)SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)self)).IsValidState();
    }
    /// <summary>
    /// Although the parameter is typed as the filter base, the wrapper is cast to
    /// ObjectSelectControlFilterSimple. Any other filter wrapper type makes the cast throw.
    /// </summary>
    internal static unsafe void ResetAnyObjectFilter(SelroLia.Dialogs.ApiObjectSelectControlFilterBase* self)
    {
        ((SelroLia.Dialogs.ObjectSelectControlFilterSimple)SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)self)).ResetAnyObject();
    }
    /// <summary>
    /// Same release rule as the other ReleaseNativeHandle overloads, applied to the NativeHandlePi
    /// slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandlePi* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Reads the Ph holder's first word. A zero value skips eba.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandlePh* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Zeroing the slot after eba means a later call, or a destroy of the holder, does not pass the
    /// same handle to eba again.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandlePg* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Identical to the NativeHandleOs overload apart from the holder type.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOw* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Identical check, release and zero sequence for the Ox holder.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOx* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Identical check, release and zero sequence for the Ov holder.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleOv* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The body is empty, so destroying this filter releases nothing here.
    /// </summary>
    internal static unsafe void DestroyApiFilter(SelroLia.Dialogs.ApiObjectSelectControlFilter* self)
    {
    }
    internal static unsafe void DestroyFilterInterface(NativeApi.IObjectSelectControlFilter* self)
    {
    }
    /// <summary>
    /// self is reinterpreted as the native FromDoc filter and handed to eqx with no null check.
    /// </summary>
    internal static unsafe void DestroyApiFilterFromDoc(SelroLia.Dialogs.ApiObjectSelectControlFilterFromDoc* self)
    {
        eqx((NativeApi.ObjectSelectControlFilterFromDoc*)self);
    }
    /// <summary>
    /// Every Clear*Event method follows the same pattern. It detaches the storage by zeroing
    /// nativeHandlerId and dropping the handler, so the managed delegate is no longer referenced,
    /// then frees the GCHandle.
    /// </summary>
    internal static unsafe void ClearCreateMenuClickedEvent(SelroLia.Dialogs.CreateMenuClickedEventCell* self)
    {
        // The slot holds the IntPtr of a GCHandle whose target is an EventStorage object.
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlCreateMenuClickedEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            // The as-cast form is not used, so a target of a different type throws
            // InvalidCastException instead of giving null.
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlCreateMenuClickedEventArgs>)target.Target;
            // A collected or unset target gives null here, and in that case only the handle is
            // freed.
            if (storage != null)
            {
                // Both storage fields are cleared before Free, because after Free the target can
                // no longer be reached through this handle.
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            // The handle is freed here, but the slot itself is not zeroed by this method.
            target.Free();
        }
    }
    /// <summary>
    /// Same clear pattern as ClearCreateMenuClickedEvent, here for ReplaceObject event storage.
    /// </summary>
    internal static unsafe void ClearReplaceObjectEvent(SelroLia.Dialogs.ReplaceObjectEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlReplaceObjectEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlReplaceObjectEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Same clear pattern for the Highlight event storage. The slot keeps its old non-zero value
    /// after the handle is freed.
    /// </summary>
    internal static unsafe void ClearHighlightEvent(SelroLia.Dialogs.ObjectSelectHighlightEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlHighlightEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlHighlightEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Same clear pattern for the StateUpdate event storage.
    /// </summary>
    internal static unsafe void ClearStateUpdateEvent(SelroLia.Dialogs.StateUpdateEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlStateUpdateEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ObjectSelectControlStateUpdateEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// This call does nothing except pass self to dlr.
    /// </summary>
    internal static unsafe void DestroyPointerHolder(std.PointerHolder* self)
    {
        dlr(self);
    }
    /// <summary>
    /// This call does nothing except pass the U holder to dls.
    /// </summary>
    internal static unsafe void DestroyPointerHolder(std.PointerHolderU* self)
    {
        dls(self);
    }
    /// <summary>
    /// Returns its argument unchanged. The cell is neither copied nor moved.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.StateUpdateEventCell* ForwardEventStorage(SelroLia.Dialogs.StateUpdateEventCell* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.ObjectSelectHighlightEventCell* ForwardEventStorage(SelroLia.Dialogs.ObjectSelectHighlightEventCell* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.ReplaceObjectEventCell* ForwardEventStorage(SelroLia.Dialogs.ReplaceObjectEventCell* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.CreateMenuClickedEventCell* ForwardEventStorage(SelroLia.Dialogs.CreateMenuClickedEventCell* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The source word is read as a PointerCellP pointer, then the source is zeroed and the
    /// destination set, as in the other move constructors.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderQd* _Right)
    {
        SelroLia.Dialogs.PointerCellP* moved = *(SelroLia.Dialogs.PointerCellP**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// The previous content of self is overwritten without being freed. After the call rhs holds
    /// zero.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.CreateMenuClickedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.CreateMenuClickedEventCell* self, SelroLia.Dialogs.CreateMenuClickedEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe SelroLia.Dialogs.ReplaceObjectEventCell* MoveAssignEventStorage(SelroLia.Dialogs.ReplaceObjectEventCell* self, SelroLia.Dialogs.ReplaceObjectEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe SelroLia.Dialogs.ObjectSelectHighlightEventCell* MoveAssignEventStorage(SelroLia.Dialogs.ObjectSelectHighlightEventCell* self, SelroLia.Dialogs.ObjectSelectHighlightEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe SelroLia.Dialogs.StateUpdateEventCell* MoveAssignEventStorage(SelroLia.Dialogs.StateUpdateEventCell* self, SelroLia.Dialogs.StateUpdateEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// The body is empty, so the PointerCellP is left as it was.
    /// </summary>
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellP* self)
    {
    }
    /// <summary>
    /// Returns the same pointer-to-pointer it received.
    /// </summary>
    internal static unsafe CTFObject** ForwardCTFObjectPointer(CTFObject** _Val)
    {
        return _Val;
    }
    internal static unsafe TFObjectID* ForwardTFObjectIdPointer(TFObjectID* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Managed mode is read from a single byte and tested in a fixed chain: 1 ComboBox, 2
    /// RadioButton, 4 ToolBar, 16 WrapToolBar, 32 WrapRadioButton, 8 ListBox. For example, byte 16
    /// falls through the first three tests and returns WrapToolBar.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SelectControlMode GetSelectControlMode(SelroLia.Dialogs.SelectControlModeNative* self)
    {
        // Only the first byte of the cell is read, so the value must fit in one byte. For example,
        // 1 returns ComboBox at once.
        if ((uint)(*(byte*)self) == 1)
        {
            return SelroLia.Dialogs.SelectControlMode.ComboBox;
        }
        // Any byte other than 1 moves on to the next test in the chain.
        return GetRadioButtonMode(self);
    }
    /// <summary>
    /// Native mode is read from an int with sequential values: 0 SCM_COMBOBOX, 1 SCM_RADIOBUTTON, 2
    /// SCM_TOOLBAR, 4 SCM_WRAP_TOOLBAR, 5 SCM_WRAP_RADIOBUTTON, 3 SCM_LISTBOX.
    /// </summary>
    internal static unsafe NativeApi.SelectControlMode GetSelectControlModeNative(SelroLia.Dialogs.SelectControlModeCell* self)
    {
        // The slot is read as a 4-byte int and compared with the managed SelectControlMode values,
        // so it must hold a managed mode. If the int equals (int)ComboBox, the result is
        // SCM_COMBOBOX.
        if (*(int*)self == (int)SelroLia.Dialogs.SelectControlMode.ComboBox)
        {
            return NativeApi.SelectControlMode.SCM_COMBOBOX;
        }
        // Values that do not match continue down the chain and end in
        // GetWrapRadioButtonOrListBoxModeNative.
        return GetRadioButtonModeNative(self);
    }
    internal static unsafe SelroLia.Dialogs.SelectControlMode GetRadioButtonMode(SelroLia.Dialogs.SelectControlModeNative* self)
    {
        // Reached only after 1 failed to match. A byte of 2 stops here.
        if ((uint)(*(byte*)self) == 2)
        {
            return SelroLia.Dialogs.SelectControlMode.RadioButton;
        }
        return GetToolBarMode(self);
    }
    internal static unsafe NativeApi.SelectControlMode GetRadioButtonModeNative(SelroLia.Dialogs.SelectControlModeCell* self)
    {
        // Matches the int value of the managed RadioButton member. Other values go on to the
        // ToolBar test.
        if (*(int*)self == (int)SelroLia.Dialogs.SelectControlMode.RadioButton)
        {
            return NativeApi.SelectControlMode.SCM_RADIOBUTTON;
        }
        return GetToolBarModeNative(self);
    }
    /// <summary>
    /// Same check, release and zero rule as the other holder release helpers.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativePtrHolder* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    internal static unsafe SelroLia.Dialogs.SelectControlMode GetToolBarMode(SelroLia.Dialogs.SelectControlModeNative* self)
    {
        // A byte of 4 returns ToolBar. For example, 8 continues past this test and the WrapToolBar
        // test before it matches in the final switch.
        if ((uint)(*(byte*)self) == 4)
        {
            return SelroLia.Dialogs.SelectControlMode.ToolBar;
        }
        return GetWrapToolBarMode(self);
    }
    internal static unsafe NativeApi.SelectControlMode GetToolBarModeNative(SelroLia.Dialogs.SelectControlModeCell* self)
    {
        // Matches the int value of managed ToolBar. Other values continue to the WrapToolBar test.
        if (*(int*)self == (int)SelroLia.Dialogs.SelectControlMode.ToolBar)
        {
            return NativeApi.SelectControlMode.SCM_TOOLBAR;
        }
        return GetWrapToolBarModeNative(self);
    }
    /// <summary>
    /// The ModeChanged cell's handle targets EventStorage of BaseEventArgs, so the cast uses that
    /// argument type.
    /// </summary>
    internal static unsafe void ClearBaseEventHandler(SelroLia.Dialogs.ModeChangedEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.BaseEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            // A target of any other EventStorage type throws InvalidCastException here.
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.BaseEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Same clear pattern for SelectedItemChanged storage. The handle is freed, but the slot is
    /// left non-zero.
    /// </summary>
    internal static unsafe void ClearItemChangedEventHandler(SelroLia.Dialogs.SelectedItemChangedEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.SelectControlItemChangedEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.SelectControlItemChangedEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Identity forward: the same cell pointer comes back.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SelectedItemChangedEventCell* ForwardEventStorage(SelroLia.Dialogs.SelectedItemChangedEventCell* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.ModeChangedEventCell* ForwardEventStorage(SelroLia.Dialogs.ModeChangedEventCell* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.SelectControlMode GetWrapToolBarMode(SelroLia.Dialogs.SelectControlModeNative* self)
    {
        // A byte of 16 returns WrapToolBar. Any byte not yet matched is passed to the final
        // switch.
        if ((uint)(*(byte*)self) == 16)
        {
            return SelroLia.Dialogs.SelectControlMode.WrapToolBar;
        }
        return GetWrapRadioButtonOrListBoxMode(self);
    }
    internal static unsafe NativeApi.SelectControlMode GetWrapToolBarModeNative(SelroLia.Dialogs.SelectControlModeCell* self)
    {
        // Matches the int value of managed WrapToolBar. Remaining values reach the final switch.
        if (*(int*)self == (int)SelroLia.Dialogs.SelectControlMode.WrapToolBar)
        {
            return NativeApi.SelectControlMode.SCM_WRAP_TOOLBAR;
        }
        return GetWrapRadioButtonOrListBoxModeNative(self);
    }
    /// <summary>
    /// Same read, zero and store sequence as the other MoveAssignEventStorage overloads, so a
    /// self-assignment keeps the pointer.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.ModeChangedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.ModeChangedEventCell* self, SelroLia.Dialogs.ModeChangedEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe SelroLia.Dialogs.SelectedItemChangedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.SelectedItemChangedEventCell* self, SelroLia.Dialogs.SelectedItemChangedEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// This is the end of the managed mode chain. Any byte not matched earlier and not 32 or 8
    /// throws, for example 0 or a combination such as 3.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SelectControlMode GetWrapRadioButtonOrListBoxMode(SelroLia.Dialogs.SelectControlModeNative* self)
    {
        // Only the bytes 32 and 8 remain valid at this point. Bytes 1, 2, 4 and 16 never reach
        // this switch because the earlier methods return first.
        switch (*(byte*)self)
        {
            case 32:
                return SelroLia.Dialogs.SelectControlMode.WrapRadioButton;
            case 8:
                return SelroLia.Dialogs.SelectControlMode.ListBox;
        }
        // NotImplementedException is the error thrown for any byte that no method in the chain
        // maps.
        throw new NotImplementedException("Invalid enum mapping");
    }
    /// <summary>
    /// This is the end of the native mode chain. Values outside 0 to 5 throw.
    /// </summary>
    internal static unsafe NativeApi.SelectControlMode GetWrapRadioButtonOrListBoxModeNative(SelroLia.Dialogs.SelectControlModeCell* self)
    {
        // Switches on the managed enum's int values for WrapRadioButton and ListBox. Any other
        // value throws.
        switch (*(int*)self)
        {
            case (int)SelroLia.Dialogs.SelectControlMode.WrapRadioButton:
                return NativeApi.SelectControlMode.SCM_WRAP_RADIOBUTTON;
            case (int)SelroLia.Dialogs.SelectControlMode.ListBox:
                return NativeApi.SelectControlMode.SCM_LISTBOX;
        }
        throw new NotImplementedException("Invalid enum mapping");
    }
    /// <summary>
    /// Follows the same release rule as ReleaseNativeHandle, under a separate name for the ref
    /// holder.
    /// </summary>
    internal static unsafe void ReleaseNativeRefHolder(NativeApi.NativeRefHolder* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The source word is read as a PointerCellR pointer and moved as in the other overloads.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderRg* _Right)
    {
        SelroLia.Dialogs.PointerCellR* moved = *(SelroLia.Dialogs.PointerCellR**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// The body is empty, so the PointerCellR is left as it was.
    /// </summary>
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellR* self)
    {
    }
    /// <summary>
    /// Releases the box holder's handle through eba and then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeBoxHolder* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Same clear pattern for the slider value-changed storage.
    /// </summary>
    internal static unsafe void ClearSliderValueChangedEvent(SelroLia.Dialogs.SliderValueChangedEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.SliderControlValueChangedEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            // Throws InvalidCastException if the handle's target is not the slider event storage
            // type.
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.SliderControlValueChangedEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Identity forward of the slider event cell.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SliderValueChangedEventCell* ForwardEventStorage(SelroLia.Dialogs.SliderValueChangedEventCell* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The source word is read as a PointerCellT pointer and moved.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderRr* _Right)
    {
        SelroLia.Dialogs.PointerCellT* moved = *(SelroLia.Dialogs.PointerCellT**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// After the call rhs is empty, and self holds rhs's former pointer with nothing freed.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SliderValueChangedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.SliderValueChangedEventCell* self, SelroLia.Dialogs.SliderValueChangedEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellT* self)
    {
    }
    /// <summary>
    /// Releases the slot holder's handle through eba and then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeSlotHolder* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The source word is read as a PointerCellU pointer and moved.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderRv* _Right)
    {
        SelroLia.Dialogs.PointerCellU* moved = *(SelroLia.Dialogs.PointerCellU**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellU* self)
    {
    }
    /// <summary>
    /// Releases the cell holder's handle through eba and then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeCellHolder* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Same clear pattern for the tab selection event storage.
    /// </summary>
    internal static unsafe void ClearTabSelectedTabChangedEvent(SelroLia.Dialogs.SelectedTabChangedEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.TabControlSelectedTabChangedEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            // The cast requires the storage to use TabControlSelectedTabChangedEventArgs.
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.TabControlSelectedTabChangedEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Identity forward of the tab event cell.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SelectedTabChangedEventCell* ForwardEventStorage(SelroLia.Dialogs.SelectedTabChangedEventCell* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The source word is read as a PointerCellV pointer and moved.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderSe* _Right)
    {
        SelroLia.Dialogs.PointerCellV* moved = *(SelroLia.Dialogs.PointerCellV**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// Overwrites self without releasing its old value. rhs ends up holding zero.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.SelectedTabChangedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.SelectedTabChangedEventCell* self, SelroLia.Dialogs.SelectedTabChangedEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellV* self)
    {
    }
    /// <summary>
    /// Releases the value holder's handle through eba and then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeValueHolder* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// Same clear pattern for the CheckedChanged storage.
    /// </summary>
    internal static unsafe void ClearCheckedChangedEvent(SelroLia.Dialogs.CheckedChangedEventCell* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        GCHandle target;
        SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.CheckedChangedEventArgs> storage;
        if (handle != (nint)0)
        {
            target = GCHandle.FromIntPtr((IntPtr)handle);
            // A target of another storage type throws InvalidCastException before any field is
            // cleared, and in that case the handle is not freed.
            storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.CheckedChangedEventArgs>)target.Target;
            if (storage != null)
            {
                storage.nativeHandlerId = (IntPtr)0;
                storage.handler = null;
            }
            target.Free();
        }
    }
    /// <summary>
    /// Identity forward of the checked-changed cell.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.CheckedChangedEventCell* ForwardEventStorage(SelroLia.Dialogs.CheckedChangedEventCell* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The source word is read as a PointerCellW pointer and moved.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderSp* _Right)
    {
        SelroLia.Dialogs.PointerCellW* moved = *(SelroLia.Dialogs.PointerCellW**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    /// <summary>
    /// Same self-assignment behaviour as the other move-assign overloads: the pointer survives.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.CheckedChangedEventCell* MoveAssignEventStorage(SelroLia.Dialogs.CheckedChangedEventCell* self, SelroLia.Dialogs.CheckedChangedEventCell* rhs)
    {
        void* moved = *(void**)rhs;
        *(void**)rhs = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellW* self)
    {
    }
    /// <summary>
    /// Releases the Sr holder's handle through eba and then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleSr* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The source word is read as a PointerCellX pointer and moved.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderSt* _Right)
    {
        SelroLia.Dialogs.PointerCellX* moved = *(SelroLia.Dialogs.PointerCellX**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellX* self)
    {
    }
    /// <summary>
    /// The two directions use opposite numbering. Here 1 maps to Horizontal and 0 to Vertical,
    /// while GetWrapPanelOrientationNative maps 0 to Horizontal and 1 to Vertical. Both throw on
    /// any other value.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.WrapPanelControlOrientation GetWrapPanelOrientation(SelroLia.Dialogs.NativeWrapPanelOrientationCell* self)
    {
        // The whole int is read, so a value such as 2 or -1 falls through to the throw.
        switch (*(int*)self)
        {
            case 1:
                return SelroLia.Dialogs.WrapPanelControlOrientation.Horizontal;
            case 0:
                return SelroLia.Dialogs.WrapPanelControlOrientation.Vertical;
        }
        throw new NotImplementedException("Invalid enum mapping");
    }
    internal static unsafe NativeApi.WrapPanelControlOrientation GetWrapPanelOrientationNative(SelroLia.Dialogs.WrapPanelOrientationCell* self)
    {
        // For example, a cell holding 0 gives NativeApi Horizontal, and a cell holding 1 gives
        // NativeApi Vertical.
        switch (*(int*)self)
        {
            case 0:
                return NativeApi.WrapPanelControlOrientation.Horizontal;
            case 1:
                return NativeApi.WrapPanelControlOrientation.Vertical;
        }
        throw new NotImplementedException("Invalid enum mapping");
    }
    /// <summary>
    /// Releases the Sv holder's handle through eba and then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseNativeHandle(NativeApi.NativeHandleSv* self)
    {
        nint handle = (nint)(ulong)*(void**)self;
        if (handle != (nint)0)
        {
            eba((ulong)(nuint)handle);
            *(void**)self = (void*)0;
        }
    }
    /// <summary>
    /// The source word is read as a PointerCellY pointer and moved.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveConstructStdHolder(std.OwnedPointerA* self, std.StdSourceHolderSz* _Right)
    {
        SelroLia.Dialogs.PointerCellY* moved = *(SelroLia.Dialogs.PointerCellY**)_Right;
        *(void**)_Right = (void*)0;
        *(void**)self = moved;
        return self;
    }
    internal static unsafe void DestroyOwner(SelroLia.Dialogs.PointerCellY* self)
    {
    }
    /// <summary>
    /// Reads the length first. A length of zero returns null or string.Empty depending on
    /// nullIfEmpty, and the character buffer is not read.
    /// </summary>
    internal static unsafe string ReadNativeString(ATL.AtlHandle* @string, [MarshalAs(UnmanagedType.U1)] bool nullIfEmpty)
    {
        // dyo supplies the character count. A negative count would make the string constructor
        // below throw ArgumentOutOfRangeException.
        int length = dyo((ATL.NativeStringData*)@string);
        if (length == 0)
        {
            string result;
            // The same empty native string gives different results for different callers.
            // ResetFilter passes false and so receives string.Empty.
            if (nullIfEmpty)
            {
                result = null;
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }
        // Copies exactly length characters into a new managed string, so the result does not
        // depend on the native buffer after return.
        return new string(dyp((ATL.NativeStringData*)@string), 0, length);
    }
    internal static unsafe void DisposeMultiImage(NativeApi.MultiImage* self)
    {
        // self is viewed as the std.MultiImageBase and passed to dtb. Nothing else is done.
        dtb((std.MultiImageBase*)self);
    }
    /// <summary>
    /// A zero result from eqh yields null. Any non-zero result yields a new, default-constructed
    /// Icon.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.Icon GetIconFromImage(NativeApi.Image* icon)
    {
        // icon is used only for this test. The returned Icon carries no data taken from the image.
        if (eqh((std.ImageHandleBase*)icon) != 0)
        {
            return new SelroLia.Dialogs.Icon();
        }
        return null;
    }
    /// <summary>
    /// Equal to int.MaxValue.
    /// </summary>
    internal static int GetMaxValue()
    {
        return int.MaxValue;
    }
    internal static unsafe char* GetCharPointer(std.CharPointerHolder* self)
    {
        // Returns the stored pointer itself, not a copy of the characters, so the result stays
        // valid only while the holder's buffer does.
        return *(char**)self;
    }
    internal static unsafe void DisposeImageBase(std.ImageBaseTf* self)
    {
        // self is viewed as the std.ImageBase and passed to ewm.
        ewm((std.ImageBase*)self);
    }
    /// <summary>
    /// This is a destroy-and-optionally-delete helper. Bit 1 of flags controls whether the 104-byte
    /// block is freed after ewn runs. The same pointer is returned either way, so callers must not
    /// use it when that bit was set.
    /// </summary>
    internal static unsafe void* DeleteToleranceValue(ToleranceValue* self, uint flags)
    {
        // ewn always runs first, while the block is still allocated.
        ewn(self);
        // For example, flags 1 or 3 free the block, while flags 0 or 2 leave it allocated.
        if ((flags & 1) != 0)
        {
            delete((void*)self, 104uL);
        }
        // The returned pointer is self unchanged, even when the block has just been freed.
        return (void*)self;
    }
    internal static unsafe int* ForwardIntPointer(int* _Arg)
    {
        // Returns the int pointer it received, unchanged.
        return _Arg;
    }
}
