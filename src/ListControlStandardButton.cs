/*
 * Int-backed button kinds numbered by order, from AddBefore 0 through Add 14.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ListControlStandardButton : int
	{
		AddBefore,
		AddAfter,
		Remove,
		MoveUp,
		MoveDown,
		Copy,
		Paste,
		Join,
		SelectAll,
		DeselectAll,
		InvertSelection,
		Properties,
		Cut,
		Rename,
		Add
	}
}
