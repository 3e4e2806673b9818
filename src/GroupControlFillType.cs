using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// Auto is 0 and is the default. Fill is 1.
	/// </summary>
	public enum GroupControlFillType : int
	{
		Auto,
		Fill
	}
}
