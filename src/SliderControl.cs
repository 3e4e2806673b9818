/*
 * Wraps a native slider. Its write-only settings, such as step, visual step, value and a linked
 * numeric input, are each forwarded to a native function and followed by KeepAlive. The shorter
 * constructors fill in a step of 1.0 and a last argument of 5.0.
 */
using System;

namespace SelroLia.Dialogs
{
	public partial class SliderControl : BaseControl
	{
		private EventStorage<SliderControlValueChangedEventArgs> _esValueChanged;

		public SliderControl(String id, Range range, double value, double step) : this(id, range, value, step, 5.0)
		{
		}
		public SliderControl(String id, Range range, double value) : this(id, range, value, 1.0, 5.0)
		{
		}
		public SliderControl(String id, NumericInputControl inputControl, double step) : this(id, inputControl, step, 5.0)
		{
		}
		public SliderControl(String id, NumericInputControl inputControl) : this(id, inputControl, 1.0, 5.0)
		{
		}
		public SliderControl(String id) : this(id, null, 1.0, 5.0)
		{
		}
		public SliderControl() : this(null, null, 1.0, 5.0)
		{
		}

		public double Step
		{
			set
			{
				unsafe
				{
					NativeApi.SliderControl* control = (NativeApi.SliderControl*)GetUiObject();
					Module1.SliderControlSetStep(control, value);
					KeepAlive();
				}
			}
		}
		public double VisualStep
		{
			set
			{
				unsafe
				{
					NativeApi.SliderControl* control = (NativeApi.SliderControl*)GetUiObject();
					Module1.SliderControlSetVisualStep(control, value);
					KeepAlive();
				}
			}
		}
		public NumericInputControl LinkedInputControl
		{
			set
			{
				unsafe
				{
					// A null value passes a null pointer instead of calling UiControl on it.
					NativeApi.NumericInputControl* input = value != null ? value.UiControl() : null;
					Module1.SliderControlSetLinkedInputControl(UiControl(), input);
					KeepAlive();
				}
			}
		}
		public double Value
		{
			set
			{
				unsafe
				{
					NativeApi.SliderControl* control = (NativeApi.SliderControl*)GetUiObject();
					Module1.SliderControlSetValue(control, value);
					KeepAlive();
				}
			}
		}

		/// <summary>
		/// Typed native pointer, used here and by other wrappers.
		/// </summary>
		internal unsafe NativeApi.SliderControl* UiControl()
		{
			return (NativeApi.SliderControl*)GetUiObject();
		}
	}
}
