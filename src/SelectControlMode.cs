/*
 * Int-backed modes numbered from zero: ComboBox 0 through WrapRadioButton 5.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum SelectControlMode : int
	{
		ComboBox,
		RadioButton,
		ToolBar,
		ListBox,
		WrapToolBar,
		WrapRadioButton
	}
}
