/*
 * Opaque 936-byte native C++ object; StructLayout Size pads past its single long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[StructLayout(LayoutKind.Sequential, Size = 936)]
	[NativeCppClass]
	internal struct ApiWpfDockFormView
	{
		private long _storage;
	}
}
