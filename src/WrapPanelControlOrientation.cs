/*
 * Two orientations for a wrap panel, stored as int: Horizontal is 0, Vertical is 1.
 */
namespace SelroLia.Dialogs
{
	public enum WrapPanelControlOrientation : int
	{
		Horizontal,
		Vertical
	}
}
