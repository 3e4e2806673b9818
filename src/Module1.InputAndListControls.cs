/*
 * Connects the native dialog layer to the managed list and input controls. Event cells hold a
 * GCHandle value in their first 8 bytes; the Release*Storage methods clear the EventStorage they
 * point to and free that handle. The Move* methods pass a raw pointer from one slot to another and
 * null the source, so only one slot holds the pointer afterwards. Native list-model callbacks and
 * queries are routed to the managed ListControlModel found through UiObject.FromNative. List item
 * states keep an int tag in their first 4 bytes, and a chain of Dispatch methods each handles one
 * or two tags before passing the rest on. ResolveButtonFromState0 through
 * ResolveButtonFromState13Or14 map the indices 0..14 to standard buttons in the same chained way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the cell's first 8 bytes as a GCHandle value. Zero means no storage was attached, so
	/// the method returns without doing anything. Otherwise it clears the storage's native handler
	/// id and handler, then frees the handle. Because the fields are cleared first, any other
	/// reference to the same storage object afterwards sees no handler.
	/// </summary>
	internal static unsafe void ReleaseAutocompleteFillingStorage(SelroLia.Dialogs.AutocompleteFillingEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		// FromIntPtr rebuilds the handle from the stored value. The cast on the next line needs
		// the target to be an EventStorage of AutocompleteFillingEventArgs. A non-null target of
		// any other type throws InvalidCastException before the handle is freed.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.AutocompleteFillingEventArgs>)handle.Target;
		// A null target skips the field clearing, but the handle is still freed below.
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	/// <summary>
	/// Same steps as ReleaseAutocompleteFillingStorage. Here the storage must be typed for
	/// ValueChangedEventArgs.
	/// </summary>
	internal static unsafe void ReleaseValueChangedStorage(SelroLia.Dialogs.ValueChangedHandle* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ValueChangedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	/// <summary>
	/// Returns the pointer it is given, with no change and no dereference. The other As* methods in
	/// this class work the same way.
	/// </summary>
	internal static unsafe SelroLia.Dialogs.ValueChangedHandle* AsValueChangedHandle(SelroLia.Dialogs.ValueChangedHandle* value) => value;

	internal static unsafe SelroLia.Dialogs.AutocompleteFillingEventCell* AsAutocompleteFillingHandle(SelroLia.Dialogs.AutocompleteFillingEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.IntEventCell* AsIntEventHandle(SelroLia.Dialogs.IntEventCell* value) => value;

	/// <summary>
	/// Moves one pointer from source to target and returns target. The source is read before it is
	/// cleared, so when target and source are the same address the pointer survives. For example,
	/// with p stored at both: pointer = p, the slot is set to null, then the slot is set back to p.
	/// Whatever target held before is overwritten and not released.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceA(std.OwnedPointerA* target, std.OwnedPointerSourceA* source)
	{
		SelroLia.Dialogs.PointerCellE* pointer = *(SelroLia.Dialogs.PointerCellE**)source;
		*(SelroLia.Dialogs.PointerCellE**)source = null;
		*(SelroLia.Dialogs.PointerCellE**)target = pointer;
		return target;
	}

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellL as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceB(std.OwnedPointerA* target, std.OwnedPointerSourceB* source)
	{
		SelroLia.Dialogs.PointerCellL* pointer = *(SelroLia.Dialogs.PointerCellL**)source;
		*(SelroLia.Dialogs.PointerCellL**)source = null;
		*(SelroLia.Dialogs.PointerCellL**)target = pointer;
		return target;
	}

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellQ as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceC(std.OwnedPointerA* target, std.OwnedPointerSourceC* source)
	{
		SelroLia.Dialogs.PointerCellQ* pointer = *(SelroLia.Dialogs.PointerCellQ**)source;
		*(SelroLia.Dialogs.PointerCellQ**)source = null;
		*(SelroLia.Dialogs.PointerCellQ**)target = pointer;
		return target;
	}

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellA as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceD(std.OwnedPointerA* target, std.OwnedPointerSourceD* source)
	{
		SelroLia.Dialogs.PointerCellA* pointer = *(SelroLia.Dialogs.PointerCellA**)source;
		*(SelroLia.Dialogs.PointerCellA**)source = null;
		*(SelroLia.Dialogs.PointerCellA**)target = pointer;
		return target;
	}

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellB as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceE(std.OwnedPointerA* target, std.OwnedPointerSourceE* source)
	{
		SelroLia.Dialogs.PointerCellB* pointer = *(SelroLia.Dialogs.PointerCellB**)source;
		*(SelroLia.Dialogs.PointerCellB**)source = null;
		*(SelroLia.Dialogs.PointerCellB**)target = pointer;
		return target;
	}

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellO as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceF(std.OwnedPointerA* target, std.OwnedPointerSourceF* source)
	{
		SelroLia.Dialogs.PointerCellO* pointer = *(SelroLia.Dialogs.PointerCellO**)source;
		*(SelroLia.Dialogs.PointerCellO**)source = null;
		*(SelroLia.Dialogs.PointerCellO**)target = pointer;
		return target;
	}

	internal static unsafe std.ImageHandleBase* AsImageHandleBase(std.ImageHandleBase* value) => value;

	/// <summary>
	/// Moves an untyped pointer-sized value from source to target and nulls the source. The later
	/// Move*Handle methods follow this same order: read, clear source, write target. That order
	/// keeps a self-move intact, and no previous target value is released.
	/// </summary>
	internal static unsafe SelroLia.Dialogs.IntEventCell* MoveIntEventHandle(SelroLia.Dialogs.IntEventCell* target, SelroLia.Dialogs.IntEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.AutocompleteFillingEventCell* MoveAutocompleteFillingHandle(SelroLia.Dialogs.AutocompleteFillingEventCell* target, SelroLia.Dialogs.AutocompleteFillingEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.ValueChangedHandle* MoveValueChangedHandle(SelroLia.Dialogs.ValueChangedHandle* target, SelroLia.Dialogs.ValueChangedHandle* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe void DestroyDetachedBufferA(SelroLia.Dialogs.PointerCellE* buffer)
	{
	}

	internal static unsafe void DestroyDetachedBufferB(SelroLia.Dialogs.PointerCellL* buffer)
	{
	}

	internal static unsafe void DestroyDetachedBufferC(SelroLia.Dialogs.PointerCellQ* buffer)
	{
	}

	internal static unsafe void DestroyDetachedBufferD(SelroLia.Dialogs.PointerCellA* buffer)
	{
	}

	internal static unsafe void DestroyDetachedBufferE(SelroLia.Dialogs.PointerCellB* buffer)
	{
	}

	internal static unsafe void DestroyDetachedBufferF(SelroLia.Dialogs.PointerCellO* buffer)
	{
	}

	internal static unsafe std.PointerHolderC* AsPointerHolderC(std.PointerHolderC* value) => value;

	internal static unsafe ATL.AtlHandle* AsAtlHandle(ATL.AtlHandle* value) => value;

	internal static unsafe std.PointerHolderD* AsPointerHolderD(std.PointerHolderD* value) => value;

	internal static unsafe std.PointerHolderE* AsPointerHolderE(std.PointerHolderE* value) => value;

	internal static unsafe NativeApi.Image.InternalDataResourceIcon* AsInternalIconHandle(NativeApi.Image.InternalDataResourceIcon* value) => value;

	/// <summary>
	/// Returns a fixed constant and never reads the provider.
	/// </summary>
	internal static unsafe ulong GetSizeLimit(std.SizeProvider* provider) => 461168601842738790ul;

	/// <summary>
	/// Dereferences arg and passes its value, together with target and value, to ConstructElementA,
	/// so arg must point to valid memory. ConstructFromArgB through ConstructFromArgF do the same
	/// with their matching ConstructElement method.
	/// </summary>
	internal static unsafe void ConstructFromArgA(std.ObjectHandle* target, std.ArgHandleA* arg, int* value)
	{
		ConstructElementA(target, *arg, value);
	}

	internal static unsafe void ConstructFromArgB(std.ObjectHandle* target, std.ArgHandleB* arg, NativeApi.Image.InternalDataResourceIcon* value)
	{
		ConstructElementB(target, *arg, value);
	}

	internal static unsafe void ConstructFromArgC(std.ObjectHandle* target, std.ArgHandleC* arg, std.PointerHolderE* value)
	{
		ConstructElementC(target, *arg, value);
	}

	internal static unsafe void ConstructFromArgD(std.ObjectHandle* target, std.ArgHandleD* arg, std.PointerHolderD* value)
	{
		ConstructElementD(target, *arg, value);
	}

	internal static unsafe void ConstructFromArgE(std.ObjectHandle* target, std.ArgHandleE* arg, ATL.AtlHandle* value)
	{
		ConstructElementE(target, *arg, value);
	}

	internal static unsafe void ConstructFromArgF(std.ObjectHandle* target, std.ArgHandleF* arg, std.PointerHolderC* value)
	{
		ConstructElementF(target, *arg, value);
	}

	internal static unsafe int* AsIntPointer(int* value) => value;

	internal static unsafe void OnControlItemInserting(NativeApi.BaseControl.BaseNotifications* notifications, NativeApi.BaseControl* control, int pos)
	{
	}

	internal static unsafe void OnControlItemRemoving(NativeApi.BaseControl.BaseNotifications* notifications, NativeApi.BaseControl* control, int pos)
	{
	}

	internal static unsafe void OnControlItemMoved(NativeApi.BaseControl.BaseNotifications* notifications, NativeApi.BaseControl* control, int oldPos, int newPos, int count)
	{
	}

	/// <summary>
	/// Returns zero without reading the observer.
	/// </summary>
	internal static unsafe int GetObserverCount(NativeApi.ListControlModelObserver* observer) => 0;

	/// <summary>
	/// Looks up the managed ListControl that wraps the native control. If there is none, the
	/// notification is dropped. Otherwise the native button is resolved through ResolveListButton
	/// and prop is passed on as uint, so a negative value wraps; for example, -1 becomes
	/// 4294967295. A wrapper of a different BaseControl type makes the cast throw.
	/// </summary>
	internal static unsafe void UpdateListButtonFromNative(NativeApi.ListControlButton* button, NativeApi.ListControl* listControl, int prop)
	{
		var control = (SelroLia.Dialogs.ListControl)SelroLia.Dialogs.BaseControl.FromNative((NativeApi.BaseControl*)listControl, false);
		if (control != null)
			control.UpdateButtonFromNative(ResolveListButton(listControl, button), (uint)prop);
	}

	/// <summary>
	/// Converts the managed roles to a native array and writes the element count through count. The
	/// count is written even when the result is null, so a null or empty list leaves 0 in *count
	/// and returns null. Each role is cast by its numeric value; for example, a list of 3 roles
	/// gives a 3-element array in the same order.
	/// </summary>
	internal static unsafe NativeApi.ListItemRole[] ToNativeRoleArray(IList<SelroLia.Dialogs.ListItemRole> roles, int* count)
	{
		int roleCount = roles != null ? roles.Count : 0;
		*count = roleCount;
		if (roleCount <= 0)
			return null;

		var nativeRoles = new NativeApi.ListItemRole[roleCount];
		// The loop bound reads *count back, which was just set to roleCount. Writing a different
		// value to count in between would change how many elements are copied.
		for (int index = 0; index < *count; index++)
			nativeRoles[index] = (NativeApi.ListItemRole)roles[index];
		return nativeRoles;
	}

	/// <summary>
	/// Forwards the header change to the managed model and never reads observer. The other
	/// Raise*FromNative methods below have the same shape and pass their arguments through
	/// unchanged.
	/// </summary>
	internal static unsafe void RaiseHeaderChangedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int column, int count, NativeApi.ListItemRole* rolePtr, int roleCount)
	{
		GetManagedModel(model).RaiseHeaderChanged(column, count, rolePtr, roleCount);
	}

	internal static unsafe void RaiseRowDataChangedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int row, int rowCount, NativeApi.ListItemRole* rolePtr, int roleCount)
	{
		GetManagedModel(model).RaiseRowDataChanged(row, rowCount, rolePtr, roleCount);
	}

	internal static unsafe void RaiseDataChangedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int row, int rowCount, int column, int columnCount, NativeApi.ListItemRole* rolePtr, int roleCount)
	{
		GetManagedModel(model).RaiseDataChanged(row, rowCount, column, columnCount, rolePtr, roleCount);
	}

	internal static unsafe void RaiseColumnsInsertedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int pos, int count)
	{
		GetManagedModel(model).RaiseColumnsInserted(pos, count);
	}

	internal static unsafe void RaiseColumnsRemovedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int pos, int count)
	{
		GetManagedModel(model).RaiseColumnsRemoved(pos, count);
	}

	internal static unsafe void RaiseRowsInsertedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int pos, int count)
	{
		GetManagedModel(model).RaiseRowsInserted(pos, count);
	}

	internal static unsafe void RaiseRowsRemovedFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model, int pos, int count)
	{
		GetManagedModel(model).RaiseRowsRemoved(pos, count);
	}

	internal static unsafe void RaiseDataResetFromNative(SelroLia.Dialogs.ApiListControlModelObserver* observer, NativeApi.ListControlModel* model)
	{
		GetManagedModel(model).RaiseDataReset();
	}

	/// <summary>
	/// Maps a native model to its managed wrapper. The cast throws if the wrapper is not a
	/// ListControlModel. If FromNative yields null, the callers throw NullReferenceException when
	/// they invoke a Raise method on the result.
	/// </summary>
	static unsafe SelroLia.Dialogs.ListControlModel GetManagedModel(NativeApi.ListControlModel* model)
		=> (SelroLia.Dialogs.ListControlModel)SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)model);

	internal static unsafe void DisposeModelObserver(SelroLia.Dialogs.ApiListControlModelObserver* observer)
	{
	}

	/// <summary>
	/// Answers the native row-count query from the managed model's RowCount. The cast carries the
	/// same requirement as GetManagedModel.
	/// </summary>
	internal static unsafe int GetRowCountFromNative(SelroLia.Dialogs.ApiListControlModel* model)
		=> ((SelroLia.Dialogs.ListControlModel)SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)model)).RowCount;

	/// <summary>
	/// Answers the native column-count query from the managed model's ColumnCount.
	/// </summary>
	internal static unsafe int GetColumnCountFromNative(SelroLia.Dialogs.ApiListControlModel* model)
		=> ((SelroLia.Dialogs.ListControlModel)SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)model)).ColumnCount;

	/// <summary>
	/// The result is marshalled as a single byte (U1) instead of the default 4-byte Win32 BOOL.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryChangeCellDataFromNative(SelroLia.Dialogs.ApiListControlModel* model, int row, int column, NativeApi.ListItemRole role, NativeApi.ListItemState* data)
	{
		SelroLia.Dialogs.UiObject owner = SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)model);
		// Converts the native cell data to a managed object for the given role. The role is then
		// cast to the managed enum by numeric value and passed to TryChangeData, whose return
		// value is passed straight back.
		object value = GetListItemData(data, role, false);
		return ((SelroLia.Dialogs.ListControlModel)owner).TryChangeData(row, column, (SelroLia.Dialogs.ListItemRole)role, value);
	}

	/// <summary>
	/// Same steps as TryChangeCellDataFromNative, applied to a whole row through TryChangeRowData,
	/// with no column argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryChangeRowDataFromNative(SelroLia.Dialogs.ApiListControlModel* model, int row, NativeApi.ListItemRole role, NativeApi.ListItemState* data)
	{
		SelroLia.Dialogs.UiObject owner = SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)model);
		object value = GetListItemData(data, role, false);
		return ((SelroLia.Dialogs.ListControlModel)owner).TryChangeRowData(row, (SelroLia.Dialogs.ListItemRole)role, value);
	}

	/// <summary>
	/// First link of the button chain: each link tests one index and otherwise calls the next. For
	/// example, index 3 fails the tests for 0, 1 and 2 and returns MoveUp in
	/// ResolveButtonFromState3. Any index outside 0..14, including a negative one, reaches the
	/// throw in ResolveButtonFromState13Or14.
	/// </summary>
	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState0(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 0 ? NativeApi.ListControlStandardButton.Add : ResolveButtonFromState1(state);

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState1(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 1 ? NativeApi.ListControlStandardButton.Remove : ResolveButtonFromState2(state);

	/// <summary>
	/// If the item's first 8 bytes are non-zero, the reference is released and the slot is zeroed,
	/// so a second call on the same item does nothing. ReleaseListItemHandleB through
	/// ReleaseListItemHandleE work the same way.
	/// </summary>
	internal static unsafe void ReleaseListItemHandleA(NativeApi.ListItemHandleA* item)
	{
		long reference = *(long*)item;
		if (reference != 0)
		{
			ReleaseNativeReference((ulong)reference);
			*(long*)item = 0;
		}
	}

	internal static unsafe void DisposeVariantValueA(NativeApi.detail.variant.VariantValueA* value)
	{
	}

	internal static unsafe void ReleaseListItemHandleB(NativeApi.ListItemHandleB* item)
	{
		long reference = *(long*)item;
		if (reference != 0)
		{
			ReleaseNativeReference((ulong)reference);
			*(long*)item = 0;
		}
	}

	internal static unsafe void ReleaseListItemHandleC(NativeApi.ListItemHandleC* item)
	{
		long reference = *(long*)item;
		if (reference != 0)
		{
			ReleaseNativeReference((ulong)reference);
			*(long*)item = 0;
		}
	}

	internal static unsafe void ReleaseListItemHandleD(NativeApi.ListItemHandleD* item)
	{
		long reference = *(long*)item;
		if (reference != 0)
		{
			ReleaseNativeReference((ulong)reference);
			*(long*)item = 0;
		}
	}

	internal static unsafe NativeApi.CheckState* AsCheckStatePointer(NativeApi.CheckState* value) => value;

	internal static unsafe NativeApi.ListItemAlignment* AsListItemAlignmentPointer(NativeApi.ListItemAlignment* value) => value;

	/// <summary>
	/// Copies the int alignment into the state's alignment storage, then sets tag 6, which
	/// DispatchListItemStateD recognises. The payload is written before the tag.
	/// </summary>
	internal static unsafe void AssignListItemAlignment(NativeApi.ListItemState* state, NativeApi.ListItemAlignment* alignment)
	{
		*(int*)GetAlignmentStorage(state) = *(int*)alignment;
		*(int*)state = 6;
	}

	internal static unsafe NativeApi.Color* AsColorPointer(NativeApi.Color* value) => value;

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState2(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 2 ? NativeApi.ListControlStandardButton.Edit : ResolveButtonFromState3(state);

	/// <summary>
	/// Casts the holder to its storage type and builds it in place from the value. Target is
	/// returned so the call can be chained; the other Construct* methods below work the same way.
	/// </summary>
	internal static unsafe std.PairHolderA* ConstructPairFromCheckState(std.PairHolderA* target, std.in_place_t tag, NativeApi.CheckState* value)
	{
		ConstructPairStorageA((std.PairStorageA*)target, tag, value);
		return target;
	}

	internal static unsafe std.PairHolderB* ConstructPairFromAlignment(std.PairHolderB* target, std.in_place_t tag, NativeApi.ListItemAlignment* value)
	{
		ConstructPairStorageB((std.PairStorageB*)target, tag, value);
		return target;
	}

	internal static unsafe std.OptionalHolder* ConstructOptionalFromBool(std.OptionalHolder* target, std.in_place_t tag, bool* value)
	{
		ConstructOptionalStorage((std.OptionalStorage*)target, tag, value);
		return target;
	}

	/// <summary>
	/// Same release steps as ReleaseAutocompleteFillingStorage, here for cell-edit event storage.
	/// The following Release*Storage methods differ only in the event-args type that the target
	/// must have.
	/// </summary>
	internal static unsafe void ReleaseCellEditStorage(SelroLia.Dialogs.CellEditEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlCellEditEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseCheckStateStorage(SelroLia.Dialogs.CheckStateHandle* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.SimpleListControlCheckStateChangedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseContextMenuClickStorage(SelroLia.Dialogs.ListContextMenuClickedEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlContextMenuClickedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseContextMenuOpenStorage(SelroLia.Dialogs.ContextMenuOpeningEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlContextMenuOpeningEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseIconClickStorage(SelroLia.Dialogs.IconClickedEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlIconClickedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseItemExpandStorage(SelroLia.Dialogs.ItemExpandChangedEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlItemExpandChangedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseSelectionChangedStorage(SelroLia.Dialogs.SelectionChangedEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlSelectionChangedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe void ReleaseHighlightStorage(SelroLia.Dialogs.ListHighlightEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.ListControlHighlightEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe SelroLia.Dialogs.ListHighlightEventCell* AsHighlightHandle(SelroLia.Dialogs.ListHighlightEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.SelectionChangedEventCell* AsSelectionChangedHandle(SelroLia.Dialogs.SelectionChangedEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.ItemExpandChangedEventCell* AsItemExpandHandle(SelroLia.Dialogs.ItemExpandChangedEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.IconClickedEventCell* AsIconClickHandle(SelroLia.Dialogs.IconClickedEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.ContextMenuOpeningEventCell* AsContextMenuOpenHandle(SelroLia.Dialogs.ContextMenuOpeningEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.ListContextMenuClickedEventCell* AsContextMenuClickHandle(SelroLia.Dialogs.ListContextMenuClickedEventCell* value) => value;

	internal static unsafe SelroLia.Dialogs.CheckStateHandle* AsCheckStateHandle(SelroLia.Dialogs.CheckStateHandle* value) => value;

	internal static unsafe SelroLia.Dialogs.CellEditEventCell* AsCellEditHandle(SelroLia.Dialogs.CellEditEventCell* value) => value;

	/// <summary>
	/// Builds the image in the state's image storage, then sets tag 5. DispatchListItemStateC
	/// handles that tag by releasing the image through ReleaseListItemImage.
	/// </summary>
	internal static unsafe void AssignListItemImage(NativeApi.ListItemState* state, NativeApi.Image* image)
	{
		ConstructImage(GetImageStorage(state), image);
		*(int*)state = 5;
	}

	/// <summary>
	/// Index 3 maps to MoveUp; any other index goes to the next link.
	/// </summary>
	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState3(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 3 ? NativeApi.ListControlStandardButton.MoveUp : ResolveButtonFromState4(state);

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellS as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceG(std.OwnedPointerA* target, std.OwnedPointerSourceG* source)
	{
		SelroLia.Dialogs.PointerCellS* pointer = *(SelroLia.Dialogs.PointerCellS**)source;
		*(SelroLia.Dialogs.PointerCellS**)source = null;
		*(SelroLia.Dialogs.PointerCellS**)target = pointer;
		return target;
	}

	/// <summary>
	/// Same move as MoveFromSourceA, with PointerCellK as the cell type.
	/// </summary>
	internal static unsafe std.OwnedPointerA* MoveFromSourceH(std.OwnedPointerA* target, std.OwnedPointerSourceH* source)
	{
		SelroLia.Dialogs.PointerCellK* pointer = *(SelroLia.Dialogs.PointerCellK**)source;
		*(SelroLia.Dialogs.PointerCellK**)source = null;
		*(SelroLia.Dialogs.PointerCellK**)target = pointer;
		return target;
	}

	/// <summary>
	/// Reads the tag from state, but the reset acts on the ListItemState whose pointer is the first
	/// field of owner. A negative tag is the empty marker set by the Reset methods, so there is
	/// nothing to do. Tag 0 resets the owner's state; every other tag goes to
	/// DispatchListItemStateFromSecond.
	/// </summary>
	internal static unsafe void DispatchListItemState(NativeApi.ListItemState* state, NativeApi.ae.__l2.ButtonStateOwner* owner)
	{
		int tag = *(int*)state;
		if (tag < 0)
			return;

		if (tag == 0)
			ResetListItemStateFirst(*(NativeApi.ListItemState**)owner);
		else
			DispatchListItemStateFromSecond(state, owner);
	}

	/// <summary>
	/// Same move pattern as MoveIntEventHandle. The Move*Handle methods that follow use the same
	/// read, clear, write order.
	/// </summary>
	internal static unsafe SelroLia.Dialogs.CellEditEventCell* MoveCellEditHandle(SelroLia.Dialogs.CellEditEventCell* target, SelroLia.Dialogs.CellEditEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.CheckStateHandle* MoveCheckStateHandle(SelroLia.Dialogs.CheckStateHandle* target, SelroLia.Dialogs.CheckStateHandle* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.ListContextMenuClickedEventCell* MoveContextMenuClickHandle(SelroLia.Dialogs.ListContextMenuClickedEventCell* target, SelroLia.Dialogs.ListContextMenuClickedEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.ContextMenuOpeningEventCell* MoveContextMenuOpenHandle(SelroLia.Dialogs.ContextMenuOpeningEventCell* target, SelroLia.Dialogs.ContextMenuOpeningEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.IconClickedEventCell* MoveIconClickHandle(SelroLia.Dialogs.IconClickedEventCell* target, SelroLia.Dialogs.IconClickedEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.ItemExpandChangedEventCell* MoveItemExpandHandle(SelroLia.Dialogs.ItemExpandChangedEventCell* target, SelroLia.Dialogs.ItemExpandChangedEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.SelectionChangedEventCell* MoveSelectionChangedHandle(SelroLia.Dialogs.SelectionChangedEventCell* target, SelroLia.Dialogs.SelectionChangedEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe SelroLia.Dialogs.ListHighlightEventCell* MoveHighlightHandle(SelroLia.Dialogs.ListHighlightEventCell* target, SelroLia.Dialogs.ListHighlightEventCell* source)
	{
		void* value = *(void**)source;
		*(void**)source = null;
		*(void**)target = value;
		return target;
	}

	internal static unsafe void DestroyOwnedBufferA(SelroLia.Dialogs.PointerCellS* buffer)
	{
	}

	internal static unsafe void DestroyOwnedBufferB(SelroLia.Dialogs.PointerCellK* buffer)
	{
	}

	internal static unsafe void* AsVoidVariantA(NativeApi.detail.variant.VariantValueA* value) => value;

	/// <summary>
	/// Index 4 maps to MoveDown; any other index goes to the next link.
	/// </summary>
	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState4(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 4 ? NativeApi.ListControlStandardButton.MoveDown : ResolveButtonFromState5(state);

	internal static unsafe void* AsVoidVariantB(NativeApi.detail.variant.VariantValueB* value) => value;

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState5(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 5 ? NativeApi.ListControlStandardButton.Copy : ResolveButtonFromState6(state);

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState6(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 6 ? NativeApi.ListControlStandardButton.Paste : ResolveButtonFromState7(state);

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState7(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 7 ? NativeApi.ListControlStandardButton.Cut : ResolveButtonFromState8(state);

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState8(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 8 ? NativeApi.ListControlStandardButton.Clear : ResolveButtonFromState9(state);

	/// <summary>
	/// Tag 3 resets the state that owner points to; all other tags continue to
	/// DispatchListItemStateC.
	/// </summary>
	internal static unsafe void DispatchListItemStateB(NativeApi.ListItemState* state, NativeApi.ae.__l2.ButtonStateOwner* owner)
	{
		if (*(int*)state == 3)
			ResetListItemState(*(NativeApi.ListItemState**)owner);
		else
			DispatchListItemStateC(state, owner);
	}

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState9(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 9 ? NativeApi.ListControlStandardButton.Search : ResolveButtonFromState10(state);

	/// <summary>
	/// -1 is the empty tag. DispatchListItemState returns at once for it and any other negative
	/// tag.
	/// </summary>
	internal static unsafe void ResetListItemState(NativeApi.ListItemState* state)
	{
		*(int*)state = -1;
	}

	/// <summary>
	/// Tag 4 marks the owner's state empty. Tag 5, the image tag written by AssignListItemImage,
	/// releases the owner's image through ReleaseListItemImage. Every other tag continues to
	/// DispatchListItemStateD.
	/// </summary>
	internal static unsafe void DispatchListItemStateC(NativeApi.ListItemState* state, NativeApi.ae.__l2.ButtonStateOwner* owner)
	{
		int tag = *(int*)state;
		if (tag == 4)
		{
			ResetListItemStateB(*(NativeApi.ListItemState**)owner);
		}
		else if (tag == 5)
		{
			GetImageStorage(state);
			ReleaseListItemImage(*(NativeApi.ListItemState**)owner);
		}
		else
		{
			DispatchListItemStateD(state, owner);
		}
	}

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState10(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 10 ? NativeApi.ListControlStandardButton.Filter : ResolveButtonFromState11(state);

	internal static unsafe void ResetListItemStateB(NativeApi.ListItemState* state)
	{
		*(int*)state = -1;
	}

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState11(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 11 ? NativeApi.ListControlStandardButton.Settings : ResolveButtonFromState12(state);

	/// <summary>
	/// Destroys the image held in the state's storage, then writes the empty tag. The tag is
	/// written last, so the storage is still reachable while it is being destroyed.
	/// </summary>
	internal static unsafe void ReleaseListItemImage(NativeApi.ListItemState* state)
	{
		NativeApi.Image* image = GetImageStorage(state);
		DestroyReleasable((std.ReleasableHandle*)image);
		*(int*)state = -1;
	}

	/// <summary>
	/// Tag 6 is the alignment tag written by AssignListItemAlignment. Its payload is a plain int,
	/// so writing -1 to the owner's state is enough. Other tags continue to DispatchListItemStateE.
	/// </summary>
	internal static unsafe void DispatchListItemStateD(NativeApi.ListItemState* state, NativeApi.ae.__l2.ButtonStateOwner* owner)
	{
		if (*(int*)state == 6)
		{
			GetAlignmentStorage(state);
			NativeApi.ListItemState* target = *(NativeApi.ListItemState**)owner;
			GetAlignmentStorage(target);
			*(int*)target = -1;
		}
		else
		{
			DispatchListItemStateE(state, owner);
		}
	}

	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState12(SelroLia.Dialogs.ListControlStandardButtonCell* state)
		=> *(int*)state == 12 ? NativeApi.ListControlStandardButton.Refresh : ResolveButtonFromState13Or14(state);

	/// <summary>
	/// Last link of the button chain. Index 13 maps to ExpandAll and 14 to CollapseAll. An index
	/// that has fallen through every earlier link and is not 13 or 14 throws
	/// NotImplementedException.
	/// </summary>
	internal static unsafe NativeApi.ListControlStandardButton ResolveButtonFromState13Or14(SelroLia.Dialogs.ListControlStandardButtonCell* state)
	{
		int index = *(int*)state;
		if (index == 13)
			return NativeApi.ListControlStandardButton.ExpandAll;
		if (index == 14)
			return NativeApi.ListControlStandardButton.CollapseAll;
		throw new NotImplementedException("Invalid enum mapping");
	}

	/// <summary>
	/// Treats the handle's first 8 bytes as a pointer to a SharedHandleB and releases it only when
	/// that value is non-zero.
	/// </summary>
	internal static unsafe void ReleaseSharedHandleA(std.SharedHandleA* handle)
	{
		long reference = *(long*)handle;
		if (reference != 0)
			ReleaseSharedReference((std.SharedHandleB*)reference);
	}

	/// <summary>
	/// Returns a fixed constant and never reads the handle.
	/// </summary>
	internal static unsafe ulong GetSharedHandleLimit(std.SharedHandleB* handle) => 4611686018427387903ul;

	/// <summary>
	/// Unlike ReleaseSharedHandleA, there is no zero check here; the pointer goes straight to
	/// ReleaseSharedReference.
	/// </summary>
	internal static unsafe void ReleaseSharedHandleB(std.SharedHandleB* handle)
	{
		ReleaseSharedReference(handle);
	}

	internal static unsafe void ReleaseListItemHandleE(NativeApi.ListItemHandleE* item)
	{
		long reference = *(long*)item;
		if (reference != 0)
		{
			ReleaseNativeReference((ulong)reference);
			*(long*)item = 0;
		}
	}

	/// <summary>
	/// Same release steps as ReleaseAutocompleteFillingStorage. Here the target must be storage for
	/// MenuBarControlItemClickedEventArgs.
	/// </summary>
	internal static unsafe void ReleaseMenuItemClickStorage(SelroLia.Dialogs.MenuItemClickedEventCell* cell)
	{
		long handleValue = *(long*)cell;
		if (handleValue == 0)
			return;

		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(handleValue));
		var storage = (SelroLia.Dialogs.EventStorage<SelroLia.Dialogs.MenuBarControlItemClickedEventArgs>)handle.Target;
		if (storage != null)
		{
			storage.nativeHandlerId = IntPtr.Zero;
			storage.handler = null;
		}
		handle.Free();
	}

	internal static unsafe SelroLia.Dialogs.MenuItemClickedEventCell* AsMenuItemClickHandle(SelroLia.Dialogs.MenuItemClickedEventCell* value) => value;
}
