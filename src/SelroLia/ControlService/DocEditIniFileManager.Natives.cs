using System;
using System.Runtime.InteropServices;

namespace SelroLia.ControlService
{
	public partial class DocEditIniFileManager
	{
		// Native entry point of the host: declared only.
		internal static extern string OnMeasure(IntPtr hwnd, [MarshalAs(UnmanagedType.U1)] bool fForText);
	}
}
