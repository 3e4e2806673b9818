/*
 * Opaque 112-byte native C++ object; StructLayout Size pads the struct past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 112)]
	internal struct ApiObjectSelectControlFilterBase
	{
		private long _storage;
	}
}
