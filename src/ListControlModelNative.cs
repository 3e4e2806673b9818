using System.Runtime.CompilerServices;

namespace SelroLia.Dialogs
{
	/// <summary>
	/// Sealed list model. The flag records whether an observer was attached.
	/// </summary>
	internal sealed class ListControlModelNative : ListControlModel
	{
		private bool _hasObserver;

		/// <summary>
		/// Wraps the model a native list owns and observes it, so that its changes reach, through the
		/// Raise*FromNative glue, the lists this wrapper is given to.
		/// </summary>
		internal unsafe ListControlModelNative(NativeApi.ListControlModel* model)
			: base((NativeApi.ApiObject*)model)
		{
			Module1.ListControlModel_SetObserved(model, true);
			_hasObserver = true;
		}

		public override unsafe int RowCount => KeepAliveAndReturnInt(Module1.ListControlModel_GetRowCount(UiModel()));

		public override unsafe int ColumnCount => KeepAliveAndReturnInt(Module1.ListControlModel_GetColumnCount(UiModel()));

		public override unsafe object GetData(int row, int column, ListItemRole role)
		{
			object result = Module1.GetListItemData(Module1.ListControlModel_GetData(UiModel(), row, column, (NativeApi.ListItemRole)role), (NativeApi.ListItemRole)role, false);
			KeepAlive();
			return result;
		}

		/// <summary>
		/// The owning list takes any value for a cell it has.
		/// </summary>
		public override unsafe bool TryChangeData(int row, int column, ListItemRole role, object value)
		{
			long* state = stackalloc long[2];
			Module1.SetListItemData((NativeApi.ListItemState*)state, value);
			return KeepAliveAndReturnBool(Module1.ListControlModel_SetData(UiModel(), row, column, (NativeApi.ListItemRole)role, (NativeApi.ListItemState*)state));
		}

		protected override void Dispose(bool disposing)
		{
			if (_hasObserver && HasUiObject())
			{
				unsafe
				{
					Module1.ListControlModel_SetObserved(UiModel(), false);
				}
				_hasObserver = false;
			}
			base.Dispose(disposing);
		}
	}
}
