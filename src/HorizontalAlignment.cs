/*
 * Int-backed alignments numbered from zero: Unset 0, Center 1, Left 2, Right 3.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum HorizontalAlignment : int
	{
		Unset,
		Center,
		Left,
		Right
	}
}
