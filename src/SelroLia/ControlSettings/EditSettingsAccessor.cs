/*
 * Opaque 24-byte native C++ object; StructLayout Size pads past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.ControlSettings
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct EditSettingsAccessor
	{
		private long _storage;
	}
}
