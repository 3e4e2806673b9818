/*
 * Int-backed positions numbered from zero: Unset 0, Invisible 1, AtTop 2, AtLeft 3.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum LabelPosition : int
	{
		Unset,
		Invisible,
		AtTop,
		AtLeft
	}
}
