/*
 * Combinable grid-line flags; All is 3, Horizontal 1 ORed with Vertical 2.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	[Flags]
	public enum GridLinesVisibility : int
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		All = 3
	}
}
