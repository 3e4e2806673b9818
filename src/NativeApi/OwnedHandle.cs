/*
 * Holds one native API handle in an 8-byte struct. MoveAssign moves the handle to the destination
 * and zeroes the source, and does nothing if the destination is null. Release frees a nonzero
 * handle through Module1.ReleaseApiObject, then zeroes it.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NativeApi {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
unsafe internal struct OwnedHandle
{
	long _handle;

	[System.Runtime.CompilerServices.SpecialName]
	public static void MoveAssign(OwnedHandle* destination, OwnedHandle* source)
	{
		if (destination != null)
		{
		    long p = source->_handle;
		    source->_handle = 0;
		    destination->_handle = p;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static void Release(OwnedHandle* self)
	{
		ulong p = (ulong)self->_handle;
		if (p != 0ul)
		{
		    Module1.ReleaseApiObject(p);
		    self->_handle = 0;
		}
	}
}

} // namespace NativeApi
