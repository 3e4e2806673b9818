/*
 * Int-backed step actions with implicit values: Default 0, ByValue 1, ByList 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum SpinStepAction : int
	{
		Default,
		ByValue,
		ByList
	}
}
