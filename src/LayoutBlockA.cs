/*
 * Opaque 32-byte native object; UnsafeValueType marks it for buffer-overrun checks, Size pads it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[UnsafeValueType]
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct LayoutBlockA
	{
		private long _storage;
	}
}
