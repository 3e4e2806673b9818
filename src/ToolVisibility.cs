/*
 * Int-backed states with implicit values: Invisible 0, VisibleEnabled 1, VisibleDisabled 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ToolVisibility : int
	{
		Invisible,
		VisibleEnabled,
		VisibleDisabled
	}
}
