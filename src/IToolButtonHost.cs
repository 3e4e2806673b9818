/*
 * Contract for a host that owns tool buttons addressed by position; GetToolButtonIndex maps a
 * button to that position, which the setters then take, and bool arguments are marshalled as
 * one-byte values.
 */
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
	internal interface IToolButtonHost
	{
		void ReloadToolButtonTranslation(int pos);

		int GetToolButtonIndex(ToolButton toolButton);

		void SetToolButtonId(int pos, string id);

		void SetToolButtonToolTip(int pos, string toolTip);

		void SetToolButtonIcon(int pos, Icon icon);

		void SetToolButtonVisible(int pos, [MarshalAs(UnmanagedType.U1)] bool visible);

		void SetToolButtonEnabled(int pos, [MarshalAs(UnmanagedType.U1)] bool enabled);

		void SetToolButtonAppearPressed(int pos, [MarshalAs(UnmanagedType.U1)] bool pressed);

		void SubscribeToolButtonClick(ToolButton button);
	}
}
