/*
 * Opaque 48-byte native C++ object; StructLayout Size pads past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	[NativeCppClass]
	internal struct ApiListControlModel
	{
		private long _storage;
	}
}
