/*
 * Int-backed lock behaviors with implicit values: Default 0, EnableIfChecked 1.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ControlLockBehavior : int
	{
		Default,
		EnableIfChecked
	}
}
