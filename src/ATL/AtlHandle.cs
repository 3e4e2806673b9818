/*
 * An 8-byte native-layout handle struct whose Release passes its own address to Module1.dyr.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct AtlHandle
	{
		private long handle;

		[SpecialName]
		public unsafe static void Release(AtlHandle* self)
		{
			Module1.dyr(self);
		}
	}
}
