// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeApi.detail
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ControlEventHandlerDeleter
	{
		private long _storage;
	}
}

namespace NativeApi.detail.variant
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct VariantValueA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct VariantValueB
	{
		private long _storage;
	}
}
