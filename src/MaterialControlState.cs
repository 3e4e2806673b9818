/*
 * Signed-byte states with implicit values: None 0, InvalidName 1, ValidName 2.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum MaterialControlState : sbyte
	{
		None,
		InvalidName,
		ValidName
	}
}
