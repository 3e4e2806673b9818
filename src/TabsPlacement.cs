/*
 * Int-backed placements numbered from zero: Left 0, Top 1, Right 2, Bottom 3.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum TabsPlacement : int
	{
		Left,
		Top,
		Right,
		Bottom
	}
}
