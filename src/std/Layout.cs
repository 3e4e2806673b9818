// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	/// <summary>
	/// NativeCppClass marks this as an unmanaged type for the runtime; the managed struct carries
	/// only its 8-byte size.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Ref_count_base
	{
		/// <summary>
		/// The single long fixes the content at 8 bytes; Size = 8 adds no padding on top of it.
		/// </summary>
		private long _storage;
	}
	/// <summary>
	/// ac holds the nested __l2, which holds the nested _Guard_type; nesting adds no fields, so
	/// each of the three is 8 bytes on its own.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ac
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct __l2
		{
			private long _storage;
			[NativeCppClass]
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			internal struct _Guard_type
			{
				private long _storage;
			}
		}
	}
	/// <summary>
	/// ad repeats ac's nested names, yet ad.__l2 and ac.__l2 are distinct types that cannot stand
	/// in for each other.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ad
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct __l2
		{
			private long _storage;
			[NativeCppClass]
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			internal struct _Guard_type
			{
				private long _storage;
			}
		}
	}
	/// <summary>
	/// ArgHandleA through ArgHandleF share one layout but are six distinct types, so a pointer to
	/// one converts to a pointer to another only with an explicit cast.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ArgHandleA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ArgHandleB
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ArgHandleC
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ArgHandleD
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ArgHandleE
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ArgHandleF
	{
		private long _storage;
	}
	/// <summary>
	/// bg exposes no members besides its private field, as with the other short-named structs that
	/// follow.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct bg
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct bh
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct bm
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ch
	{
		private long _storage;
	}
	/// <summary>
	/// The only field of CharPointerHolder is a long, whatever native data it mirrors.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CharPointerHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ci
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cj
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ck
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cm
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cn
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct co
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cp
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cr
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cv
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dj
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dp
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dr
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dy
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ed
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct eg
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fb
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fg
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fz
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct hr
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct hx
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ih
	{
		private long _storage;
	}
	/// <summary>
	/// ImageBase, ImageBaseTf, ImageHandleBase and MultiImageBase are separate structs; C# structs
	/// cannot derive from one another, so no relation among them is expressed here.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ImageBase
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ImageBaseTf
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ImageHandleBase
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct in_place_t
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct io
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ir
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ji
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MultiImageBase
	{
		private long _storage;
	}
	/// <summary>
	/// ObjectHandle declares no methods; copying it copies its 8 bytes and does nothing else.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ObjectHandle
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OptionalHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OptionalStorage
	{
		private long _storage;
	}
	/// <summary>
	/// OwnedPointerA and the eight OwnedPointerSource structs A to H are nine separate types of one
	/// size; moving a pointer between them needs an explicit cast.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceB
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceC
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceD
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceE
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceF
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceG
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct OwnedPointerSourceH
	{
		private long _storage;
	}
	/// <summary>
	/// PairHolderA, PairHolderB, PairStorageA and PairStorageB each declare a single long, not two
	/// fields; their 8 bytes are one value to managed code.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PairHolderA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PairHolderB
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PairStorageA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PairStorageB
	{
		private long _storage;
	}
	/// <summary>
	/// PointerHolder and PointerHolderC, D, E and U are five types with identical layout.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PointerHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PointerHolderC
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PointerHolderD
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PointerHolderE
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PointerHolderU
	{
		private long _storage;
	}
	/// <summary>
	/// ReleasableHandle has no methods, and a C# struct cannot have a finalizer, so any release
	/// must be done by code outside the struct.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ReleasableHandle
	{
		private long _storage;
	}
	/// <summary>
	/// Assigning a SharedHandleA copies its 8 bytes field by field, as for any C# struct; no count
	/// or owner is adjusted by the copy.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SharedHandleA
	{
		private long _storage;
	}
	/// <summary>
	/// SizeProvider declares no size member; sizeof(SizeProvider) gives 8.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SizeProvider
	{
		private long _storage;
	}
	/// <summary>
	/// StdSourceHolder and its nine suffixed variants (Ot, Qd, Rg, Rr, Rv, Se, Sp, St, Sz) are ten
	/// distinct 8-byte types.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderOt
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderQd
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderRg
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderRr
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderRv
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderSe
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderSp
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderSt
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StdSourceHolderSz
	{
		private long _storage;
	}
	/// <summary>
	/// tc through uv, the last structs here, follow the same pattern; changing Size on one changes
	/// sizeof for that type alone and any pointer arithmetic over arrays of it.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tc
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ti
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct to
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tu
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tw
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tx
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct tz
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ur
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct us
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct uv
	{
		private long _storage;
	}
}
