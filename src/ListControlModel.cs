using System;
using System.Collections.Generic;
using System.Globalization;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// Модель данных списка. A caller's subclass gives the row and column counts and the cell data and
	/// announces its changes with the Raise methods; a list given it (ListControl.Model) asks it through
	/// the glue in Module1 and hands a user's edit to TryChangeData, keeping it only when that returns true.
	/// </summary>
	public abstract class ListControlModel : UiObject
	{
		protected unsafe ListControlModel()
		{
			InitUiObject(Module1.ApiObject_Create("ListControlModel"));
		}

		/// <summary>
		/// Wraps a native model the toolkit already holds, taking a reference of its own.
		/// </summary>
		internal unsafe ListControlModel(NativeApi.ApiObject* model)
		{
			Module1.AddRef(model);
			InitUiObject(model);
		}

		public abstract int RowCount { get; }

		public abstract int ColumnCount { get; }

		/// <summary>
		/// The value of a cell in a role: a text, a number, a bool, a CheckState, a ListItemAlignment, an
		/// Icon or a System.Drawing.Color; null when the cell has none.
		/// </summary>
		public abstract object GetData(int row, int column, ListItemRole role);

		/// <summary>
		/// A user's edit of a cell. The list keeps the value only when this returns true; by default no cell
		/// can be changed.
		/// </summary>
		public virtual bool TryChangeData(int row, int column, ListItemRole role, object value)
		{
			return false;
		}

		public virtual bool TryChangeRowData(int row, ListItemRole role, object value)
		{
			return false;
		}

		internal unsafe NativeApi.ListControlModel* UiModel()
		{
			return (NativeApi.ListControlModel*)GetUiObject();
		}

		protected internal unsafe void RaiseRowsInserted(int pos, int count)
		{
			Module1.ListControlModel_RowsInserted(UiModel(), pos, count);
			KeepAlive();
		}

		protected internal unsafe void RaiseRowsRemoved(int pos, int count)
		{
			Module1.ListControlModel_RowsRemoved(UiModel(), pos, count);
			KeepAlive();
		}

		protected internal unsafe void RaiseColumnsInserted(int pos, int count)
		{
			Module1.ListControlModel_ColumnsInserted(UiModel(), pos, count);
			KeepAlive();
		}

		protected internal unsafe void RaiseColumnsRemoved(int pos, int count)
		{
			Module1.ListControlModel_ColumnsRemoved(UiModel(), pos, count);
			KeepAlive();
		}

		/// <summary>
		/// Every row and column may have changed: the lists read the counts again.
		/// </summary>
		protected internal unsafe void RaiseDataReset()
		{
			Module1.ListControlModel_DataReset(UiModel());
			KeepAlive();
		}

		/// <summary>
		/// Cells changed in the given roles (null or empty: in every role); row -1 stands for the header and
		/// column -1 for the rows' own values.
		/// </summary>
		protected unsafe void RaiseDataChanged(int row, int rowCount, int column, int columnCount, IList<ListItemRole> roles)
		{
			int count;
			NativeApi.ListItemRole[] nativeRoles = Module1.ToNativeRoleArray(roles, &count);
			fixed (NativeApi.ListItemRole* rolePtr = nativeRoles)
				RaiseDataChanged(row, rowCount, column, columnCount, rolePtr, count);
		}

		internal unsafe void RaiseDataChanged(int row, int rowCount, int column, int columnCount, NativeApi.ListItemRole* roles, int roleCount)
		{
			Module1.ListControlModel_DataChanged(UiModel(), row, rowCount, column, columnCount, roles, roleCount);
			KeepAlive();
		}

		/// <summary>
		/// Whole rows changed: column -1 stands for the row's own values.
		/// </summary>
		internal unsafe void RaiseRowDataChanged(int row, int rowCount, NativeApi.ListItemRole* roles, int roleCount)
		{
			RaiseDataChanged(row, rowCount, -1, 0, roles, roleCount);
		}

		/// <summary>
		/// Header cells changed: row -1 stands for the header.
		/// </summary>
		internal unsafe void RaiseHeaderChanged(int column, int count, NativeApi.ListItemRole* roles, int roleCount)
		{
			RaiseDataChanged(-1, 0, column, count, roles, roleCount);
		}
	}
}

internal partial class Module1
{
	/// <summary>
	/// The list asks the managed model for a cell while it shows it; the value is written into the empty
	/// native state the list passes.
	/// </summary>
	internal static unsafe void GetCellDataFromNative(SelroLia.Dialogs.ApiListControlModel* model, int row, int column, NativeApi.ListItemRole role, NativeApi.ListItemState* data)
	{
		SelroLia.Dialogs.UiObject owner = SelroLia.Dialogs.UiObject.FromNative((NativeApi.ApiObject*)model);
		SetListItemData(data, ((SelroLia.Dialogs.ListControlModel)owner).GetData(row, column, (SelroLia.Dialogs.ListItemRole)role));
	}

	/// <summary>
	/// Writes a managed value into a native cell state and gives the role a value of its kind fills: a text,
	/// a number or a bool the default role, a CheckState the check box, an alignment, an Icon, a
	/// System.Drawing.Color the text colour. Null leaves the state empty; any other value goes in as its text.
	/// </summary>
	internal static unsafe SelroLia.Dialogs.ListItemRole SetListItemData(NativeApi.ListItemState* state, object value)
	{
		ResetListItemState(state);
		switch (value)
		{
			case null:
				return SelroLia.Dialogs.ListItemRole.DefaultRole;
			case SelroLia.Dialogs.CheckState checkState:
				ListItemState_SetCheckState(state, ConvertCheckState(checkState));
				return SelroLia.Dialogs.ListItemRole.CheckStateRole;
			case SelroLia.Dialogs.ListItemAlignment alignment:
				NativeApi.ListItemAlignment nativeAlignment = (NativeApi.ListItemAlignment)alignment;
				AssignListItemAlignment(state, AsListItemAlignmentPointer(&nativeAlignment));
				return SelroLia.Dialogs.ListItemRole.AlignmentRole;
			case SelroLia.Dialogs.Icon _:
				NativeApi.Image image;
				Image_Create(&image);
				AssignListItemImage(state, &image);
				return SelroLia.Dialogs.ListItemRole.IconRole;
			case System.Drawing.Color color:
				NativeApi.Color nativeColor = default(NativeApi.Color);
				*(int*)&nativeColor = color.ToArgb();
				ListItemState_SetColor(state, AsColorPointer(&nativeColor));
				return SelroLia.Dialogs.ListItemRole.ColorRole;
			case bool flag:
				ListItemState_SetBool(state, flag);
				return SelroLia.Dialogs.ListItemRole.DefaultRole;
		}
		TypeCode code = Convert.GetTypeCode(value);
		// Whole numbers up to int stay whole; wider and fractional ones become real numbers.
		if (code >= TypeCode.SByte && code <= TypeCode.Int32)
			ListItemState_SetInteger(state, Convert.ToInt32(value, CultureInfo.InvariantCulture));
		else if (code >= TypeCode.UInt32 && code <= TypeCode.Decimal)
			ListItemState_SetReal(state, Convert.ToDouble(value, CultureInfo.InvariantCulture));
		else
			ListItemState_SetText(state, Convert.ToString(value, CultureInfo.CurrentCulture));
		return SelroLia.Dialogs.ListItemRole.DefaultRole;
	}
}
