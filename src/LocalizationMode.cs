/*
 * Int-backed modes numbered from zero: Disable 0 through ByCustomIdInherit 4.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum LocalizationMode : int
	{
		Disable,
		Normal,
		ByRealFullId,
		ByCustomId,
		ByCustomIdInherit
	}
}
