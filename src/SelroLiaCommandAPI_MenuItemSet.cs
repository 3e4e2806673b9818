/*
 * Managed copies of a native menu tree, plus a numeric Range type. Menu.FromNative reads a native
 * menu's text and walks its items by index. ItemFromNative picks a managed type from each item's
 * kind string and recurses into submenus, so the whole tree is copied depth-first. MenuItem holds
 * the id, the three strings and the flags read from a native item. Range is an immutable pair of
 * bounds.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
	public struct Range
	{
		/// <summary>
		/// Set in the static constructor to bounds from negative to positive infinity; note that
		/// default(Range) instead has both bounds at 0.
		/// </summary>
		public static readonly Range AnyRealValue;

		private double _min;

		private double _max;

		public double Min => _min;

		public double Max => _max;

		/// <summary>
		/// No order is enforced: Range(5, 1) keeps Min 5 and Max 1.
		/// </summary>
		public Range(double minValue, double maxValue)
		{
			_min = minValue;
			_max = maxValue;
		}

		static Range()
		{
			AnyRealValue = new Range(double.NegativeInfinity, double.PositiveInfinity);
		}
	}

	public class MenuItemBase
	{
	}

	public class MenuItem : MenuItemBase
	{
		private int id;

		private string systemCommandId;

		private string text;

		private string hintText;

		private MenuItemFlags flags;

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string SystemCommandId
		{
			get
			{
				return systemCommandId;
			}
			set
			{
				systemCommandId = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public string HintText
		{
			get
			{
				return hintText;
			}
			set
			{
				hintText = value;
			}
		}

		public MenuItemFlags Flags
		{
			get
			{
				return flags;
			}
			set
			{
				flags = value;
			}
		}
	}

	public class Menu : MenuItemBase
	{
		private string text;

		private IList<MenuItemBase> _items;

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public IList<MenuItemBase> Items => _items;

		/// <summary>
		/// Copies a native menu: its text and its items in order; a native submenu becomes a Menu and
		/// a separator a plain MenuItemBase. A null menu gives null.
		/// </summary>
		internal static unsafe Menu FromNative(NativeApi.Menu* menu)
		{
			if (menu == null)
			{
				return null;
			}
			// The item list is created before counting, so a native menu with no items gives an
			// empty list rather than null.
			var result = new Menu { text = Module1.ReadNativeString(Module1.Menu_GetText(menu), true), _items = new List<MenuItemBase>() };
			int count = Module1.Menu_GetItemCount(menu);
			// Items are read at indexes 0 to count-1, keeping native order; a count of 0 or below
			// adds nothing.
			for (int i = 0; i < count; i++)
			{
				result._items.Add(ItemFromNative(Module1.Menu_GetItem(menu, i)));
			}
			return result;
		}

		internal static unsafe MenuItemBase ItemFromNative(NativeApi.MenuItemBase* item)
		{
			// The match on the kind string is exact and case-sensitive, so any other string falls
			// through to a bare MenuItemBase.
			switch (Module1.MenuItemBase_GetKind(item))
			{
				case "Menu":
					// The same pointer is reinterpreted as a native Menu and copied recursively,
					// so recursion goes as deep as the submenus nest.
					return FromNative((NativeApi.Menu*)item);
				case "MenuItem":
					var menuItem = (NativeApi.MenuItem*)item;
					// All four fields are read from the native item, and the flags integer is cast
					// to MenuItemFlags without a range check, so bits outside the enum are kept.
					return new MenuItem
					{
						Id = Module1.MenuItem_GetId(menuItem),
						Text = Module1.ReadNativeString(Module1.MenuItem_GetText(menuItem), true),
						HintText = Module1.ReadNativeString(Module1.MenuItem_GetHintText(menuItem), true),
						SystemCommandId = Module1.ReadNativeString(Module1.MenuItem_GetSystemCommandId(menuItem), true),
						Flags = (MenuItemFlags)Module1.MenuItem_GetFlags(menuItem)
					};
				default:
					return new MenuItemBase();
			}
		}
	}
}
