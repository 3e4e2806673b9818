/*
 * Managed wrapper for a native separator control that exposes its typed native pointer to other
 * wrappers.
 */
namespace SelroLia.Dialogs
{
	public partial class SeparatorControl : BaseControl
	{
		public SeparatorControl() : this(null)
		{
		}

		internal unsafe NativeApi.SeparatorControl* UiControl()
		{
			return (NativeApi.SeparatorControl*)GetUiObject();
		}
	}
}
