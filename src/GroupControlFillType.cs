using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// AutoSize is 0 and is the default. Fill is 1.
	/// </summary>
	public enum GroupControlFillType : int
	{
		AutoSize,
		Fill
	}
}
