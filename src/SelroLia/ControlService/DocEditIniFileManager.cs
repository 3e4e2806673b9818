/*
 * Static DocEditIniFileManager entry points that forward to Module1 routines: checking for and
 * reading a buffered list of menu items, measuring, and getting a reduced or increased size from
 * the current one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelroLia.ControlService
{
	public partial class DocEditIniFileManager
	{
		public enum SpinAction
		{
			Default = 0,
			ValueOfIncrement = 1,
			ValueFromList = 2
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool HasValuesListBuffer()
		{
			return Module1.dzq();
		}

		internal unsafe static List<MenuItem> GetValuesListBuffer()
		{
			// The native array pointer goes straight to Module1.cdr, whose result is returned as
			// the managed list.
			CMenuItemArray* pArrayBuff = Module1.dzp();
			return Module1.cdr(pArrayBuff);
		}

		internal static string OnMeasure([MarshalAs(UnmanagedType.U1)] bool fForText)
		{
			// Calls the handle-taking overload with IntPtr.Zero in place of a handle.
			return OnMeasure(IntPtr.Zero, fForText);
		}

		internal static double GetReducedSize(double currentSize)
		{
			return Module1.dza(currentSize, 1uL);
		}

		internal static double GetIncreasedSize(double currentSize)
		{
			return Module1.dyz(currentSize, 1uL);
		}
	}
}
