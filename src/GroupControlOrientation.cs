/*
 * Int-backed orientations with implicit values: Horizontal 0, Vertical 1.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum GroupControlOrientation : int
	{
		Horizontal,
		Vertical
	}
}
