/*
 * Opaque eight-byte native C++ object, laid out as one sequential long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ContextMenuClickedEventCell
	{
		private long _storage;
	}
}
