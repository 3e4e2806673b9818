/*
 * Describes one tab: its content control, its icon and a free Tag. A detached tab stores values
 * itself, while an attached tab sends changes to its TabControl by position, and the TabControl
 * then updates this object.
 */
using System;

namespace SelroLia.Dialogs
{
	public class Tab
	{
		public Object Tag;
		internal Icon _icon;
		internal BaseControl _control;
		internal TabControl _parent;

		public Tab()
		{
		}
		public BaseControl Control
		{
			get
			{
				return _control;
			}
			set
			{
				TabControl parent = _parent;
				if (parent != null)
					parent.SetTabControl(parent.GetIndexOfTab(this), value);
				else
					_control = value;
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
				TabControl parent = _parent;
				if (parent != null)
					parent.SetTabIcon(parent.GetIndexOfTab(this), value);
				else
					_icon = value;
			}
		}
	}
}
