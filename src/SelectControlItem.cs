/*
 * Holds the data of one select-control entry, either on its own or attached to a SelectControl.
 * While _parent is null, the setters just store values locally. Once the item is attached, each
 * setter finds the item's position with GetIndexOfItem and hands the value to the parent, which
 * updates both the native item and this object's fields. The getters return the local fields,
 * which the parent refreshes when native data changes.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
	public class SelectControlItem
	{
		private Object _tag;
		/// <summary>
		/// Set by the owning SelectControl and cleared when the item is removed; null means the
		/// item is detached.
		/// </summary>
		internal SelectControl _parent;
		internal String _id;
		internal String _text;
		internal String _hintText;
		internal Icon _icon;
		internal EventHandler<SelectControlItemChangedEventArgs> _onSelected;
		/// <summary>
		/// New items start enabled and visible.
		/// </summary>
		internal bool _isEnabled = true;
		internal bool _isVisible = true;

		public SelectControlItem(String id, String text, String hintText, Icon icon)
		{
			_id = id;
			_text = text;
			_hintText = hintText;
			_icon = icon;
		}
		public SelectControlItem(String id, String text, String hintText) : this(id, text, hintText, null)
		{
		}
		public SelectControlItem(String id, String text) : this(id, text, null, null)
		{
		}
		public SelectControlItem(String id) : this(id, null, null, null)
		{
		}
		public SelectControlItem() : this(null, null, null, null)
		{
		}

		public SelectControl Control
		{
			get { return _parent; }
		}
		/// <summary>
		/// Kept only on the managed object and never sent to the native control.
		/// </summary>
		public Object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}
		public String Text
		{
			get
			{
				return _text;
			}
			// When attached, the value is routed through the parent by position so the native item
			// and the cache stay equal; when detached, it is stored locally.
			set
			{
				SelectControl parent = _parent;
				if (parent != null)
					parent.SetItemText(parent.GetIndexOfItem(this), value);
				else
					_text = value;
			}
		}
		public String HintText
		{
			get
			{
				return _hintText;
			}
			set
			{
				SelectControl parent = _parent;
				if (parent != null)
					parent.SetItemHintText(parent.GetIndexOfItem(this), value);
				else
					_hintText = value;
			}
		}
		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				SelectControl parent = _parent;
				if (parent != null)
					parent.SetItemEnabled(parent.GetIndexOfItem(this), value);
				else
					_isEnabled = value;
			}
		}
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				SelectControl parent = _parent;
				if (parent != null)
					parent.SetItemVisible(parent.GetIndexOfItem(this), value);
				else
					_isVisible = value;
			}
		}
		public String Id
		{
			get
			{
				return _id;
			}
			set
			{
				SelectControl parent = _parent;
				if (parent != null)
					parent.SetItemId(parent.GetIndexOfItem(this), value);
				else
					_id = value;
			}
		}
		public Icon Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				SelectControl parent = _parent;
				if (parent != null)
					parent.SetItemIcon(parent.GetIndexOfItem(this), value);
				else
					_icon = value;
			}
		}

		/// <summary>
		/// Does nothing for a detached item.
		/// </summary>
		public void Select()
		{
			SelectControl parent = _parent;
			if (parent != null)
				parent.SelectedItem = this;
		}


		public event EventHandler<SelectControlItemChangedEventArgs> Selected
		{
			// The parent is asked to listen for selection changes only if the item is attached
			// when a handler is added. Removing handlers leaves that subscription in place.
			add
			{
				_onSelected = (EventHandler<SelectControlItemChangedEventArgs>)Delegate.Combine(_onSelected, value);
				SelectControl parent = _parent;
				if (parent != null)
					parent.SubscribeIndexChanged();
				GC.KeepAlive(this);
			}
			remove
			{
				_onSelected = (EventHandler<SelectControlItemChangedEventArgs>)Delegate.Remove(_onSelected, value);
				GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Reloads the native item's translation at this item's current position, and has no effect
		/// while the item is detached.
		/// </summary>
		public void ReloadTranslation()
		{
			SelectControl parent = _parent;
			if (parent != null)
			{
				unsafe
				{
					NativeApi.SelectControl* control = (NativeApi.SelectControl*)parent.GetUiObject();
					Module1.SelectControlReloadItemTranslation(control, parent.GetIndexOfItem(this));
					parent.KeepAlive();
				}
			}
			GC.KeepAlive(this);
		}
	}
}
