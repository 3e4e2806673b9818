using System;
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// Auto is 11, which is Enabled|BeginEditOnSingleClick|EndEditOnSelectionChange. AutoNoCheck is
	/// 43, which adds IgnoreCellEditableState. AutoDoubleClick is 13, which is
	/// Enabled|BeginEditOnDoubleClick|EndEditOnSelectionChange; AutoDoubleClickNoCheck is 45, which adds
	/// IgnoreCellEditableState.
	/// </summary>
	[Flags]
	public enum ListControlEditMode : sbyte
	{
		Disabled = 0,
		Enabled = 1,
		BeginEditOnSingleClick = 2,
		BeginEditOnDoubleClick = 4,
		EndEditOnSelectionChange = 8,
		EndEditOnClickOutsideEditor = 16,
		IgnoreCellEditableState = 32,
		Auto = 11,
		AutoNoCheck = 43,
		AutoDoubleClick = 13,
		AutoDoubleClickNoCheck = 45
	}
}
