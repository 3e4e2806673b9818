// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// NativeCppClass marks the struct as standing for a native C++ type. Size = 8 together with
	/// the single long field fixes its managed size at eight bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ab
	{
		/// <summary>
		/// Never read or written; it only reserves the eight bytes, so the struct is not empty.
		/// </summary>
		private long _storage;
		/// <summary>
		/// A nested struct is a type of its own, not a field, so it adds nothing to the outer
		/// struct's eight bytes.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct __l2
		{
			private long _storage;
			[NativeCppClass]
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			internal struct ft
			{
				private long _storage;
			}
		}
	}
	/// <summary>
	/// The named structs below repeat the same eight-byte pattern. None of them holds the native
	/// object's contents, so nothing can be read through one of them in managed code.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CheckStateHandle
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StateUpdateEventCell
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ReplaceObjectEventCell
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SelectedItemChangedEventCell
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SliderValueChangedEventCell
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SelectedTabChangedEventCell
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fv
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SelectControlModeNative
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ValueChangedHandle
	{
		private long _storage;
	}
	/// <summary>
	/// Nesting three levels deep still gives four separate eight-byte types. The innermost one can
	/// only be named through its full path, x.y.__l2.fw.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct x
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct y
		{
			private long _storage;
			[NativeCppClass]
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			internal struct __l2
			{
				private long _storage;
				[NativeCppClass]
				[StructLayout(LayoutKind.Sequential, Size = 8)]
				internal struct fw
				{
					private long _storage;
				}
			}
		}
	}
}
