/*
 * Opaque 120-byte native C++ object; StructLayout Size pads the struct past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 120)]
	internal struct ApiObjectSelectControlFilterFromDoc
	{
		private long _storage;
	}
}
