/*
 * Keeps a SelectControl's native items and a managed item cache in step. Reads return the cached
 * item's value when the caller allows it and a cache exists, and otherwise ask the native control.
 * Writes update the cached item first and then the native item inside WriteBlocked, so the blocked
 * native notification leaves the cache alone. The constructor registers a native subscriber whose
 * notifications align the cache with native changes, and Dispose releases that subscriber before
 * the base disposes. SelectControlItemCollection routes every collection change to these methods
 * through a HostList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	public partial class SelectControl
	{
		private Collection<SelectControlItem> _items;
		/// <summary>
		/// Native subscriber owned by this control; it is set to null after release, so a second
		/// Dispose skips the release.
		/// </summary>
		private unsafe Subscriber_SelectControl* _itemSubscriber;

		/// <summary>
		/// Creates the native control and subscribes to its item notifications, which keep the
		/// item cache aligned when items change natively.
		/// </summary>
		public unsafe SelectControl(string id)
		{
			CreateUiControl("SelectControl", id);
			_itemSubscriber = (Subscriber_SelectControl*)Module1.NewSubscriber("Subscriber_SelectControl");
			UiBase.BaseControl_Subscribe((NativeApi.BaseControl*)GetUiObject(), (NativeApi.INotifications*)_itemSubscriber);
			KeepAlive();
		}

		protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (_itemSubscriber != null)
			{
				// Unsubscribing needs the native control, but the subscriber is deleted whether or
				// not the control still exists.
				if (HasUiObject())
					UiBase.BaseControl_Unsubscribe((NativeApi.BaseControl*)GetUiObject(), (NativeApi.INotifications*)_itemSubscriber);
				Module1.DeleteSubscriber(_itemSubscriber);
				_itemSubscriber = null;
			}
			base.Dispose(disposing);
		}

		public unsafe event EventHandler<SelectControlItemChangedEventArgs> SelectedItemChanged
		{
			// The first lambda wraps the native event pointer in the event-args type; the second
			// clears the handler cell when it is released.
			add { AddEventHandler(ref _esSelectedItemChanged, value, "SelectedItemChanged", e => new SelectControlItemChangedEventArgs((NativeApi.NativeIntEvent*)e), c => Module1.ClearItemChangedEventHandler((SelectedItemChangedEventCell*)c)); }
			remove { RemoveEventHandler(ref _esSelectedItemChanged, value); }
		}

		public unsafe event EventHandler<BaseEventArgs> ModeChanged
		{
			add { AddEventHandler(ref _esModeChanged, value, "ModeChanged", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ClearBaseEventHandler((ModeChangedEventCell*)c)); }
			remove { RemoveEventHandler(ref _esModeChanged, value); }
		}

		/// <summary>Passes the change on to the Selected handlers of the item now selected.</summary>
		internal void OnSelectedItemChangedHandler(object sender, SelectControlItemChangedEventArgs e)
		{
			// The item is read when the event fires, so only the newly selected item's handlers
			// run; with no selection, nothing runs.
			SelectControlItem item = SelectedItem;
			item?._onSelected?.Invoke(item, e);
		}

		internal unsafe void ChangeAllowedModes([MarshalAs(UnmanagedType.U1)] bool allow, uint mask)
		{
			uint modes = Module1.SelectControlGetAllowedModes(UiControl());
			// Allowing ORs the mask in, and disallowing clears it: modes 0b0110 with mask 0b0001
			// allowed give 0b0111; mask 0b0100 disallowed gives 0b0010.
			Module1.SelectControlSetAllowedModes(UiControl(), allow ? modes | mask : modes & ~mask);
			KeepAlive();
		}

		internal unsafe int GetItemCount()
		{
			return KeepAliveAndReturnInt(Module1.SelectControlGetItemCount(UiControl()));
		}

		internal unsafe string GetItemText(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			// CachedItem is null when no cache has been made, so the text then comes from the
			// native item even if caching is allowed.
			SelectControlItem item = allowCached ? CachedItem(pos) : null;
			return item != null ? item._text : KeepAliveAndReturnString(Module1.ReadNativeString(Module1.SelectControlGetItemText(UiControl(), pos), true));
		}

		internal unsafe string GetItemHintText(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			SelectControlItem item = allowCached ? CachedItem(pos) : null;
			return item != null ? item._hintText : KeepAliveAndReturnString(Module1.ReadNativeString(Module1.SelectControlGetItemHintText(UiControl(), pos), true));
		}

		internal unsafe string GetItemId(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			SelectControlItem item = allowCached ? CachedItem(pos) : null;
			return item != null ? item._id : KeepAliveAndReturnString(Module1.ReadNativeString(Module1.SelectControlGetItemId(UiControl(), pos), true));
		}

		// The setters update the cached item first, because the native change notification is
		// blocked and will not refresh it.
		internal unsafe void SetItemText(int pos, string text)
		{
			SelectControlItem item = CachedItem(pos);
			if (item != null)
				item._text = text;
			WriteBlocked(() => Module1.SelectControlSetItemText(UiControl(), pos, text));
		}

		internal unsafe void SetItemHintText(int pos, string text)
		{
			SelectControlItem item = CachedItem(pos);
			if (item != null)
				item._hintText = text;
			WriteBlocked(() => Module1.SelectControlSetItemHintText(UiControl(), pos, text));
		}

		internal unsafe void SetItemId(int pos, string id)
		{
			SelectControlItem item = CachedItem(pos);
			if (item != null)
				item._id = id;
			WriteBlocked(() => Module1.SelectControlSetItemId(UiControl(), pos, id));
		}

		/// <summary>The icon itself stays in the cache; the native item only learns whether it has one.</summary>
		internal unsafe void SetItemIcon(int pos, Icon icon)
		{
			SelectControlItem item = CachedItem(pos);
			if (item != null)
				item._icon = icon;
			WriteBlocked(() => Module1.SelectControlSetItemIcon(UiControl(), pos, icon != null));
		}

		/// <summary>
		/// Inserts the native item with the item's values, then puts the item itself into the cache
		/// at the same index and attaches it. Selected handlers added while it was detached start
		/// working here.
		/// </summary>
		internal unsafe void InsertItem(int pos, SelectControlItem item)
		{
			// The cache must exist before the native insert, so the cache insert below lands at
			// the same index.
			EnsureUnderlyingItems();
			WriteBlocked(() =>
			{
				Module1.SelectControlInsertItem(UiControl(), pos, item._id, item._text, item._hintText);
				// Only states that differ from enabled, visible and no icon are sent after the
				// insert.
				if (!item._isEnabled)
					Module1.SelectControlSetItemEnabled(UiControl(), pos, false);
				if (!item._isVisible)
					Module1.SelectControlSetItemVisible(UiControl(), pos, false);
				if (item._icon != null)
					Module1.SelectControlSetItemIcon(UiControl(), pos, true);
			});
			// The cache is updated after the native write, so positions in both stay equal.
			_underlyingItems.Insert(pos, item);
			item._parent = this;
			// Index-change subscription is only needed when the item already has Selected
			// handlers.
			if (item._onSelected != null)
				SubscribeIndexChanged();
		}

		internal void SetItem(int pos, SelectControlItem item)
		{
			// Replacing an item is a remove followed by an insert at the same position, so the new
			// item is attached and its handlers wired as in InsertItem.
			RemoveItem(pos);
			InsertItem(pos, item);
		}

		internal void ClearItems()
		{
			// Removing from the end keeps lower indexes valid; on an empty control the loop does
			// not run.
			for (int i = GetItemCount() - 1; i >= 0; i--)
				RemoveItem(i);
		}

		private SelectControlItem CachedItem(int pos)
		{
			return _underlyingItems?[pos];
		}

		private void WriteBlocked(Action write)
		{
			try
			{
				_blockNotifications = true;
				write();
				KeepAlive();
			}
			finally
			{
				// Clearing the flag in finally lets later notifications refresh the cache even if
				// the native write throws.
				_blockNotifications = false;
			}
		}
	}

	/// <summary>The items of a SelectControl, read from and written to the native items in order.</summary>
	public class SelectControlItemCollection : Collection<SelectControlItem>
	{
		/// <summary>
		/// Each collection operation calls straight through to the control, so the collection holds
		/// no list of its own.
		/// </summary>
		internal SelectControlItemCollection(SelectControl control)
			: base(new HostList<SelectControlItem>(control.GetItemCount, control.GetItem, control.InsertItem, control.RemoveItem, control.SetItem, control.ClearItems))
		{
		}
	}

	public class SelectControlItemChangedEventArgs : BaseEventArgs
	{
		internal unsafe SelectControlItemChangedEventArgs(NativeApi.NativeIntEvent* e) : base((NativeApi.BaseEvent*)e) { }
	}
}
