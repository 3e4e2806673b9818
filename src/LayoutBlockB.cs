/*
 * Opaque 32-byte native object; UnsafeValueType marks it for buffer-overrun checks, Size pads it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct LayoutBlockB
	{
		private long _storage;
	}
}
