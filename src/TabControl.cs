/*
 * Wraps a native tab control whose tabs are its child controls, and keeps a managed cache of Tab
 * objects in the same order as those children. The cache starts as null placeholders built by
 * EnsureUnderlyingTabs, and GetTab creates a Tab for a position on first use. The child-change
 * overrides copy native adds, removals and moves into the cache. They do not do so while
 * _blockNotifications is set during this class's own ReplaceChild call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	public partial class TabControl : BaseControl
	{
		public TabsPlacement TabsPlacement
		{
			set
			{
				unsafe
				{
					NativeApi.TabControl* control = (NativeApi.TabControl*)GetUiObject();
					// The value is converted through sbyte before the cast to the native enum.
					Module1.TabControlSetTabsPlacement(control, (NativeApi.TabsPlacement)(sbyte)value);
					KeepAlive();
				}
			}
		}
		public bool IsBorderVisible
		{
			set
			{
				unsafe
				{
					NativeApi.TabControl* control = (NativeApi.TabControl*)GetUiObject();
					Module1.TabControlSetBorderVisible(control, value);
					KeepAlive();
				}
			}
		}
		public Collection<Tab> Tabs
		{
			get
			{
				if (_tabs == null)
					_tabs = new TabCollection(this);
				return _tabs;
			}
		}
		public Tab SelectedTab
		{
			set
			{
				unsafe
				{
					// Null and tabs not found in Tabs are rejected before the tab is selected by
					// index.
					if (value == null)
						throw new ArgumentNullException("tab");
					int i = Tabs.IndexOf(value);
					if (i < 0)
						throw new ArgumentException("Passed tab doesn't belong to this TabControl", "tab");
					NativeApi.TabControl* control = (NativeApi.TabControl*)GetUiObject();
					Module1.TabControlSetSelectedIndex(control, i);
					KeepAlive();
				}
			}
		}

		private EventStorage<TabControlSelectedTabChangedEventArgs> _esSelectedTabChanged;

		internal unsafe NativeApi.TabControl* UiControl()
		{
			return (NativeApi.TabControl*)GetUiObject();
		}

		/// <summary>
		/// Runs parallel to the children list, and its entries stay null until GetTab fills them.
		/// </summary>
		private List<Tab> _underlyingTabs;
		private bool _blockNotifications;

		internal override void OnAfterChildAdded(int pos)
		{
			if (_underlyingTabs != null && !_blockNotifications)
				_underlyingTabs.Insert(pos, null);
			base.OnAfterChildAdded(pos);
		}
		internal override void OnBeforeChildRemoved(int pos)
		{
			// This runs before the child is removed, so the cached Tab is detached and its slot
			// dropped while the indexes still match.
			if (_underlyingTabs != null && !_blockNotifications)
			{
				Tab tab = _underlyingTabs[pos];
				if (tab != null)
					tab._parent = null;
				_underlyingTabs.RemoveAt(pos);
			}
			base.OnBeforeChildRemoved(pos);
		}
		/// <summary>
		/// All count tab entries are moved, as the native children are.
		/// </summary>
		internal override void OnAfterChildrenMoved(int oldPos, int newPos, int count)
		{
			if (_underlyingTabs != null && !_blockNotifications)
			{
				// For tabs [A, B, C, D] with oldPos 0, count 2 and newPos 1, the range [A, B] is
				// taken out, leaving [C, D], and then inserted at 1 to give [C, A, B, D]. newPos
				// counts positions after the removal.
				List<Tab> tabs = _underlyingTabs.GetRange(oldPos, count);
				_underlyingTabs.RemoveRange(oldPos, count);
				_underlyingTabs.InsertRange(newPos, tabs);
			}
			base.OnAfterChildrenMoved(oldPos, newPos, count);
		}

		/// <summary>
		/// Builds the Tab on first access and takes its control from the native child at pos.
		/// </summary>
		internal Tab GetTab(int pos)
		{
			EnsureUnderlyingTabs();
			Tab tab = _underlyingTabs[pos];
			if (tab == null)
			{
				tab = new Tab();
				tab._parent = this;
				tab._control = GetChild(pos);
				_underlyingTabs[pos] = tab;
			}
			GC.KeepAlive(this);
			return tab;
		}
		internal void SetTabControl(int pos, BaseControl control)
		{
			// A null control is replaced by an EmptyControl so the tab keeps a child; the Tab then
			// reports null instead of that placeholder.
			bool useEmptyControl = control == null;
			if (useEmptyControl)
				control = new EmptyControl();
			// While notifications are blocked, the child-change overrides leave the cache
			// untouched, so the Tab object at pos survives the replacement.
			try
			{
				_blockNotifications = true;
				ReplaceChild(pos, control);
			}
			finally
			{
				_blockNotifications = false;
			}
			// GetTab makes sure an entry exists to record the null. For a real control, only a Tab
			// that is already cached is updated.
			if (useEmptyControl)
				GetTab(pos)._control = null;
			else
			{
				if (_underlyingTabs != null)
				{
					Tab tab = _underlyingTabs[pos];
					if (tab != null)
						tab._control = control;
				}
			}
			GC.KeepAlive(this);
		}
		internal int GetIndexOfTab(Tab tab)
		{
			int r;
			// Matches by reference, and returns -1 before the cache exists.
			if (_underlyingTabs != null)
				r = _underlyingTabs.IndexOf(tab);
			else
				r = -1;
			GC.KeepAlive(this);
			return r;
		}
		/// <summary>
		/// Only cached tabs supply an icon here; every other case returns null.
		/// </summary>
		internal Icon GetTabIcon(int pos, [MarshalAs(UnmanagedType.U1)] bool allowCached)
		{
			if (allowCached)
			{
				List<Tab> uTabs = _underlyingTabs;
				if (uTabs != null)
				{
					Tab tab = uTabs[pos];
					if (tab != null)
					{
						GC.KeepAlive(this);
						return tab._icon;
					}
				}
			}
			return null;
		}

		private void EnsureUnderlyingTabs()
		{
			if (_underlyingTabs == null)
			{
				int n = GetChildrenCount();
				_underlyingTabs = new List<Tab>();
				// Capacity is set to the child count so that filling in the placeholders does not
				// reallocate.
				_underlyingTabs.Capacity = n;
				for (int i = 0; i < n; ++i)
					_underlyingTabs.Insert(i, null);
			}
			GC.KeepAlive(this);
		}
	}
}
