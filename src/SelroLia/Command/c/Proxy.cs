/*
 * Opaque 16-byte native C++ object; StructLayout Size pads past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Command.c
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct Proxy
	{
		private long _storage;
	}
}
