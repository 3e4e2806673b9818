/*
 * Int-backed states numbered from zero: Checked 0, Unchecked 1, Indeterminate 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum CheckState : int
	{
		Checked,
		Unchecked,
		Indeterminate
	}
}
