/*
 * Wraps a native toggle control and exposes its state both as CheckState and as a nullable bool.
 * Both forms go through the same native getter and setter. Module1.ConvertCheckState translates
 * between the managed and native state values. The shorter constructors default to
 * ToggleControlType.CheckBox and to no text or icon where these are left out.
 */
using System;
using System.Collections.Generic;

namespace SelroLia.Dialogs
{
	public partial class ToggleControl : BaseControl
	{
		private EventStorage<CheckedChangedEventArgs> _esCheckedChanged;
		private EventStorage<BaseEventArgs> _esChecked;
		private EventStorage<BaseEventArgs> _esUnchecked;
		private EventStorage<BaseEventArgs> _esIndeterminate;

		public ToggleControl(String id, Icon icon, ToggleControlType type) : this(id, null, icon, type)
		{
		}
		public ToggleControl(String id, String text, ToggleControlType type) : this(id, text, null, type)
		{
		}
		public ToggleControl(String id, String text) : this(id, text, null, ToggleControlType.CheckBox)
		{
		}
		public ToggleControl(String id, ToggleControlType type) : this(id, null, null, type)
		{
		}
		public ToggleControl(String id) : this(id, null, null, ToggleControlType.CheckBox)
		{
		}
		public ToggleControl() : this(null, null, null, ToggleControlType.CheckBox)
		{
		}

		public ToggleControlType Type
		{
			set
			{
				unsafe
				{
					NativeApi.ToggleControl* control = (NativeApi.ToggleControl*)GetUiObject();
					// The cast passes the managed enum's underlying value to the native enum
					// unchanged.
					Module1.ToggleControlSetType(control, (NativeApi.ToggleControlType)value);
					KeepAlive();
				}
			}
		}
		public bool IsThreeState
		{
			set
			{
				unsafe
				{
					NativeApi.ToggleControl* control = (NativeApi.ToggleControl*)GetUiObject();
					Module1.ToggleControlSetThreeState(control, value);
					KeepAlive();
				}
			}
		}
		public CheckState CheckState
		{
			get { unsafe { return KeepAliveAndReturnCheckState(Module1.ConvertCheckState(Module1.ToggleControlGetCheckState(UiControl()))); } }
			set
			{
				unsafe
				{
					Module1.ToggleControlSetCheckState(UiControl(), Module1.ConvertCheckState(value));
					KeepAlive();
				}
			}
		}
		/// <summary>
		/// Checked maps to true, Unchecked to false, and any other state, such as Indeterminate, to
		/// null.
		/// </summary>
		public bool? IsChecked
		{
			get
			{
				CheckState checkState = CheckState;
				bool? r =
					checkState == CheckState.Checked ? new bool?(true) :
					checkState == CheckState.Unchecked ? new bool?(false) :
					new bool?();
				GC.KeepAlive(this);
				return r;
			}
			set
			{
				CheckState checkState;
				// Null maps back to Indeterminate, so a value read from IsChecked and written back
				// keeps the same state.
				if (value.HasValue)
				{
					checkState = value.GetValueOrDefault() ? CheckState.Checked : CheckState.Unchecked;
				}
				else
					checkState = CheckState.Indeterminate;
				// Written through CheckState so that the conversion and the native call happen in
				// one place.
				CheckState = checkState;
				GC.KeepAlive(this);
			}
		}

		internal unsafe NativeApi.ToggleControl* UiControl()
		{
			return (NativeApi.ToggleControl*)GetUiObject();
		}
	}
}
