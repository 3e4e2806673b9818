/*
 * Wraps a native static text control. The shorter constructors default to no icon and left
 * alignment. TextAlignment maps the managed alignment through ConvertHorizontalAlignmentToNative
 * before handing it to the native control.
 */
using System;

namespace SelroLia.Dialogs
{
	public partial class StaticTextControl : BaseControl
	{
		public StaticTextControl(String id, String text, HorizontalAlignment alignment) : this(id, text, null, alignment)
		{
		}
		public StaticTextControl(String id, String text, Icon icon) : this(id, text, icon, HorizontalAlignment.Left)
		{
		}
		public StaticTextControl(String id, String text) : this(id, text, null, HorizontalAlignment.Left)
		{
		}
		public StaticTextControl(String id) : this(id, null, null, HorizontalAlignment.Left)
		{
		}
		public StaticTextControl() : this(null, null, null, HorizontalAlignment.Left)
		{
		}
		public Icon Icon
		{
			get { return null; }
		}

		public HorizontalAlignment TextAlignment
		{
			set
			{
				unsafe
				{
					NativeApi.StaticTextControl* control = (NativeApi.StaticTextControl*)GetUiObject();
					Module1.StaticTextControlSetTextAlignment(control, Module1.ConvertHorizontalAlignmentToNative(value));
					KeepAlive();
				}
			}
		}

		/// <summary>
		/// Typed native pointer for native calls on this control.
		/// </summary>
		internal unsafe NativeApi.StaticTextControl* UiControl()
		{
			return (NativeApi.StaticTextControl*)GetUiObject();
		}
	}
}
