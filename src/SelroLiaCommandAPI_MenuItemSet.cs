using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
	public struct Range
	{
		/// <summary>
		/// Unbounded range from negative to positive infinity, for values with no limit.
		/// </summary>
		public static readonly Range AnyRealValue;

		private double _min;

		private double _max;

		public double Min => _min;

		public double Max => _max;

		/// <summary>
		/// Order is not checked, so a minimum above the maximum is kept as given.
		/// </summary>
		public Range(double minValue, double maxValue)
		{
			_min = minValue;
			_max = maxValue;
		}

		static Range()
		{
			// Set in the static constructor so AnyRealValue is ready before any Range is used.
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

		/// <summary>
		/// Items has no setter, so callers change the menu through the list it returns.
		/// </summary>
		public IList<MenuItemBase> Items => _items;
	}
}
