/*
 * Int-backed modes with implicit values: SingleRow 0, MultiRow 1, SingleCell 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ListControlSelectionMode : int
	{
		SingleRow,
		MultiRow,
		SingleCell
	}
}
