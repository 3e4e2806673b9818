/*
 * Int-backed padding modes with implicit values: Default 0, Always 1, Never 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum LabelPadding : int
	{
		Default,
		Always,
		Never
	}
}
