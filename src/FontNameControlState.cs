/*
 * Signed-byte states with implicit values: None 0, InvalidFont 1, ValidFont 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum FontNameControlState : sbyte
	{
		None,
		InvalidFont,
		ValidFont
	}
}
