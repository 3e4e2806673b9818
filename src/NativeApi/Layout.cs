// Opaque native layout mirrors: only used through pointers, so each is one 64-bit field wide.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeApi
{
	/// <summary>
	/// Every struct in this file is declared with Size = 8 and one private long, so sizeof of each
	/// is 8 and stepping a pointer to one moves 8 bytes; NativeCppClass marks each as a native C++
	/// type.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct AbstractKeyValueStorage
	{
		/// <summary>
		/// No member reads or writes this field; its only job is to give the struct its eight
		/// bytes.
		/// </summary>
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ae
	{
		private long _storage;
		/// <summary>
		/// A nested type adds no field to its parent, so ae stays 8 bytes and __l2 is a separate
		/// 8-byte type reached as ae.__l2.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct __l2
		{
			private long _storage;
			/// <summary>
			/// Two levels deep, this type is named ae.__l2.ButtonStateOwner from managed code and
			/// shares no storage with either enclosing struct.
			/// </summary>
			[NativeCppClass]
			[StructLayout(LayoutKind.Sequential, Size = 8)]
			internal struct ButtonStateOwner
			{
				private long _storage;
			}
		}
	}
	/// <summary>
	/// The Filter getter of ObjectSelectControl casts the native filter pointer to ApiObject* for
	/// UiObject.FromNative and then casts that call's result to ObjectSelectControlFilter, so a
	/// pointer of this type is what FromNative takes.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ApiObject
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct BaseControl
	{
		private long _storage;
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct BaseNotifications
		{
			private long _storage;
		}
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct BaseEvent
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct BaseVariable
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ButtonControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cf
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct cg
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Color
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ColorSelectControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CompoundStringControl
	{
		private long _storage;
	}
	/// <summary>
	/// The CreateMenuClicked event of ObjectSelectControl casts each native event pointer to this
	/// type before building ObjectSelectControlCreateMenuClickedEventArgs from it.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ControlContextMenuClickedEvent
	{
		private long _storage;
	}
	/// <summary>
	/// ControlHandle and ElementHandle have identical layouts but are distinct types, so a
	/// ControlHandle* cannot be passed where an ElementHandle* is expected without an explicit
	/// cast.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ControlHandle
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct dh
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ElementHandle
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct et
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct eu
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fe
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fi
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fk
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct FontNameControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fr
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct fs
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct hv
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ib
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Image
	{
		private long _storage;
		/// <summary>
		/// InternalDataResourceIcon sits under Image by name only and is not part of Image's eight
		/// bytes.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct InternalDataResourceIcon
		{
			private long _storage;
		}
	}
	/// <summary>
	/// ObjectSelectControl casts both of its subscriber pointers to INotifications* for
	/// BaseControl_Subscribe and BaseControl_Unsubscribe, so both of that control's subscribers are
	/// passed as this type.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct INotifications
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct InputControlBase
	{
		private long _storage;
		/// <summary>
		/// Each member is one bit of a uint, so flags combine with OR: EnabledState | Tooltip is 1
		/// | 4 = 5, and all four give 15. The enum is public but cannot be reached outside the
		/// assembly, because InputControlBase is internal.
		/// </summary>
		[Flags]
		public enum AdditionalButtonUpdateFlags : uint
		{
			EnabledState = 1,
			VisibleState = 2,
			Tooltip = 4,
			/// <summary>
			/// Id holds the highest bit in use; a further flag would take 16 to stay disjoint from
			/// the others.
			/// </summary>
			Id = 8
		}
		/// <summary>
		/// InputControlBase.Notifications and ObjectSelectControl.Notifications share a simple name
		/// but are different types, told apart only by their enclosing struct.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Notifications
		{
			private long _storage;
		}
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IObjectSelectControlFilter
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct IRunnable
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct iw
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ix
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct iy
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct iz
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ja
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct jb
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListControlButton
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListControlModel
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListControlModelObserver
	{
		private long _storage;
	}
	/// <summary>
	/// ListItemHandleA through ListItemHandleE are five layout-identical types; the compiler
	/// rejects a pointer to one where another is expected unless it is cast.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListItemHandleA
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListItemHandleB
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListItemHandleC
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListItemHandleD
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListItemHandleE
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ListItemState
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MaterialControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Menu
	{
		private long _storage;
	}
	/// <summary>
	/// Structs cannot inherit in C#, so MenuItem, MenuSeparator and MenuItemBase pointers convert
	/// to one another only through an explicit cast.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MenuItem
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MenuItemBase
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MenuSeparator
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct MultiImage
	{
		private long _storage;
	}
	/// <summary>
	/// NativeBoolEvent, NativeCheckStateEvent, NativeDoubleEvent and NativeIntEvent differ only in
	/// name; of them, only NativeIntEvent is cast to in ObjectSelectControl.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeBoolEvent
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeBoxHolder
	{
		/// <summary>
		/// The holder types from here to NativeValueHolder are interchangeable in layout but not in
		/// type.
		/// </summary>
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeCellHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeCheckStateEvent
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeDoubleEvent
	{
		private long _storage;
	}
	/// <summary>
	/// The NativeHandle types from here on are likewise separate 8-byte types; a pointer to one
	/// converts to another only through an explicit cast.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOm
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOo
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOp
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOs
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOv
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOw
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleOx
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandlePg
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandlePh
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandlePi
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleSr
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeHandleSv
	{
		private long _storage;
	}
	/// <summary>
	/// The Highlight event of ObjectSelectControl casts its native event to NativeIntEvent* for
	/// ObjectSelectControlHighlightEventArgs, whose Value is the highlighted row.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeIntEvent
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativePtrHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeRefHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeSlotHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeValueHolder
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeWindow
	{
		private long _storage;
	}
	/// <summary>
	/// NativeWindowHandleFp and NativeWindowHandleFq are distinct from NativeWindow and from each
	/// other despite sharing the same eight-byte layout.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeWindowHandleFp
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeWindowHandleFq
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NumericInputControl
	{
		private long _storage;
	}
	/// <summary>
	/// ObjectSelectControl.UiControl() casts the result of GetUiObject() to a pointer of this type,
	/// and the wrapper's Module1 calls for mode, filter, objects and buttons take that pointer.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ObjectSelectControl
	{
		private long _storage;
		/// <summary>
		/// The wrapper casts its subscribers to INotifications*, not to this nested Notifications
		/// type.
		/// </summary>
		[NativeCppClass]
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct Notifications
		{
			private long _storage;
		}
	}
	/// <summary>
	/// The FromDoc filter's Reset and GetNextMatch pass the base class's GetUiObject() to the
	/// FilterBase functions, while its other calls pass the ObjectSelectControlFilterFromDoc* from
	/// UiFilter(); C# sees no relation between the two structs.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ObjectSelectControlFilterBase
	{
		private long _storage;
	}
	/// <summary>
	/// UiFilter() reaches this type by casting GetUiObject(); IsValidState, ResetAnyObject and
	/// GetNextAnyObject all call through it.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ObjectSelectControlFilterFromDoc
	{
		private long _storage;
	}
	/// <summary>
	/// StateUpdate builds ObjectSelectControlStateUpdateEventArgs from a native event pointer cast
	/// to this type.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ObjectSelectControlStateUpdateEvent
	{
		private long _storage;
	}
	/// <summary>
	/// UserReplaceObject does the same with ObjectSelectControlReplaceObjectEventArgs, casting the
	/// native event to this type first.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ObjectSelectControlUserReplaceObjectEvent
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct PathControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct RunnableDeleter
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SelectControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SeparatorControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SimpleListControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SimpleListControlCheckStateChangedEvent
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct SliderControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct StaticTextControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct TabControl
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ToggleControl
	{
		private long _storage;
	}
	/// <summary>
	/// Variable and BaseVariable, like the other name pairs here, are unrelated structs of the same
	/// size.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct Variable
	{
		private long _storage;
	}
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct WpfDockFormView
	{
		private long _storage;
	}
}
