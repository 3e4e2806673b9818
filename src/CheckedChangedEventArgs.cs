/*
 * Event data for a toggle's checked-state change, built from a native check-state event.
 */
namespace SelroLia.Dialogs
{
	public class CheckedChangedEventArgs : CheckStateEventArgs
	{
		internal unsafe CheckedChangedEventArgs(NativeApi.NativeCheckStateEvent* e) : base(e)
		{
		}
	}
}
