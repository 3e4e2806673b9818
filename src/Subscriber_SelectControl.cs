using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// Opaque 8-byte native block: the subscriber a SelectControl registers for its item
	/// notifications.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Subscriber_SelectControl
	{
		private long _storage;
	}
}
