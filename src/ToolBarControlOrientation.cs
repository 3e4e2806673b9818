/*
 * Int-backed orientations where Vertical is 0 and Horizontal is 1.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ToolBarControlOrientation : int
	{
		Vertical,
		Horizontal
	}
}
