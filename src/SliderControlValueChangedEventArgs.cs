/*
 * Event data for a slider value change, built from a native double event.
 */
namespace SelroLia.Dialogs
{
	public class SliderControlValueChangedEventArgs : DoubleEventArgs
	{
		internal unsafe SliderControlValueChangedEventArgs(NativeApi.NativeDoubleEvent* e) : base(e)
		{
		}
	}
}
