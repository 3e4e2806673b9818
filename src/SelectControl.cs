/*
 * Wraps a native select control and keeps a managed cache of SelectControlItem objects in the same
 * order as the native item list. The cache starts as a list of null placeholders, one per native
 * item, built on first use by EnsureUnderlyingItems. GetItem then builds an item object from
 * native data the first time its position is read. The native callbacks OnItemInserted,
 * OnItemRemoved and OnItemInfoChanged keep positions and cached fields aligned.
 * _blockNotifications stops those callbacks from reacting to writes this class makes itself,
 * because it has already updated the cache by then.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	public partial class SelectControl : BaseControl
	{
		public SelectControl() : this(null)
		{
		}

		/// <summary>
		/// Created on first access and bound to this control; later reads return the same
		/// collection instance.
		/// </summary>
		public Collection<SelectControlItem> Items
		{
			get
			{
				if (_items == null)
					_items = new SelectControlItemCollection(this);
				return _items;
			}
		}
		public bool ShowModeSwitchLink
		{
			set
			{
				unsafe
				{
					NativeApi.SelectControl* control = (NativeApi.SelectControl*)GetUiObject();
					Module1.SelectControlSetShowModeSwitchLink(control, value);
					KeepAlive();
				}
			}
		}
		/// <summary>
		/// Each Allow…Mode setter passes its own constant to ChangeAllowedModes, together with
		/// whether that mode is being turned on or off.
		/// </summary>
		public bool AllowComboBoxMode
		{
			set { ChangeAllowedModes(value, 1U); }
		}
		public bool AllowRadioButtonMode
		{
			set { ChangeAllowedModes(value, 2U); }
		}
		public bool AllowWrapRadioButtonMode
		{
			set { ChangeAllowedModes(value, 32U); }
		}
		public bool AllowToolBarMode
		{
			set { ChangeAllowedModes(value, 4U); }
		}
		public bool AllowWrapToolBarMode
		{
			set { ChangeAllowedModes(value, 16U); }
		}
		public bool AllowListBoxMode
		{
			set { ChangeAllowedModes(value, 8U); }
		}
		public int SelectedIndex
		{
			get { unsafe { return KeepAliveAndReturnInt(Module1.SelectControlGetSelectedIndex((NativeApi.SelectControl*)GetUiObject())); } }
			set
			{
				unsafe
				{
					NativeApi.SelectControl* control = (NativeApi.SelectControl*)GetUiObject();
					Module1.SelectControlSetSelectedIndex(control, value);
					KeepAlive();
				}
			}
		}
		/// <summary>
		/// A negative SelectedIndex reads as null. A write looks up the item's position in the
		/// cache, so null or an item not found there is passed on as -1.
		/// </summary>
		public SelectControlItem SelectedItem
		{
			get
			{
				unsafe
				{
					int i = SelectedIndex;
					return i >= 0 ? GetItem(i) : null;
				}
			}
			set
			{
				unsafe
				{
					NativeApi.SelectControl* control = (NativeApi.SelectControl*)GetUiObject();
					Module1.SelectControlSetSelectedIndex(control, GetIndexOfItem(value));
					KeepAlive();
				}
			}
		}

		private EventStorage<SelectControlItemChangedEventArgs> _esSelectedItemChanged;
		private EventStorage<BaseEventArgs> _esModeChanged;

		/// <summary>
		/// Set the first time SubscribeIndexChanged attaches the selection handler, so the handler
		/// is never attached twice.
		/// </summary>
		private bool _subscribedToIndexChange;

		internal unsafe NativeApi.SelectControl* UiControl()
		{
			return (NativeApi.SelectControl*)GetUiObject();
		}

		/// <summary>
		/// One entry per native item, in native order, or null until first needed. An entry stays
		/// null until GetItem builds the item for that position.
		/// </summary>
		private List<SelectControlItem> _underlyingItems;
		/// <summary>
		/// True while this class makes its own native writes, so the callbacks those writes cause
		/// leave the cache alone.
		/// </summary>
		private bool _blockNotifications;

		/// <summary>
		/// Refreshes one field of an item that has already been built. A position still holding
		/// null is skipped, since GetItem reads every field fresh later.
		/// </summary>
		internal void OnItemInfoChanged(int pos, uint flags)
		{
			if (_underlyingItems == null || _blockNotifications)
				return;
			SelectControlItem item = _underlyingItems[pos];
			if (item == null)
				return;
			// Codes other than the five listed are ignored; for example, flags 1008 reloads only
			// _isVisible at pos.
			switch (flags)
			{
				case 1000:
					item._text = GetItemText(pos, false);
					break;
				case 1001:
					item._hintText = GetItemHintText(pos, false);
					break;
				case 1007:
					item._isEnabled = GetItemEnabled(pos, false);
					break;
				case 1008:
					item._isVisible = GetItemVisible(pos, false);
					break;
				case 1010:
					item._id = GetItemId(pos, false);
					break;
			}
		}
		/// <summary>
		/// Inserts a null placeholder so that later cache positions shift by one, as the native
		/// ones do.
		/// </summary>
		internal void OnItemInserted(int pos)
		{
			if (_underlyingItems != null && !_blockNotifications)
				_underlyingItems.Insert(pos, null);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Detaches the removed item so its setters stop routing to this control, then closes the
		/// gap in the cache.
		/// </summary>
		internal void OnItemRemoved(int pos)
		{
			if (_underlyingItems != null && !_blockNotifications)
			{
				SelectControlItem item = _underlyingItems[pos];
				if (item != null)
					item._parent = null;
				_underlyingItems.RemoveAt(pos);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The cache entry is removed before the native call, and the native removal callback is
		/// blocked so that it does not drop the next entry too.
		/// </summary>
		internal unsafe void RemoveItem(int pos)
		{
			// GetItem builds the cache if needed and always returns an item, so the cache entry is
			// removed for every position.
			SelectControlItem item = GetItem(pos);
			if (item != null)
			{
				item._parent = null;
				_underlyingItems.RemoveAt(pos);
			}
			WriteBlocked(() => Module1.SelectControlRemoveItem(UiControl(), pos));
			GC.KeepAlive(this);
		}

		internal int GetIndexOfItem(SelectControlItem item)
		{
			int r;
			// Matches by reference, since SelectControlItem does not override Equals. Returns -1
			// when the cache has not been built yet.
			if (_underlyingItems != null && item != null)
				r = _underlyingItems.IndexOf(item);
			else
				r = -1;
			GC.KeepAlive(this);
			return r;
		}
		/// <summary>
		/// Builds the item on first access and reads each of its fields from the native control,
		/// not from the cache.
		/// </summary>
		internal SelectControlItem GetItem(int pos)
		{
			EnsureUnderlyingItems();
			SelectControlItem item = _underlyingItems[pos];
			if (item == null)
			{
				item = new SelectControlItem();
				item._parent = this;
				item._id = GetItemId(pos, false);
				item._text = GetItemText(pos, false);
				item._hintText = GetItemHintText(pos, false);
				item._isEnabled = GetItemEnabled(pos, false);
				item._isVisible = GetItemVisible(pos, false);
				_underlyingItems[pos] = item;
			}
			GC.KeepAlive(this);
			return item;
		}

		internal unsafe void SetItemEnabled(int pos, [MarshalAs(UnmanagedType.U1)] bool enable)
		{
			if (_underlyingItems != null)
			{
				SelectControlItem item = _underlyingItems[pos];
				if (item != null)
					item._isEnabled = enable;
			}

			// The cache is updated first, then the native write runs with notifications blocked,
			// so the change callback does not re-read the value just written. The finally block
			// clears the flag even if the native call throws.
			try
			{
				_blockNotifications = true;
				Module1.SelectControlSetItemEnabled(UiControl(), pos, enable);
				KeepAlive();
			}
			finally
			{
				_blockNotifications = false;
			}
		}

		/// <summary>
		/// With allowCached, a built item answers from its own field. Otherwise, or when the
		/// position still holds a placeholder, the native control is queried.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe bool GetItemEnabled(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			if (allowCached)
			{
				List<SelectControlItem> uItems = _underlyingItems;
				if (uItems != null)
				{
					SelectControlItem item = uItems[pos];
					if (item != null)
					{
						GC.KeepAlive(this);
						return item._isEnabled;
					}
				}
			}
			bool r = Module1.SelectControlGetItemEnabled(UiControl(), pos);
			KeepAlive();
			GC.KeepAlive(this);
			return r;
		}

		internal unsafe void SetItemVisible(int pos, [MarshalAs(UnmanagedType.U1)] bool visible)
		{
			if (_underlyingItems != null)
			{
				SelectControlItem item = _underlyingItems[pos];
				if (item != null)
					item._isVisible = visible;
			}

			// Same order as SetItemEnabled: the cache is updated first, then a blocked native
			// write follows.
			try
			{
				_blockNotifications = true;
				Module1.SelectControlSetItemVisible(UiControl(), pos, visible);
				KeepAlive();
			}
			finally
			{
				_blockNotifications = false;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe bool GetItemVisible(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			if (allowCached)
			{
				List<SelectControlItem> uItems = _underlyingItems;
				if (uItems != null)
				{
					SelectControlItem item = uItems[pos];
					if (item != null)
					{
						GC.KeepAlive(this);
						return item._isVisible;
					}
				}
			}
			bool r = Module1.SelectControlGetItemVisible(UiControl(), pos);
			KeepAlive();
			GC.KeepAlive(this);
			return r;
		}
		/// <summary>
		/// Only built items hold an icon here, so a placeholder position or allowCached false gives
		/// null.
		/// </summary>
		internal Icon GetItemIcon(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			if (allowCached)
			{
				List<SelectControlItem> uItems = _underlyingItems;
				if (uItems != null)
				{
					SelectControlItem item = uItems[pos];
					if (item != null)
					{
						GC.KeepAlive(this);
						return item._icon;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Called when a handler is added to an item's Selected event. It attaches
		/// OnSelectedItemChangedHandler to SelectedItemChanged only the first time.
		/// </summary>
		internal void SubscribeIndexChanged()
		{
			if (!_subscribedToIndexChange)
			{
				_subscribedToIndexChange = true;
				SelectedItemChanged += OnSelectedItemChangedHandler;
			}
		}

		internal unsafe void ReloadItemTranslation(int pos)
		{
			Module1.SelectControlReloadItemTranslation(UiControl(), pos);
			KeepAlive();
		}

		/// <summary>
		/// Sizes the placeholder list to the current native item count; for example, three native
		/// items give [null, null, null].
		/// </summary>
		private void EnsureUnderlyingItems()
		{
			if (_underlyingItems == null)
			{
				int n = GetItemCount();
				_underlyingItems = new List<SelectControlItem>();
				for (int i = 0; i < n; ++i)
					_underlyingItems.Insert(i, null);
			}
			GC.KeepAlive(this);
		}
	}
}
