/*
 * A data holder pairing a header string with a MenuType of Separator, String or Break; the
 * constructor sets both, and the properties can change either later.
 */
using System;

namespace SelroLia.ControlService
{
	public class MenuItem
	{
		public enum MenuType
		{
			Separator,
			String,
			Break
		}

		private string header;

		private MenuType type;

		public string Header
		{
			get
			{
				return header;
			}
			set
			{
				header = value;
			}
		}

		public MenuType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public MenuItem(string header, MenuType type)
		{
			this.header = header;
			this.type = type;
		}
	}
}
