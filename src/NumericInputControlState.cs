/*
 * Int-backed states numbered from zero: NoVariable 0 through Error 4.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum NumericInputControlState : int
	{
		NoVariable,
		ValidVariable,
		NewVariableUnknownValue,
		NewVariableKnownValue,
		Error
	}
}
