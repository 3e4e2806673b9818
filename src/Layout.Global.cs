// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// These mirrors are declared outside any namespace, so they sit in the global namespace. Each
/// keeps the NativeCppClass attribute and an explicit Size = 8, which fixes its managed size at
/// eight bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CMenuItem
{
	/// <summary>
	/// Placeholder storage only; nothing reads it.
	/// </summary>
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CMenuItemArray
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct cq
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CTFObject
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CTfw32Doc
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct HWND__
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ObjectDefaultParameterControl
{
	private long _storage;
}
/// <summary>
/// It holds no readable coordinates, so a tagPOINT here can only be passed on by pointer and never
/// taken apart in managed code.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagPOINT
{
	private long _storage;
}
/// <summary>
/// The same holds for tagRECT: it has no fields that could be read, only an eight-byte slot.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagRECT
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct TFObjectID
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct TGeomClasses
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tn
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ToleranceValue
{
	private long _storage;
	/// <summary>
	/// Linear is nested for naming only; ToleranceValue stays eight bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Linear
	{
		private long _storage;
	}
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct type_info
{
	private long _storage;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct va
{
	private long _storage;
}
