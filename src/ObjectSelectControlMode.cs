/*
 * Int-backed modes: SingleObject 0, MultiObjectCollapsed 1, MultiObjectExpanded 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ObjectSelectControlMode : int
	{
		SingleObject,
		MultiObjectCollapsed,
		MultiObjectExpanded
	}
}
