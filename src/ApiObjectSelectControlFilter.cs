/*
 * Opaque 24-byte native C++ object; StructLayout Size pads past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct ApiObjectSelectControlFilter
	{
		private long _storage;
	}
}
