using System;

namespace SelroLia.Dialogs
{
    public partial class SimpleListControl
    {
        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="SimpleListControl"/>.
        /// </summary>
        /// <param name="id">Идентификатор списка или <c>null</c>, если идентификатор не задаётся.</param>
        /// <param name="rowCount">Число пустых строк, с которыми создаётся список.</param>
        /// <param name="columnCount">Число колонок в списке.</param>
        public SimpleListControl(string id, int rowCount, int columnCount)
            : base(id, "SimpleListControl")
        {
            ColumnCount = columnCount;
            RowCount = rowCount;
        }

        /// <summary>
        /// Устанавливает содержимое ячейки: текст или число (текст ячейки), CheckState (её флажок),
        /// ListItemAlignment, Icon или System.Drawing.Color (цвет её текста). Null очищает текст,
        /// значок и флажок ячейки.
        /// </summary>
        public void SetContent(int row, int column, object content)
        {
            SetItem(row, column, content);
        }

        /// <summary>
        /// Устанавливает содержимое ячейки заголовка колонки; принимает те же виды содержимого, что и SetContent.
        /// </summary>
        public void SetHeader(int column, object content)
        {
            SetItem(-1, column, content);
        }

        /// <summary>
        /// Устанавливает коэффициенты ширины колонок, по одному на колонку.
        /// </summary>
        /// <exception cref="InvalidOperationException">Число коэффициентов не совпадает с числом колонок.</exception>
        public void SetWidthCoefficients(params double[] widthCoefficients)
        {
            if (widthCoefficients.Length != ColumnCount)
                throw new InvalidOperationException();
            for (int column = 0; column < widthCoefficients.Length; ++column)
                SetWidthCoefficient(column, widthCoefficients[column]);
        }

        /// <summary>
        /// Происходит, когда пользователь меняет состояние флажка в ячейке.
        /// </summary>
        public unsafe event EventHandler<SimpleListControlCheckStateChangedEventArgs> CheckStateChanged
        {
            add { AddEventHandler(ref _esCheckStateChanged, value, "CheckStateChanged", e => new SimpleListControlCheckStateChangedEventArgs((NativeApi.SimpleListControlCheckStateChangedEvent*)e), c => Module1.ReleaseCheckStateStorage((CheckStateHandle*)c)); }
            remove { RemoveEventHandler(ref _esCheckStateChanged, value); }
        }

        /// <summary>
        /// Converts the content to a native cell value (row -1: the header) that the list takes over.
        /// </summary>
        private unsafe void SetItem(int row, int column, object content)
        {
            long* state = stackalloc long[2];
            if (content == null)
            {
                foreach (ListItemRole cleared in new[] { ListItemRole.DefaultRole, ListItemRole.IconRole, ListItemRole.CheckStateRole })
                {
                    Module1.ResetListItemState((NativeApi.ListItemState*)state);
                    Module1.SimpleListControl_SetItemData(UiControl(), row, column, (NativeApi.ListItemRole)cleared, (NativeApi.ListItemState*)state);
                }
            }
            else
            {
                ListItemRole role = Module1.SetListItemData((NativeApi.ListItemState*)state, content);
                Module1.SimpleListControl_SetItemData(UiControl(), row, column, (NativeApi.ListItemRole)role, (NativeApi.ListItemState*)state);
            }
            KeepAlive();
        }
    }
}
