/*
 * Opaque four-byte native C++ value, stored in one sequential int field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct GridSplitterOrientationCell
	{
		private int _value;
	}
}
