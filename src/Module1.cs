/*
 * Holds static helpers that sit between managed code and native objects. Release, delete, free and
 * move routines each operate on a cell whose first pointer-sized word holds a native pointer or a
 * GCHandle; move routines carry that word across and zero the source, and free routines act only
 * when the word is non-null. GCHandle routines keep an Action or an event storage object reachable
 * from native memory until the matching release routine frees the handle. Native control
 * notifications are either dropped by empty bodies or forwarded to the managed control that
 * FromNative finds for the native pointer. Enum converters either cast values directly or
 * translate them through switches or flag tests, and the switches throw NotImplementedException
 * for any value they do not map.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;


internal partial class Module1 {
    /// <summary>
    /// The same pointer is read twice, once reinterpreted for the length and once for the character
    /// buffer. For example, a label of length 5 gives a five-character managed string copied from
    /// index 0.
    /// </summary>
    internal static unsafe string ReadNativeString(ATL.AtlHandle* str) {
        int length = CMenuItem_get_label_length((ATL.NativeStringData*)str);
        string text;
        if (length != 0) {
            // The length is passed explicitly, so the native buffer does not need to be
            // null-terminated for this copy; exactly length characters are read starting at index 0.
            text = new string(CMenuItem_get_label_c_str((ATL.NativeStringData*)str), 0, length);
        } else {
            // On zero length the character pointer is never fetched, so an empty native label
            // never needs a readable buffer.
            text = string.Empty;
        }
        return text;
    }
    /// <summary>
    /// Only the finalizer runs; the memory at e stays allocated. DeleteAtlHandle pairs the same
    /// finalizer with an 8-byte delete when bit 0 of its flags is set.
    /// </summary>
    internal static unsafe void ReleaseMenuItem(CMenuItem* e) {
        CMenuItem_finalizer((ATL.AtlHandle*)e);
    }
    internal static unsafe void* AllocateBytes(ulong _Bytes) {
        if (_Bytes == 0UL) {
            return null;
        }
        if (_Bytes >= 4096UL) {
            return _Allocate_manually_vector_aligned(_Bytes);
        }
        return @new(_Bytes);
    }
    /// <summary>
    /// Returns the pointer exactly as given; nothing is read or written through it.
    /// </summary>
    internal static unsafe bool* PassThroughBoolPointer(bool* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Forwards straight to DestroyBh with the same pointer type, so destruction is done entirely
    /// by that routine.
    /// </summary>
    internal static unsafe void ReleaseBh(std.bh* e) {
        DestroyBh(e);
    }
    /// <summary>
    /// Reinterprets the ch cell as bg and destroys it through DestroyBg, the same routine ReleaseBg
    /// uses, so ch must keep a layout DestroyBg accepts.
    /// </summary>
    internal static unsafe void ReleaseCh(std.ch* e) {
        DestroyBg((std.bg*)e);
    }
    /// <summary>
    /// ReleaseCi and the next five release routines all cast their cell to cp and call DestroyCp,
    /// so each of those six types must stay layout-compatible with cp.
    /// </summary>
    internal static unsafe void ReleaseCi(std.ci* e) {
        DestroyCp((std.cp*)e);
    }
    internal static unsafe void ReleaseCj(std.cj* e) {
        DestroyCp((std.cp*)e);
    }
    internal static unsafe void ReleaseCk(std.ck* e) {
        DestroyCp((std.cp*)e);
    }
    internal static unsafe void ReleaseCl(std.cl* e) {
        DestroyCp((std.cp*)e);
    }
    internal static unsafe void ReleaseCm(std.cm* e) {
        DestroyCp((std.cp*)e);
    }
    internal static unsafe void ReleaseCn(std.cn* e) {
        DestroyCp((std.cp*)e);
    }
    /// <summary>
    /// Reinterprets the CallableAction as a cq cell and frees the GCHandle in its first word, after
    /// which that word is null.
    /// </summary>
    internal static unsafe void ReleaseCallableAction(h.CallableAction* e) {
        FreeActionHandle((cq*)e);
    }
    /// <summary>
    /// Forwards to DestroyCo without any cast.
    /// </summary>
    internal static unsafe void ReleaseCo(std.co* e) {
        DestroyCo(e);
    }

    /// <summary>
    /// The first word of e is taken as the IntPtr form of a GCHandle, turned back into the handle,
    /// and its Target cast to Action. The cell must still hold a handle allocated by
    /// GCHandle.Alloc, such as one stored by CloneActionHandle; once FreeActionHandle has run, the
    /// word is null and holds no handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Action GetActionFromHandle(cq* e) {
        IntPtr handlePointer = new IntPtr(*(void**)e);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
        return (Action)gcHandle.Target;
    }

    /// <summary>
    /// The handle has to be rebuilt from the word before it can be freed, so the word is cleared
    /// only after Free. Freeing lets the garbage collector reclaim the Action if nothing else
    /// references it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeActionHandle(cq* e) {
        IntPtr handlePointer = new IntPtr(*(void**)e);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
        gcHandle.Free();
        *(void**)e = null;
    }
    /// <summary>
    /// Forwards to DestroyBg, the same routine ReleaseCh reaches through a cast.
    /// </summary>
    internal static unsafe void ReleaseBg(std.bg* e) {
        DestroyBg(e);
    }
    /// <summary>
    /// Destructor entry with a flags argument. Bit 0 of flags set means also free the 136-byte block;
    /// otherwise only the destructor runs. For example, flags = 1 destroys and deletes, while flags = 0
    /// destroys in place. The object pointer is returned either way, even after it has been freed.
    /// </summary>
    internal static unsafe void* DeleteDefaultParameterControl(ObjectDefaultParameterControl* e, uint flags) {
        // The destructor must run before the delete, because it still works on the object's
        // memory.
        DestroyDefaultParameterControl(e);
        if ((flags & 1U) != 0U) {
            @delete((void*)e, 136UL);
        }
        return e;
    }
    /// <summary>
    /// Returns the CallableAction pointer unchanged.
    /// </summary>
    internal static unsafe h.CallableAction* PassThroughCallableAction(h.CallableAction* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns the pointer-to-pointer unchanged; neither level is dereferenced.
    /// </summary>
    internal static unsafe void** PassThroughVoidPointerPointer(void** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Copies the pointer word from e into _Obj and leaves e as it was, unlike the move routines
    /// that zero their source.
    /// </summary>
    internal static unsafe void AssignStdCrPointer(std.cr** _Obj, std.cr** e) {
        *(void**)_Obj = *(void**)e;
    }
    /// <summary>
    /// Returns a fixed constant; e is never read, so every co pointer, including null, gives the
    /// same value.
    /// </summary>
    internal static unsafe ulong GetStdCoSignature(std.co* e) {
        return 20962209174669945UL;
    }
    /// <summary>
    /// Same body as AssignStdCrPointer: one word is copied and the source is not cleared.
    /// </summary>
    internal static unsafe void AssignStdCrPointerFromRef(std.cr** _Obj, std.cr** e) {
        *(void**)_Obj = *(void**)e;
    }
    /// <summary>
    /// A non-null word in the guard is released as a 16-byte block. The word itself is left
    /// unchanged afterwards.
    /// </summary>
    internal static unsafe void DeleteGuardBuffer(std.ad.__l2._Guard_type* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            @delete(ptr, 16UL);
        }
    }
    /// <summary>
    /// Both arguments are ignored and null is always returned.
    /// </summary>
    internal static unsafe std.bm* ReturnNullStdBm(std.cv* e, void* _Where) {
        return (std.bm*)null;
    }
    /// <summary>
    /// Same as DeleteGuardBuffer, but for the ac guard type: a non-null word is deleted as a
    /// 16-byte block and is not cleared.
    /// </summary>
    internal static unsafe void DeleteGuardBufferAc(std.ac.__l2._Guard_type* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            @delete(ptr, 16UL);
        }
    }
    /// <summary>
    /// Reads r's handle and allocates a second, independent GCHandle to the same Target, storing it
    /// in e. Afterwards e and r each own a handle to one Action, and each must be freed separately
    /// with FreeActionHandle. Whatever e held before is overwritten without being freed.
    /// </summary>
    [SpecialName]
    internal static unsafe cq* CloneActionHandle(cq* e, cq* r) {
        IntPtr handlePointer = new IntPtr(*(void**)r);
        GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
        IntPtr value = (IntPtr)GCHandle.Alloc(gcHandle.Target);
        *(void**)e = value.ToPointer();
        return e;
    }
    /// <summary>
    /// Returns the CTFObject pointer-to-pointer unchanged.
    /// </summary>
    internal static unsafe CTFObject** PassThroughCtfObjectPointer(CTFObject** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// ReleaseDj, ReleaseDp, ReleaseDr and ReleaseImage all reinterpret their argument as
    /// ReleasableHandle and share DestroyReleasableHandle.
    /// </summary>
    internal static unsafe void ReleaseDj(std.dj* e) {
        DestroyReleasableHandle((std.ReleasableHandle*)e);
    }
    internal static unsafe void ReleaseDp(std.dp* e) {
        DestroyReleasableHandle((std.ReleasableHandle*)e);
    }
    internal static unsafe void ReleaseDr(std.dr* e) {
        DestroyReleasableHandle((std.ReleasableHandle*)e);
    }
    /// <summary>
    /// A non-null word is passed to FreeNativePointer and then set to zero, so a second call finds
    /// null and does nothing. A null word is skipped entirely.
    /// </summary>
    internal static unsafe void FreeDh(NativeApi.dh* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Same free-and-zero pattern as FreeDh: release once, then zero the word so a repeat call is a
    /// no-op.
    /// </summary>
    internal static unsafe void FreeCg(NativeApi.cg* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Reading the source into a local before zeroing it keeps the move correct even when e and
    /// _Right are the same cell. With both holding P, moved becomes P, the cell is zeroed, and then
    /// P is written back. Any earlier value in e is overwritten without being released.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveControlFactoryPointer(std.OwnedPointerA* e, std.ed* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    /// <summary>
    /// Empty body: nothing behind the cell is released.
    /// </summary>
    internal static unsafe void DisposeEe(SelroLia.Dialogs.PointerCellC* e) {
    }
    /// <summary>
    /// Empty body: the pointed-to factory is left untouched.
    /// </summary>
    internal static unsafe void DisposeControlFactory(SelroLia.Dialogs.ITfControlFactory* e) {
    }
    /// <summary>
    /// Passes the value e points to, not the pointer, along with f to EmplaceObjectHandleA, which
    /// builds into _Obj. The next five Emplace routines do the same for their own argument types.
    /// </summary>
    internal static unsafe void EmplaceFromArgHandleA(std.ObjectHandle* _Obj, std.ArgHandleA* e, int* f) {
        EmplaceObjectHandleA(_Obj, *e, f);
    }
    internal static unsafe void EmplaceFromArgHandleB(std.ObjectHandle* _Obj, std.ArgHandleB* e, NativeApi.Image.InternalDataResourceIcon* f) {
        EmplaceObjectHandleB(_Obj, *e, f);
    }
    internal static unsafe void EmplaceFromArgHandleC(std.ObjectHandle* _Obj, std.ArgHandleC* e, std.PointerHolderE* f) {
        EmplaceObjectHandleC(_Obj, *e, f);
    }
    internal static unsafe void EmplaceFromArgHandleD(std.ObjectHandle* _Obj, std.ArgHandleD* e, std.PointerHolderD* f) {
        EmplaceObjectHandleD(_Obj, *e, f);
    }
    internal static unsafe void EmplaceFromArgHandleE(std.ObjectHandle* _Obj, std.ArgHandleE* e, ATL.AtlHandle* f) {
        EmplaceObjectHandleE(_Obj, *e, f);
    }
    internal static unsafe void EmplaceFromArgHandleF(std.ObjectHandle* _Obj, std.ArgHandleF* e, std.PointerHolderC* f) {
        EmplaceObjectHandleF(_Obj, *e, f);
    }
    /// <summary>
    /// Unlike ReleaseMenuItem, this entry can also free the memory: bit 0 of flags adds an 8-byte
    /// delete after the finalizer. e is returned either way.
    /// </summary>
    internal static unsafe void* DeleteAtlHandle(ATL.AtlHandle* e, uint flags) {
        CMenuItem_finalizer(e);
        if ((flags & 1U) != 0U) {
            @delete((void*)e, 8UL);
        }
        return e;
    }
    /// <summary>
    /// A non-null word goes to FreeNativePointer and is then zeroed; a null word is skipped.
    /// </summary>
    internal static unsafe void FreeEu(NativeApi.eu* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Same free-and-zero pattern; repeated calls after the first do nothing.
    /// </summary>
    internal static unsafe void FreeEt(NativeApi.et* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// The first word is a GCHandle to an EventStorage of BaseEventArgs. Its native handler id and
    /// delegate are cleared before the handle is freed, so the managed object keeps no link to the
    /// native subscription even if something else holds it. If Target is null, the handle is still
    /// freed. The cast requires the handle's target to be of exactly this generic type, which is
    /// why each event cell type has its own release routine.
    /// </summary>
    internal static unsafe void ReleaseBaseEventStorage(SelroLia.Dialogs.BaseEventCell* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            IntPtr handlePointer = new IntPtr(ptr);
            GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
            SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.BaseEventArgs> eventStorage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.BaseEventArgs>)gcHandle.Target;
            if (eventStorage != null) {
                eventStorage.nativeHandlerId = IntPtr.Zero;
                eventStorage.handler = null;
            }
            gcHandle.Free();
        }
    }
    /// <summary>
    /// Returns the event cell pointer unchanged.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.BaseEventCell* PassThroughBaseEventStorage(SelroLia.Dialogs.BaseEventCell* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Moves one pointer word from the fb cell into e and zeroes the source.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveFcPointer(std.OwnedPointerA* e, std.fb* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    /// <summary>
    /// Hands ownership of the GCHandle word to e. Because the source word is zeroed, a later
    /// ReleaseBaseEventStorage on the source sees null and frees nothing, so the handle is freed
    /// once, through e.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.BaseEventCell* MoveBaseEventStorage(SelroLia.Dialogs.BaseEventCell* e, SelroLia.Dialogs.BaseEventCell* rhs) {
        void* ptr = *(void**)rhs;
        *(long*)rhs = 0L;
        *(long*)e = (long)ptr;
        return e;
    }
    /// <summary>
    /// Empty body: nothing is released.
    /// </summary>
    internal static unsafe void DisposeFc(SelroLia.Dialogs.PointerCellD* e) {
    }
    /// <summary>
    /// The move reads first, then zeroes, then writes, so moving a cell onto itself leaves its
    /// pointer intact.
    /// </summary>
    internal static unsafe std.eg* MoveControlEventHandler(std.eg* e, std.eg* _Right) {
        void* ptr = *(void**)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)ptr;
        return e;
    }
    /// <summary>
    /// A non-null pointer goes to DeleteControlEventHandler, with the cell itself reinterpreted as
    /// the deleter. The word is not zeroed here.
    /// </summary>
    internal static unsafe void FreeControlEventHandler(std.eg* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            DeleteControlEventHandler((NativeApi.detail.ControlEventHandlerDeleter*)e, ptr);
        }
    }
    /// <summary>
    /// Returns the BaseEvent pointer unchanged.
    /// </summary>
    internal static unsafe NativeApi.BaseEvent* PassThroughBaseEvent(NativeApi.BaseEvent* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeFe(NativeApi.fe* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Moves one word from the fg cell into e and zeroes the source.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveFhPointer(std.OwnedPointerA* e, std.fg* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal static unsafe void DisposeFh(SelroLia.Dialogs.PointerCellF* e) {
    }
    /// <summary>
    /// Shares DestroyReleasableHandle with ReleaseDj, ReleaseDp and ReleaseDr through a cast.
    /// </summary>
    internal static unsafe void ReleaseImage(NativeApi.Image* e) {
        DestroyReleasableHandle((std.ReleasableHandle*)e);
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeFi(NativeApi.fi* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Empty body: the menu item base is left untouched.
    /// </summary>
    internal static unsafe void DisposeMenuItemBase(NativeApi.MenuItemBase* e) {
    }
    /// <summary>
    /// This and the other BaseNotifications callbacks through OnDisposingNative have empty bodies,
    /// so every native notification routed to them is accepted and dropped. The only exception is
    /// OnActualWidthChangedNative, which receives a pointer and never reads or writes through it.
    /// </summary>
    internal static unsafe void OnPropertyChangedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, int prop, void* oldVal) {
    }
    internal static unsafe void OnChildInsertedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, int pos, NativeApi.BaseControl* newChild) {
    }
    internal static unsafe void OnChildRemovedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, int pos, NativeApi.BaseControl* oldChild) {
    }
    internal static unsafe void OnChildrenMovedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, int oldPos, int newPos, int count) {
    }
    internal static unsafe void OnParentSetNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, NativeApi.BaseControl* newParent) {
    }
    internal static unsafe void OnParentUnsetNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, NativeApi.BaseControl* oldParent) {
    }
    internal static unsafe void OnSectionAddedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, NativeApi.AbstractKeyValueStorage* mySection) {
    }
    internal static unsafe void OnSectionRemovedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, NativeApi.AbstractKeyValueStorage* mySection) {
    }
    internal static unsafe void OnActualWidthChangedNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control, double* actualWidth) {
    }
    internal static unsafe void OnBeforeLayoutNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control) {
    }
    internal static unsafe void OnAfterLayoutNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control) {
    }
    internal static unsafe void OnDisposingNative(NativeApi.BaseControl.BaseNotifications* e, NativeApi.BaseControl* control) {
    }
    /// <summary>
    /// FromNative looks up the managed control for the native pointer. When it returns null, no
    /// managed object exists and the notification is dropped. The subscriber pointer e is never
    /// used.
    /// </summary>
    internal static unsafe void ForwardChildAdded(SelroLia.Dialogs.Subscriber_BaseControl* e, NativeApi.BaseControl* control, int pos) {
        SelroLia.Dialogs.BaseControl baseControl = SelroLia.Dialogs.BaseControl.FromNative(control, false);
        if (baseControl != null) {
            baseControl.OnAfterChildAdded(pos);
        }
    }
    /// <summary>
    /// Same lookup as ForwardChildAdded. This path calls OnBeforeChildRemoved, so the managed side
    /// is told before the removal, unlike the after-event for additions.
    /// </summary>
    internal static unsafe void ForwardChildRemoving(SelroLia.Dialogs.Subscriber_BaseControl* e, NativeApi.BaseControl* control, int pos) {
        SelroLia.Dialogs.BaseControl baseControl = SelroLia.Dialogs.BaseControl.FromNative(control, false);
        if (baseControl != null) {
            baseControl.OnBeforeChildRemoved(pos);
        }
    }
    /// <summary>
    /// Passes all three numbers through unchanged. For example, oldPos 2, newPos 0 and count 3
    /// reach OnAfterChildrenMoved as 2, 0 and 3.
    /// </summary>
    internal static unsafe void ForwardChildrenMoved(SelroLia.Dialogs.Subscriber_BaseControl* e, NativeApi.BaseControl* control, int oldPos, int newPos, int count) {
        SelroLia.Dialogs.BaseControl baseControl = SelroLia.Dialogs.BaseControl.FromNative(control, false);
        if (baseControl != null) {
            baseControl.OnAfterChildrenMoved(oldPos, newPos, count);
        }
    }
    /// <summary>
    /// Uses the one-argument UiObject.FromNative; with no managed wrapper, the notification is
    /// skipped.
    /// </summary>
    internal static unsafe void ForwardRefCountNotify(SelroLia.Dialogs.ApiCallbacks* e, NativeApi.ApiObject* control) {
        SelroLia.Dialogs.UiObject uiObject = SelroLia.Dialogs.UiObject.FromNative(control);
        if (uiObject != null) {
            uiObject.RefCountNotify();
        }
    }
    /// <summary>
    /// These are plain numeric casts in both directions, so the two CheckState enums must share
    /// underlying values. An out-of-range number becomes an undefined enum value instead of
    /// throwing.
    /// </summary>
    internal static SelroLia.Dialogs.CheckState ConvertCheckState(NativeApi.CheckState value) {
        return (SelroLia.Dialogs.CheckState)value;
    }
    internal static NativeApi.CheckState ConvertCheckState(SelroLia.Dialogs.CheckState value) {
        return (NativeApi.CheckState)value;
    }
    /// <summary>
    /// Plain casts in both directions, so the numbering of the two ToolVisibility enums must match.
    /// </summary>
    internal static NativeApi.ToolVisibility ConvertToolVisibility(SelroLia.Dialogs.ToolVisibility value) {
        return (NativeApi.ToolVisibility)value;
    }
    internal static SelroLia.Dialogs.ToolVisibility ConvertToolVisibility(NativeApi.ToolVisibility value) {
        return (SelroLia.Dialogs.ToolVisibility)value;
    }
    /// <summary>
    /// e is ignored; the call disposes every UiObject through the static DisposeAll.
    /// </summary>
    internal static unsafe void DisposeAllUiObjects(SelroLia.Dialogs.x.y.__l2.fw* e) {
        SelroLia.Dialogs.UiObject.DisposeAll();
    }
    /// <summary>
    /// Plain casts, so the horizontal alignment values must match numerically in both enums.
    /// </summary>
    internal static SelroLia.Dialogs.HorizontalAlignment ConvertHorizontalAlignment(NativeApi.ControlHorizontalAlignment value) {
        return (SelroLia.Dialogs.HorizontalAlignment)value;
    }
    internal static NativeApi.ControlHorizontalAlignment ConvertHorizontalAlignmentToNative(SelroLia.Dialogs.HorizontalAlignment value) {
        return (NativeApi.ControlHorizontalAlignment)value;
    }

    /// <summary>
    /// Reads the cell as a full int. Raw 0 gives Default and raw 1 gives EnableIfChecked; any other
    /// value throws.
    /// </summary>
    internal static unsafe NativeApi.ControlLockBehavior ConvertControlLockBehaviorToNative(SelroLia.Dialogs.ControlLockBehaviorCell* e) {
        switch (*(int*)e) {
            case 0:
                return NativeApi.ControlLockBehavior.Default;
            case 1:
                return NativeApi.ControlLockBehavior.EnableIfChecked;
            default:
                throw new NotImplementedException("Invalid enum mapping");
        }
    }

    /// <summary>
    /// Reads only one signed byte, and here EnableIfChecked is raw 2, not 1. For example, a byte of
    /// 2 returns EnableIfChecked, while a byte of 1 throws NotImplementedException, so the two
    /// directions use different numbering.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.ControlLockBehavior ConvertControlLockBehavior(SelroLia.Dialogs.fv* e) {
        switch ((int)(*(sbyte*)e)) {
            case 0:
                return SelroLia.Dialogs.ControlLockBehavior.Default;
            case 2:
                return SelroLia.Dialogs.ControlLockBehavior.EnableIfChecked;
            default:
                throw new NotImplementedException("Invalid enum mapping");
        }
    }

    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeFr(NativeApi.fr* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeFs(NativeApi.fs* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Forwards to DestroyDy.
    /// </summary>
    internal static unsafe void ReleaseDy(std.dy* e) {
        DestroyDy(e);
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeCf(NativeApi.cf* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Reinterprets the managed-side view cell as the native WpfDockFormView and destroys it in
    /// place; the memory itself is not freed here.
    /// </summary>
    internal static unsafe void DisposeWpfDockFormView(SelroLia.Dialogs.ApiWpfDockFormView* e) {
        DestroyWpfDockFormView((NativeApi.WpfDockFormView*)e);
    }
    /// <summary>
    /// Empty body.
    /// </summary>
    internal static unsafe void DisposeApiObject(NativeApi.ApiObject* e) {
    }
    /// <summary>
    /// Transfers the runnable pointer and zeroes the source, so only e should later be handed to
    /// FreeRunnable.
    /// </summary>
    internal static unsafe std.fz* MoveRunnable(std.fz* e, std.fz* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.ab.__l2.ft* PassThroughFt(SelroLia.Dialogs.ab.__l2.ft* _Arg) {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.x.y.__l2.fw* PassThroughFw(SelroLia.Dialogs.x.y.__l2.fw* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same clear-then-free sequence as ReleaseBaseEventStorage, typed for
    /// ContextMenuClickedEventArgs.
    /// </summary>
    internal static unsafe void ReleaseContextMenuClickedStorage(SelroLia.Dialogs.ContextMenuClickedEventCell* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            IntPtr handlePointer = new IntPtr(ptr);
            GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
            SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ContextMenuClickedEventArgs> eventStorage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ContextMenuClickedEventArgs>)gcHandle.Target;
            if (eventStorage != null) {
                eventStorage.nativeHandlerId = IntPtr.Zero;
                eventStorage.handler = null;
            }
            gcHandle.Free();
        }
    }
    /// <summary>
    /// Same clear-then-free sequence, typed for LockedChangedEventArgs.
    /// </summary>
    internal static unsafe void ReleaseLockedChangedStorage(SelroLia.Dialogs.LockedChangedEventCell* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            IntPtr handlePointer = new IntPtr(ptr);
            GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
            SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.LockedChangedEventArgs> eventStorage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.LockedChangedEventArgs>)gcHandle.Target;
            if (eventStorage != null) {
                eventStorage.nativeHandlerId = IntPtr.Zero;
                eventStorage.handler = null;
            }
            gcHandle.Free();
        }
    }
    /// <summary>
    /// Same clear-then-free sequence, typed for FocusChangedEventArgs.
    /// </summary>
    internal static unsafe void ReleaseFocusChangedStorage(SelroLia.Dialogs.FocusChangedEventCell* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            IntPtr handlePointer = new IntPtr(ptr);
            GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
            SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.FocusChangedEventArgs> eventStorage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.FocusChangedEventArgs>)gcHandle.Target;
            if (eventStorage != null) {
                eventStorage.nativeHandlerId = IntPtr.Zero;
                eventStorage.handler = null;
            }
            gcHandle.Free();
        }
    }
    /// <summary>
    /// Same clear-then-free sequence, typed for ActiveChangedEventArgs.
    /// </summary>
    internal static unsafe void ReleaseActiveChangedStorage(SelroLia.Dialogs.ActiveChangedEventCell* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            IntPtr handlePointer = new IntPtr(ptr);
            GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
            SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ActiveChangedEventArgs> eventStorage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ActiveChangedEventArgs>)gcHandle.Target;
            if (eventStorage != null) {
                eventStorage.nativeHandlerId = IntPtr.Zero;
                eventStorage.handler = null;
            }
            gcHandle.Free();
        }
    }
    /// <summary>
    /// A non-null pointer goes to DeleteRunnable, with the cell reinterpreted as the deleter; the
    /// word is not zeroed afterwards.
    /// </summary>
    internal static unsafe void FreeRunnable(std.fz* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            DeleteRunnable((NativeApi.RunnableDeleter*)e, ptr);
        }
    }
    internal static unsafe NativeApi.IRunnable* PassThroughIRunnable(NativeApi.IRunnable* e) {
        return e;
    }
    internal static unsafe SelroLia.Dialogs.ActiveChangedEventCell* PassThroughActiveChangedStorage(SelroLia.Dialogs.ActiveChangedEventCell* _Arg) {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.FocusChangedEventCell* PassThroughFocusChangedStorage(SelroLia.Dialogs.FocusChangedEventCell* _Arg) {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.LockedChangedEventCell* PassThroughLockedChangedStorage(SelroLia.Dialogs.LockedChangedEventCell* _Arg) {
        return _Arg;
    }
    internal static unsafe SelroLia.Dialogs.ContextMenuClickedEventCell* PassThroughContextMenuClickedStorage(SelroLia.Dialogs.ContextMenuClickedEventCell* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Stores _Ptr directly. Any pointer already in e is overwritten without FreeRunnable being
    /// called on it, and a null _Ptr is stored as is.
    /// </summary>
    internal static unsafe std.fz* SetRunnable(std.fz* e, NativeApi.IRunnable* _Ptr) {
        *(long*)e = (long)_Ptr;
        return e;
    }
    /// <summary>
    /// Hands the GCHandle word to e and zeroes rhs. The same pattern follows for the locked, focus
    /// and active-changed cells.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.ContextMenuClickedEventCell* MoveContextMenuClickedStorage(SelroLia.Dialogs.ContextMenuClickedEventCell* e, SelroLia.Dialogs.ContextMenuClickedEventCell* rhs) {
        void* ptr = *(void**)rhs;
        *(long*)rhs = 0L;
        *(long*)e = (long)ptr;
        return e;
    }
    internal static unsafe SelroLia.Dialogs.LockedChangedEventCell* MoveLockedChangedStorage(SelroLia.Dialogs.LockedChangedEventCell* e, SelroLia.Dialogs.LockedChangedEventCell* rhs) {
        void* ptr = *(void**)rhs;
        *(long*)rhs = 0L;
        *(long*)e = (long)ptr;
        return e;
    }
    internal static unsafe SelroLia.Dialogs.FocusChangedEventCell* MoveFocusChangedStorage(SelroLia.Dialogs.FocusChangedEventCell* e, SelroLia.Dialogs.FocusChangedEventCell* rhs) {
        void* ptr = *(void**)rhs;
        *(long*)rhs = 0L;
        *(long*)e = (long)ptr;
        return e;
    }
    internal static unsafe SelroLia.Dialogs.ActiveChangedEventCell* MoveActiveChangedStorage(SelroLia.Dialogs.ActiveChangedEventCell* e, SelroLia.Dialogs.ActiveChangedEventCell* rhs) {
        void* ptr = *(void**)rhs;
        *(long*)rhs = 0L;
        *(long*)e = (long)ptr;
        return e;
    }
    /// <summary>
    /// The destructor always runs. Bit 0 of flags then adds an 88-byte delete; flags of 0 destroys
    /// in place.
    /// </summary>
    internal static unsafe void* DeleteMenuItem(NativeApi.MenuItem* e, uint flags) {
        DestroyMenuItem(e);
        if ((flags & 1U) != 0U) {
            @delete((void*)e, 88UL);
        }
        return e;
    }
    /// <summary>
    /// Same flags rule, with an 8-byte block.
    /// </summary>
    internal static unsafe void* DeleteMenuSeparator(NativeApi.MenuSeparator* e, uint flags) {
        DestroyMenuSeparator(e);
        if ((flags & 1U) != 0U) {
            @delete((void*)e, 8UL);
        }
        return e;
    }
    /// <summary>
    /// Forwards to DestroyHr.
    /// </summary>
    internal static unsafe void ReleaseHr(std.hr* e) {
        DestroyHr(e);
    }
    /// <summary>
    /// Both sides are the same cell type. Moving a cell onto itself leaves its value intact because
    /// the write happens after the zeroing.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveControlFactory(std.OwnedPointerA* e, std.OwnedPointerA* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    /// <summary>
    /// Returns a fixed constant regardless of e.
    /// </summary>
    internal static unsafe ulong GetHrSignature(std.hr* e) {
        return 768614336404564650UL;
    }
    /// <summary>
    /// Exchanges the two words through a local. For example, e holding P and _Right holding Q end
    /// up as Q and P; when both point to the same cell, nothing changes.
    /// </summary>
    internal static unsafe void SwapControlFactory(std.OwnedPointerA* e, std.OwnedPointerA* _Right) {
        ulong left = *(ulong*)e;
        *(long*)e = (long)*(ulong*)_Right;
        *(long*)_Right = (long)left;
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeHv(NativeApi.hv* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Moves one word from the hx cell into e and zeroes the source.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveHy(std.OwnedPointerA* e, std.hx* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    internal static unsafe void DisposeHy(SelroLia.Dialogs.PointerCellG* e) {
    }
    /// <summary>
    /// Raw value 1 maps to Horizontal and 0 to Vertical, while ConvertGridSplitterOrientationToNative maps
    /// 0 to Horizontal and 1 to Vertical. The two switches read different cell types, so each table
    /// must be kept as it is. Any other value throws.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.GridSplitterControlOrientation ConvertGridSplitterOrientationFromNative(SelroLia.Dialogs.NativeGridSplitterOrientationCell* e) {
        switch (*(int*)e) {
            case 1:
                return SelroLia.Dialogs.GridSplitterControlOrientation.Horizontal;
            case 0:
                return SelroLia.Dialogs.GridSplitterControlOrientation.Vertical;
            default:
                throw new NotImplementedException("Invalid enum mapping");
        }
    }
    /// <summary>
    /// Reads a full int: 0 gives native Horizontal and 1 gives native Vertical; anything else
    /// throws.
    /// </summary>
    internal static unsafe NativeApi.GridSplitterControlOrientation ConvertGridSplitterOrientationToNative(SelroLia.Dialogs.GridSplitterOrientationCell* e) {
        switch (*(int*)e) {
            case 0:
                return NativeApi.GridSplitterControlOrientation.Horizontal;
            case 1:
                return NativeApi.GridSplitterControlOrientation.Vertical;
            default:
                throw new NotImplementedException("Invalid enum mapping");
        }
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeIb(NativeApi.ib* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Moves one word from the ih cell into e and zeroes the source.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveIi(std.OwnedPointerA* e, std.ih* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    internal static unsafe void DisposeIi(SelroLia.Dialogs.PointerCellH* e) {
    }
    /// <summary>
    /// Same reversed layout as the splitter pair: 1 is Horizontal and 0 is Vertical here, while
    /// ConvertGroupOrientationToNative below uses the opposite order. Any other value throws.
    /// </summary>
    internal static unsafe SelroLia.Dialogs.GroupControlOrientation ConvertGroupOrientationFromNative(SelroLia.Dialogs.NativeGroupOrientationCell* e) {
        switch (*(int*)e) {
            case 1:
                return SelroLia.Dialogs.GroupControlOrientation.Horizontal;
            case 0:
                return SelroLia.Dialogs.GroupControlOrientation.Vertical;
            default:
                throw new NotImplementedException("Invalid enum mapping");
        }
    }
    /// <summary>
    /// 0 gives native Horizontal and 1 gives native Vertical; other values throw.
    /// </summary>
    internal static unsafe NativeApi.GroupControlOrientation ConvertGroupOrientationToNative(SelroLia.Dialogs.GroupOrientationCell* e) {
        switch (*(int*)e) {
            case 0:
                return NativeApi.GroupControlOrientation.Horizontal;
            case 1:
                return NativeApi.GroupControlOrientation.Vertical;
            default:
                throw new NotImplementedException("Invalid enum mapping");
        }
    }
    /// <summary>
    /// Moves one word from the io cell into e and zeroes the source.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveIp(std.OwnedPointerA* e, std.io* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    internal static unsafe void DisposeIp(SelroLia.Dialogs.PointerCellI* e) {
    }
    /// <summary>
    /// A non-null word is freed and then zeroed.
    /// </summary>
    internal static unsafe void FreeFk(NativeApi.fk* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    /// <summary>
    /// Moves one word from the ir cell into e and zeroes the source.
    /// </summary>
    internal static unsafe std.OwnedPointerA* MoveIt(std.OwnedPointerA* e, std.ir* _Right) {
        ulong moved = *(ulong*)_Right;
        *(long*)_Right = 0L;
        *(long*)e = (long)moved;
        return e;
    }
    internal static unsafe void DisposeIt(SelroLia.Dialogs.PointerCellJ* e) {
    }

    /// <summary>
    /// Empty body.
    /// </summary>
    internal static unsafe void DisposeBaseVariable(NativeApi.BaseVariable* e) {
    }

    /// <summary>
    /// These InputControlBase callbacks do nothing. The out-style pointers in the hit-test and
    /// context-menu callbacks (charIndex, lineIndex, enabled, handled) are never written, so
    /// callers keep whatever values they preset.
    /// </summary>
    internal static unsafe void OnInputItemsInserted(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, int pos, int count) {
    }
    internal static unsafe void OnInputItemsRemoved(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, int pos, int count) {
    }
    internal static unsafe void OnInputRectChanged(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, tagRECT* rect) {
    }
    internal static unsafe void OnInputHitTest(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, tagPOINT* point, int* charIndex, int* lineIndex) {
    }
    internal static unsafe void OnInputPointChanged(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, tagPOINT* point, int i) {
    }
    internal static unsafe void OnContextMenuEnabling(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, NativeApi.InputControlContextMenuCommands command, bool* enabled) {
    }
    internal static unsafe void OnContextMenuHandled(NativeApi.InputControlBase.Notifications* e, NativeApi.InputControlBase* control, NativeApi.InputControlContextMenuCommands command, bool* handled) {
    }
    internal static unsafe void DisposeVariable(NativeApi.Variable* e) {
    }

    /// <summary>
    /// The native pointer is widened to BaseControl for the lookup and then tested with as. The
    /// call is dropped both when no managed wrapper exists and when the wrapper is not an
    /// InputControlBase.
    /// </summary>
    internal static unsafe void ForwardAdditionalButtonsAdded(SelroLia.Dialogs.Subscriber_InputControlBase* e, NativeApi.InputControlBase* control, int pos, int count) {
        SelroLia.Dialogs.BaseControl baseControl = SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control, false);
        SelroLia.Dialogs.InputControlBase inputControlBase = baseControl as SelroLia.Dialogs.InputControlBase;
        if (inputControlBase != null) {
            inputControlBase.OnAdditionalButtonsAdded(pos, count);
        }
    }
    /// <summary>
    /// The flags are narrowed to byte before forwarding, so any bits above the lowest eight are
    /// discarded.
    /// </summary>
    internal static unsafe void ForwardAdditionalButtonsUpdated(SelroLia.Dialogs.Subscriber_InputControlBase* e, NativeApi.InputControlBase* control, int pos, int count, NativeApi.InputControlBase.AdditionalButtonUpdateFlags flags) {
        SelroLia.Dialogs.BaseControl baseControl = SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control, false);
        SelroLia.Dialogs.InputControlBase inputControlBase = baseControl as SelroLia.Dialogs.InputControlBase;
        if (inputControlBase != null) {
            inputControlBase.OnAdditionalButtonsUpdated(pos, count, (byte)flags);
        }
    }
    /// <summary>
    /// Same lookup and type test as ForwardAdditionalButtonsAdded.
    /// </summary>
    internal static unsafe void ForwardAdditionalButtonsRemoved(SelroLia.Dialogs.Subscriber_InputControlBase* e, NativeApi.InputControlBase* control, int pos, int count) {
        SelroLia.Dialogs.BaseControl baseControl = SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)control, false);
        SelroLia.Dialogs.InputControlBase inputControlBase = baseControl as SelroLia.Dialogs.InputControlBase;
        if (inputControlBase != null) {
            inputControlBase.OnAdditionalButtonsRemoved(pos, count);
        }
    }
    /// <summary>
    /// Builds the managed value flag by flag: Embedded becomes 4, Local 2, Pdm 8 and Recent 16. For
    /// example, Local plus Recent gives 2 | 16 = 18. Any native bits outside these four are
    /// dropped.
    /// </summary>
    internal static SelroLia.Dialogs.PathControl.PathControlButtonMode ConvertPathButtonModeFromNative(NativeApi.PathControlButtonMode mode) {
        int num = 0;
        int num2;
        if ((mode & NativeApi.PathControlButtonMode.Embedded) == 0) {
            num2 = num;
        } else {
            num2 = 4;
        }
        num = num2;
        if ((mode & NativeApi.PathControlButtonMode.Local) != 0) {
            num = (num | 2);
        }
        if ((mode & NativeApi.PathControlButtonMode.Pdm) != 0) {
            num = (num | 8);
        }
        if ((mode & NativeApi.PathControlButtonMode.Recent) != 0) {
            num = (num | 16);
        }
        return (SelroLia.Dialogs.PathControl.PathControlButtonMode)num;
    }
    /// <summary>
    /// This is the reverse mapping, accumulated in a byte: Embedded becomes 4, Local 2, Pdm 8 and
    /// Recent 0x10. For example, Embedded plus Pdm gives 12. Other managed flags are not carried
    /// over.
    /// </summary>
    internal static NativeApi.PathControlButtonMode ConvertPathButtonModeToNative(SelroLia.Dialogs.PathControl.PathControlButtonMode mode) {
        byte b = 0;
        byte b2;
        if ((mode & SelroLia.Dialogs.PathControl.PathControlButtonMode.Embedded) == 0) {
            b2 = b;
        } else {
            b2 = 4;
        }
        b = b2;
        if ((mode & SelroLia.Dialogs.PathControl.PathControlButtonMode.Local) != 0) {
            b = (byte)(b | 2u);
        }
        if ((mode & SelroLia.Dialogs.PathControl.PathControlButtonMode.Pdm) != 0) {
            b = (byte)(b | 8u);
        }
        if ((mode & SelroLia.Dialogs.PathControl.PathControlButtonMode.Recent) != 0) {
            b = (byte)(b | 0x10u);
        }
        return (NativeApi.PathControlButtonMode)b;
    }
    /// <summary>
    /// A non-null word is freed and then zeroed. The routines down to FreeOwnedHandle repeat this
    /// pattern for their own cell types.
    /// </summary>
    internal static unsafe void FreeJb(NativeApi.jb* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    internal static unsafe void FreeJa(NativeApi.ja* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    internal static unsafe void FreeIz(NativeApi.iz* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    internal static unsafe void FreeIy(NativeApi.iy* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    internal static unsafe void FreeIx(NativeApi.ix* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    internal static unsafe void FreeIw(NativeApi.iw* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }
    internal static unsafe void FreeOwnedHandle(NativeApi.OwnedHandle* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            FreeNativePointer((ulong*)ptr);
            *(long*)e = 0L;
        }
    }

    /// <summary>
    /// The argument is handed to InitImageHandle, which
    /// initialises e in place; e is then returned.
    /// </summary>
    internal static unsafe std.dp* MoveDpFromJi(std.dp* e, std.ji __param0) {
        InitImageHandle((std.ImageHandleBase*)e, __param0);
        return e;
    }

    /// <summary>
    /// Same clear-then-free sequence as the other event storages, typed for IntEventArgs. A null
    /// target is tolerated, but the handle is freed regardless.
    /// </summary>
    internal static unsafe void ReleaseIntEventStorage(SelroLia.Dialogs.IntEventCell* e) {
        void* ptr = *(void**)e;
        if (ptr != null) {
            IntPtr handlePointer = new IntPtr(ptr);
            GCHandle gcHandle = GCHandle.FromIntPtr(handlePointer);
            SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.IntEventArgs> eventStorage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.IntEventArgs>)gcHandle.Target;
            if (eventStorage != null) {
                eventStorage.nativeHandlerId = IntPtr.Zero;
                eventStorage.handler = null;
            }
            gcHandle.Free();
        }
    }
}
