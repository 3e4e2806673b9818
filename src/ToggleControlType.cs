/*
 * Int-backed control types with implicit values: CheckBox 0, ToggleButton 1.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ToggleControlType : int
	{
		CheckBox,
		ToggleButton
	}
}
