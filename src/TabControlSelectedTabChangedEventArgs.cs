/*
 * Event data for a tab selection change. It turns the selected index into the owning TabControl's
 * Tab object, or null for a negative index.
 */
using System;

namespace SelroLia.Dialogs
{
	public partial class TabControlSelectedTabChangedEventArgs : BaseEventArgs
	{
		public Tab SelectedTab
		{
			get
			{
				int i = SelectedIndex;
				Tab r = i >= 0 ? ((TabControl)GetControl()).GetTab(i) : null;
				GC.KeepAlive(this);
				return r;
			}
		}

		/// <summary>
		/// The native int event is passed to the base as a base event pointer.
		/// </summary>
		internal unsafe TabControlSelectedTabChangedEventArgs(NativeApi.NativeIntEvent* e) : base((NativeApi.BaseEvent*)e)
		{
		}
	}
}
