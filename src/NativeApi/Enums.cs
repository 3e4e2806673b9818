// Native enums of the toolkit. Those cast from a managed enum keep its numeric values.
using System;

namespace NativeApi
{
	/// <summary>
	/// Checked is 0 and Unchecked is 1, so a zeroed CheckState reads as Checked, not Unchecked.
	/// </summary>
	internal enum CheckState : int { Checked, Unchecked, Indeterminate }
	internal enum ControlHorizontalAlignment : int { Unset, Center, Left, Right }
	internal enum ControlLabelPadding : int { Default, Always, Never }
	internal enum ControlLabelPosition : int { Unset, Invisible, AtTop, AtLeft }
	internal enum ControlLocalizationMode : int { Disable, Normal, ByRealFullId, ByCustomId, ByCustomIdInherit }
	internal enum ControlLockBehavior : int { Default, EnableIfChecked }
	/// <summary>
	/// Not marked [Flags], yet All equals Horizontal | Vertical (1 | 2 = 3), so OR-ing the two
	/// single directions lands on a named member.
	/// </summary>
	internal enum GridLinesVisibility : int { None = 0, Horizontal = 1, Vertical = 2, All = 3 }
	internal enum GridSplitterControlOrientation : int { Horizontal, Vertical }
	internal enum GroupControlOrientation : int { Horizontal, Vertical }
	internal enum InputControlContextMenuCommands : int { }
	internal enum InputControlFocusLostBehavior : int { None, ApplyOnly, EndUserEdit }
	internal enum InputControlValueListMode : int { }
	/// <summary>
	/// The sbyte base makes this enum one byte wide, as with TabsPlacement and the sbyte Material
	/// enums, so an unchecked cast of a value outside −128..127 wraps; MaterialControlButtonMode,
	/// on byte, holds 0..255.
	/// </summary>
	internal enum ListControlEditMode : sbyte { }
	internal enum ListControlSelectionMode : int { SingleRow, MultiRow, SingleCell }
	/// <summary>
	/// Fifteen members numbered 0 through 14 in declaration order; inserting one shifts the value
	/// of every later member.
	/// </summary>
	internal enum ListControlStandardButton : int { Add, Remove, Edit, MoveUp, MoveDown, Copy, Paste, Cut, Clear, Search, Filter, Settings, Refresh, ExpandAll, CollapseAll }
	internal enum ListItemAlignment : int { Left, Center, Right }
	internal enum ListItemRole : int { }
	internal enum MaterialControlButtonMode : byte { }
	internal enum MaterialControlFilter : sbyte { }
	internal enum MaterialControlState : sbyte { None, InvalidName, ValidName }
	/// <summary>
	/// Members are single bits starting at 2, so no member has value 0 or 1, and a combination such
	/// as Local | Pdm is 2 + 8 = 10.
	/// </summary>
	[Flags]
	internal enum PathControlButtonMode : int { Local = 2, Embedded = 4, Pdm = 8, Recent = 16 }
	internal enum PathControlMode : int { }
	internal enum SelectControlMode : int { SCM_COMBOBOX, SCM_RADIOBUTTON, SCM_TOOLBAR, SCM_LISTBOX, SCM_WRAP_TOOLBAR, SCM_WRAP_RADIOBUTTON }
	internal enum SpinStepAction : int { Default, ByValue, ByList }
	internal enum TabsPlacement : sbyte { Left, Top, Right, Bottom }
	internal enum ToggleControlType : int { CheckBox, ToggleButton }
	internal enum ToolVisibility : int { Invisible, VisibleEnabled, VisibleDisabled }
	internal enum WrapPanelControlOrientation : int { Horizontal, Vertical }
}

namespace b
{
	internal enum Progress : int { }
}

internal enum EGeometricMethod : int { }
internal enum EGeometricType : int { }
internal enum GRTypes : int { }
/// <summary>
/// Values run 0, 1, 2 in the order uninitialized, initializing, initialized.
/// </summary>
internal enum __scrt_native_startup_state : int { __scrt_uninitialized, __scrt_initializing, __scrt_initialized }
