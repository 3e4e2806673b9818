/*
 * Combinable menu flags; Checked 2 ORed with Disabled 4 gives 6.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	[Flags]
	public enum MenuItemFlags : sbyte
	{
		Default = 0,
		Checked = 2,
		Disabled = 4
	}
}
