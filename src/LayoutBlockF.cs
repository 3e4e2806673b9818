/*
 * Opaque 32-byte native object; UnsafeValueType marks it for buffer-overrun checks, Size pads it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct LayoutBlockF
	{
		private long _storage;
	}
}
