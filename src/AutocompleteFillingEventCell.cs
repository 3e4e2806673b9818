/*
 * Opaque eight-byte native C++ object, laid out as one sequential long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct AutocompleteFillingEventCell
	{
		private long _storage;
	}
}
