/*
 * Int-backed behaviors with implicit values: None 0, ApplyOnly 1, EndUserEdit 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum InputControlFocusLostBehavior : int
	{
		None,
		ApplyOnly,
		EndUserEdit
	}
}
