/*
 * Int-backed roles numbered by declaration order, DefaultRole 0 through ParentIdRole 23;
 * ColumnNameRole is 12, so inserting a member shifts every later value.
 */
using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	public enum ListItemRole : int
	{
		DefaultRole,
		FormattedTextRole,
		TextWrappingRole,
		IconRole,
		CheckStateRole,
		CheckIsEnabledRole,
		CheckIsThreeState,
		PrecisionRole,
		ToolTipRole,
		IconToolTipRole,
		AlignmentRole,
		EditableRole,
		ColumnNameRole,
		ColumnIsInitiallyVisibleRole,
		ColumnIsVisibleInMenuRole,
		ColumnIsGroupRole,
		ColumnIsTreeRole,
		ColumnIsSortableRole,
		WidthCoefficientRole,
		ColorRole,
		BgColorRole,
		IdRole,
		ParentIndexRole,
		ParentIdRole
	}
}
