// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeStringData
	{
		private long _storage;
	}
}
