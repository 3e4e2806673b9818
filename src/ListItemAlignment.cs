/*
 * Int-backed alignments with implicit values: Left 0, Center 1, Right 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ListItemAlignment : int
	{
		Left,
		Center,
		Right
	}
}
