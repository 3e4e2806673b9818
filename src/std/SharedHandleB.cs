/*
 * A 24-byte native-layout struct whose copy and destroy operations forward to Module1.czq and
 * Module1.dfs; copying is skipped when the destination pointer is null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct SharedHandleB
	{
		private long handle;

		[SpecialName]
		public unsafe static void CopyConstruct(SharedHandleB* self, SharedHandleB* source)
		{
			if (self != null)
			{
				Module1.czq(self, source);
			}
		}

		[SpecialName]
		public unsafe static void Destroy(SharedHandleB* self)
		{
			Module1.dfs(self);
		}
	}
}
