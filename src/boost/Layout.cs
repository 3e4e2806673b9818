// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.container
{
	/// <summary>
	/// Sequential layout with Size = 8 matches the single long field, so sizeof(tr) in unsafe code
	/// is 8 and pointer arithmetic over tr steps by 8 bytes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tr
	{
		/// <summary>
		/// The only field is private, so no member exposes the native contents to managed code.
		/// </summary>
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ts
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tv
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ub
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct uc
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct um
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct un
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct uo
	{
		private long _storage;
	}
}

namespace boost.container.dtl
{
	/// <summary>
	/// Data and insert_commit_data are nested types, not fields, so ua stays 8 bytes; each nested
	/// struct has its own separate 8-byte layout.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ua
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Data
		{
			private long _storage;
		}
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct insert_commit_data
		{
			private long _storage;
		}
	}
	/// <summary>
	/// ue nests types with the same names as ua's, but they are distinct types: ue.Data and ua.Data
	/// cannot be assigned to each other.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ue
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Data
		{
			private long _storage;
		}
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct insert_commit_data
		{
			private long _storage;
		}
	}
	/// <summary>
	/// uh nests only Data; its own size is still the 8 bytes of its field.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct uh
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Data
		{
			private long _storage;
		}
	}
	/// <summary>
	/// uu, like tr through uo, has no nested types.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct uu
	{
		private long _storage;
	}
}
