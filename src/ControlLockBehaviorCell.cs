/*
 * Opaque four-byte native C++ value, stored in one sequential int field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ControlLockBehaviorCell
	{
		private int _value;
	}
}
