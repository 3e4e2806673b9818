using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelroLia.Dialogs
{
	public partial class ToggleControl
	{
		/// <summary>
		/// Creates the native toggle with its text and type. The icon is not kept, as for a button.
		/// </summary>
		public ToggleControl(string id, string text, Icon icon, ToggleControlType type)
		{
			CreateUiControl("ToggleControl", id);
			unsafe
			{
				Module1.ToggleControlSetText(UiControl(), text);
			}
			Type = type;
			KeepAlive();
		}

		public unsafe event EventHandler<CheckedChangedEventArgs> CheckedChanged
		{
			add { AddEventHandler(ref _esCheckedChanged, value, "CheckedChanged", e => new CheckedChangedEventArgs((NativeApi.NativeCheckStateEvent*)e), c => Module1.ClearCheckedChangedEvent((CheckedChangedEventCell*)c)); }
			remove { RemoveEventHandler(ref _esCheckedChanged, value); }
		}

		public unsafe event EventHandler<BaseEventArgs> Checked
		{
			add { AddEventHandler(ref _esChecked, value, "Checked", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
			remove { RemoveEventHandler(ref _esChecked, value); }
		}

		public unsafe event EventHandler<BaseEventArgs> Unchecked
		{
			add { AddEventHandler(ref _esUnchecked, value, "Unchecked", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
			remove { RemoveEventHandler(ref _esUnchecked, value); }
		}

		public unsafe event EventHandler<BaseEventArgs> Indeterminate
		{
			add { AddEventHandler(ref _esIndeterminate, value, "Indeterminate", e => new BaseEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c)); }
			remove { RemoveEventHandler(ref _esIndeterminate, value); }
		}
	}

	public partial class StaticTextControl
	{
		public StaticTextControl(string id, string text, Icon icon, HorizontalAlignment alignment)
		{
			CreateUiControl("StaticTextControl", id);
			unsafe
			{
				Module1.StaticTextControlSetText(UiControl(), text);
			}
			TextAlignment = alignment;
			KeepAlive();
		}
	}

	public partial class SeparatorControl
	{
		public SeparatorControl(string id)
		{
			CreateUiControl("SeparatorControl", id);
		}
	}

	public partial class SliderControl
	{
		public SliderControl(string id, Range range, double value, double step, double visualStep)
		{
			CreateUiControl("SliderControl", id);
			unsafe
			{
				Module1.SliderControlSetRange(UiControl(), range.Min, range.Max);
			}
			Step = step;
			VisualStep = visualStep;
			Value = value;
			KeepAlive();
		}

		/// <summary>A slider over a numeric input: it follows the input's range.</summary>
		public SliderControl(string id, NumericInputControl inputControl, double step, double visualStep)
		{
			CreateUiControl("SliderControl", id);
			LinkedInputControl = inputControl;
			Step = step;
			VisualStep = visualStep;
			KeepAlive();
		}

		public unsafe event EventHandler<SliderControlValueChangedEventArgs> ValueChanged
		{
			add { AddEventHandler(ref _esValueChanged, value, "ValueChanged", e => new SliderControlValueChangedEventArgs((NativeApi.NativeDoubleEvent*)e), c => Module1.ClearSliderValueChangedEvent((SliderValueChangedEventCell*)c)); }
			remove { RemoveEventHandler(ref _esValueChanged, value); }
		}
	}

	public partial class TabControl
	{
		private Collection<Tab> _tabs;

		public TabControl()
		{
			CreateUiControl("TabControl", null);
		}

		public unsafe event EventHandler<TabControlSelectedTabChangedEventArgs> SelectedTabChanged
		{
			add { AddEventHandler(ref _esSelectedTabChanged, value, "SelectedTabChanged", e => new TabControlSelectedTabChangedEventArgs((NativeApi.NativeIntEvent*)e), c => Module1.ClearTabSelectedTabChangedEvent((SelectedTabChangedEventCell*)c)); }
			remove { RemoveEventHandler(ref _esSelectedTabChanged, value); }
		}

		/// <summary>
		/// The native page keeps no managed icon, so the tab wrapper of the page holds it (GetTabIcon
		/// reads it back from there).
		/// </summary>
		internal void SetTabIcon(int pos, Icon icon)
		{
			GetTab(pos)._icon = icon;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The tab cache with a wrapper for every page: the list TabCollection shows, kept aligned
		/// with the pages by the child notifications.
		/// </summary>
		internal List<Tab> GetTabList()
		{
			EnsureUnderlyingTabs();
			int n = GetChildrenCount();
			for (int i = 0; i < n; ++i)
				GetTab(i);
			GC.KeepAlive(this);
			return _underlyingTabs;
		}

		/// <summary>
		/// Adds the tab's page (its control, or an EmptyControl when it has none) at pos; the
		/// notification makes the cache slot, which then takes the tab. A tab already here keeps
		/// its page, which the toolkit moves (to the end at most).
		/// </summary>
		internal void InsertTab(int pos, Tab tab)
		{
			EnsureUnderlyingTabs();
			BaseControl page = tab._control ?? (tab._parent == this ? GetChild(GetIndexOfTab(tab)) : new EmptyControl());
			InsertChild(pos, page);
			_underlyingTabs[IndexOfChild(page)] = tab;
			tab._parent = this;
			GC.KeepAlive(this);
		}
	}

	/// <summary>The tabs of a TabControl: each change reaches the native pages in the same order.</summary>
	public class TabCollection : Collection<Tab>
	{
		private readonly TabControl _control;

		internal TabCollection(TabControl control) : base(control.GetTabList())
		{
			_control = control;
		}

		protected override void InsertItem(int index, Tab item)
		{
			_control.InsertTab(index, item);
		}

		protected override void RemoveItem(int index)
		{
			_control.RemoveChild(index);
		}

		protected override void SetItem(int index, Tab item)
		{
			_control.RemoveChild(index);
			_control.InsertTab(index, item);
		}

		protected override void ClearItems()
		{
			for (int i = Count - 1; i >= 0; i--)
				_control.RemoveChild(i);
		}
	}

	public partial class TabControlSelectedTabChangedEventArgs
	{
		internal unsafe int SelectedIndex
		{
			get { return Module1.NativeIntEvent_GetValue((NativeApi.NativeIntEvent*)_uiEvent); }
		}

		internal unsafe TabControl GetControl()
		{
			return (TabControl)BaseControl.FromNative(Module1.BaseEvent_GetControl(_uiEvent), true);
		}
	}
}
