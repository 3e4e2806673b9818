using System.Runtime.CompilerServices;
using SelroLia.Dialogs.Generic;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// Sealed list model. The flag records whether an observer was attached.
	/// </summary>
	internal sealed class ListControlModelNative : ListControlModel
	{
		private bool _hasObserver;
	}
}
