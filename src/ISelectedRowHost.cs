/*
 * Contract for a host holding a set of selected row indices; the bool results are marshalled as
 * one-byte values, and GetSelectedRowCount with GetSelectedRowAt lets callers walk the selection
 * by position.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	internal interface ISelectedRowHost
	{
		[return: MarshalAs(UnmanagedType.U1)]
		bool AddSelectedRow(int row);

		[return: MarshalAs(UnmanagedType.U1)]
		bool RemoveSelectedRow(int row);

		int GetSelectedRowCount();

		int GetSelectedRowAt(int pos);

		void ClearSelection();

		[return: MarshalAs(UnmanagedType.U1)]
		bool IsRowSelected(int row);

		void ReplaceSelectedRows(IList<int> newSelectedRows);
	}
}
