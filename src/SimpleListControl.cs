using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using NativeApi;

using SelroLia.Dialogs.Internal;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Аргументы события, происходящего при изменении состояния флажка в строке простого списка.
    /// </summary>
    /// <seealso cref="SimpleListControl"/>
    /// <seealso cref="SimpleListControl.CheckStateChanged"/>
    public class SimpleListControlCheckStateChangedEventArgs : BaseEventArgs
    {
        /// <summary>
        /// Wraps a native event pointer that is valid only while the host dispatches the event, so
        /// an instance must not be used after its handler returns.
        /// </summary>
        internal unsafe SimpleListControlCheckStateChangedEventArgs(NativeApi.SimpleListControlCheckStateChangedEvent* e)
            : base((NativeApi.BaseEvent*)e)
        {
        }

        internal unsafe NativeApi.SimpleListControlCheckStateChangedEvent* UiEvent()
        {
            return (NativeApi.SimpleListControlCheckStateChangedEvent*)_uiEvent;
        }

        /// <summary>The row of the check box.</summary>
        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);

        /// <summary>The column of the check box.</summary>
        public unsafe int Column => Module1.ListControlEvent_GetColumn(_uiEvent);

        /// <summary>The check box's new state.</summary>
        public unsafe CheckState CheckState => Module1.ConvertCheckState(Module1.NativeCheckStateEvent_GetValue((NativeApi.NativeCheckStateEvent*)_uiEvent));
    }

    /// <summary>
    /// Простой список элементов с одноуровневой структурой.
    /// </summary>
    /// <remarks>
    /// В простом списке строки следуют непосредственно друг за другом, без иерархии родитель-ребёнок.
    /// </remarks>
    /// <seealso cref="ListControl"/> 
    public partial class SimpleListControl : ListControl
    {
        /// <summary>
        /// Created lazily when the first CheckStateChanged handler is attached.
        /// </summary>
        private EventStorage<SimpleListControlCheckStateChangedEventArgs> _esCheckStateChanged = null;

        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="SimpleListControl"/>.
        /// </summary>
        /// <param name="id">Идентификатор списка или <c>null</c>, если идентификатор не задаётся.</param>
        /// <param name="columnCount">Число колонок в списке.</param>
        public SimpleListControl(string id, int columnCount) : this(id, 0, columnCount)
        {
        }

        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="SimpleListControl"/>.
        /// </summary>
        /// <param name="id">Идентификатор списка или <c>null</c>, если идентификатор не задаётся.</param>
        public SimpleListControl(string id) : this(id, 0, 0)
        {
        }

        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="SimpleListControl"/>.
        /// </summary>
        public SimpleListControl() : this((string)null, 0, 0)
        {
        }

        /// <summary>
        /// Возвращает или устанавливает число рядов в простом списке.
        /// </summary>
        public unsafe int RowCount
        {
            get
            {
                int result = Module1.SimpleListControl_GetRowCount(UiControl());
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // Rows added or removed this way get no content set, so new cells keep whatever
                // default the native control gives them.
                Module1.SimpleListControl_SetRowCount(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Возвращает или устанавливает число колонок (столбцов) в простом списке.
        /// </summary>
        public unsafe int ColumnCount
        {
            get
            {
                int result = Module1.SimpleListControl_GetColumnCount(UiControl());
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                // Changing the column count changes how many values SetRowContent, SetHeaders and
                // InsertRow expect.
                Module1.SimpleListControl_SetColumnCount(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Возвращает или устанавливает значение, включены ли в списке стандартные обработчики кнопок списка.
        /// </summary>
        public unsafe bool IsDefaultButtonHandlersOn
        {
            get
            {
                bool result = Module1.SimpleListControl_GetDefaultButtonHandlersOn(UiControl());
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.SimpleListControl_SetDefaultButtonHandlersOn(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Возвращает или устанавливает значение, включен ли в списке режим расцветки ячеек списка.
        /// </summary>
        public unsafe bool IsColorOn
        {
            get
            {
                bool result = Module1.SimpleListControl_GetColorOn(UiControl());
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.SimpleListControl_SetColorOn(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Устанавливает содержимое строки.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <param name="data">Содержимое ячеек строки.</param>
        /// <remarks>
        /// Каждый параметр метода отвечает за содержимое ячейки строки <paramref name="row"/>. Таким образом, число
        /// параметров метода должно быть равно количеству колонок в списке.
        /// </remarks>
        /// <seealso cref="SetContent(int,int,object)"/>
        public void SetRowContent(int row, params object[] data)
        {
            // The cast to IList makes sure the IList overload is chosen rather than the params
            // overload calling itself again.
            SetRowContent(row, (IList)data);
        }

        /// <summary>
        /// Устанавливает содержимое строки.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <param name="data">Содержимое ячеек строки.</param>
        /// <remarks>
        /// Число элементов списка должно быть равно количеству колонок в списке.
        /// </remarks>
        /// <seealso cref="SetContent(int,int,object)"/>
        public void SetRowContent(int row, IList data)
        {
            // The column count is read once; the loop writes exactly that many cells whatever the
            // list passed in.
            int columnCount = ColumnCount;
            if (data != null)
            {
                int dataLen = data.Count;
                // An empty or null list is allowed and clears every cell in the row; any other
                // length must equal the column count. For example, 3 columns with 2 values throws,
                // while 3 columns with 0 values sets all three cells to null.
                if (dataLen != 0 && columnCount != dataLen)
                    throw new InvalidOperationException();
            }
            for (int column = 0; column < columnCount; ++column)
            {
                object item;
                // data.Count is read again on every pass, but the length check above already
                // guarantees that a non-empty list holds exactly columnCount items.
                if (data != null && data.Count != 0)
                    item = data[column];
                else
                    item = null;
                SetContent(row, column, item);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Устанавливает содержимое строки. При этом, в списке должна быть только одна колонка.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <param name="data">Содержимое ячейки строки.</param>
        public void SetRowContent(int row, object data)
        {
            // Only a single-column list with a non-negative row is accepted; both other cases
            // throw, so -1 cannot be used here to mean "last row".
            if (ColumnCount == 1 && row >= 0)
            {
                SetContent(row, 0, data);
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Возвращает значок, расположенный в ячейке списка.
        /// </summary>
        /// <param name="row">Строка.</param>
        /// <param name="column">Колонка.</param>
        /// <returns>Объект <see cref="Icon"/>, представляющий значок; или <c>null</c>, если значок не задан.</returns>
        /// <remarks>
        /// Для добавления значка в ячейку списка используйте метод <see cref="SetIcon"/>.
        /// </remarks>
        /// <seealso cref="SetIcon"/>
        public unsafe Icon GetIcon(int row, int column)
        {
            // A cell without an icon has no image, which gives null.
            Icon result = Module1.GetIconFromImage(Module1.SimpleListControl_GetIconImage(UiControl(), row, column));
            KeepAlive();
            return result;
        }

        /// <summary>
        /// Возвращает состояние флажка в ячейке списка.
        /// </summary>
        /// <param name="row">Строка.</param>
        /// <param name="column">Колонка.</param>
        /// <returns>
        /// Значение, составленное из флагов перечисления <see cref="SelroLia.Dialogs.CheckState"/> и описывающее состояние
        /// флажка, или <c>null</c>, если флажок для указанной ячейки не отображается.
        /// </returns>
        /// <seealso cref="SetCheckState"/>
        public unsafe CheckState? GetCheckState(int row, int column)
        {
            CheckState? result;
            result = null;
            // Without a check box the result stays null, and the state is read only when the host
            // reports one, so null means "no check box" rather than "unchecked".
            if (Module1.SimpleListControl_HasCheckState(UiControl(), row, column))
            {
                // The native state goes through ConvertCheckState, so the managed
                // and native enum values do not need to line up one to one.
                result = Module1.ConvertCheckState(Module1.SimpleListControl_GetCheckState(UiControl(), row, column));
            }
            // Unlike the sibling getters, no GC.KeepAlive(this) follows, so the object is kept
            // alive only by the KeepAlive call.
            KeepAlive();
            return result;
        }

        /// <summary>
        /// Определяет, задано ли выравнивление (горизонтальное положение содержимого ячеек) по умолчанию для указанной
        /// колонки списка.
        /// </summary>
        /// <param name="column">Порядковый номер колонки.</param>
        /// <returns>
        /// Значение <c>true</c>, если выравнивание по умолчанию для указанной колонки задано, иначе <c>false</c>.
        /// </returns>
        public unsafe bool HasDefaultAlignment(int column)
        {
            bool result = Module1.SimpleListControl_HasDefaultAlignment(UiControl(), column);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Возвращает значение выравнивания (горизонтальное положение содержимого ячеек) по умолчанию для указанной
        /// колонки списка.
        /// </summary>
        /// <param name="column">Порядковый номер колонки.</param>
        /// <returns>
        /// Одна из констант перечисления <see cref="ListItemAlignment"/>.
        /// </returns>
        public unsafe ListItemAlignment GetDefaultAlignment(int column)
        {
            // The native enum is cast by value, so both alignment enums must keep matching
            // numbers.
            NativeApi.ListItemAlignment result = Module1.SimpleListControl_GetDefaultAlignment(UiControl(), column);
            KeepAlive();
            GC.KeepAlive(this);
            return (ListItemAlignment)result;
        }

        /// <summary>
        /// Определяет, задано ли выравнивание для ячейки.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <param name="column">Порядковый номер колонки.</param>
        /// <returns>
        /// Значение <c>true</c>, если выравнивание содержимого ячейки задано, иначе <c>false</c>.
        /// </returns>
        public unsafe bool HasAlignment(int row, int column)
        {
            // Tells whether the cell has its own alignment rather than falling back to the column
            // default given by GetDefaultAlignment.
            bool result = Module1.SimpleListControl_HasAlignment(UiControl(), row, column);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Возвращает значение выравнивания для ячейки.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <param name="column">Порядковый номер колонки.</param>
        /// <returns>
        /// Одна из констант перечисления <see cref="ListItemAlignment"/>.
        /// </returns>
        public unsafe ListItemAlignment GetAlignment(int row, int column)
        {
            NativeApi.ListItemAlignment result = Module1.SimpleListControl_GetAlignment(UiControl(), row, column);
            KeepAlive();
            GC.KeepAlive(this);
            return (ListItemAlignment)result;
        }

        /// <summary>
        /// Устанавливает содержимое заголовка простого списка, если список имеет одну колонку.
        /// </summary>
        /// <param name="content">Новое содержимое заголовка, значения в ячейках колонки перезаписываются.</param>
        /// <exception cref="InvalidOperationException">Список имеет более одной колонки.</exception>
        /// <remarks>
        /// Метод удобен для однокомпонентных списков. При этом используется размещение списка таким образом,
        /// что заголовок в заданной колонке совпадает с общим заголовком списка.
        /// </remarks>
        public void SetHeader(object content)
        {
            // Exactly one column is required; zero columns throws as well.
            if (ColumnCount != 1)
                throw new InvalidOperationException();
            SetHeader(0, content);
        }

        /// <summary>
        /// Устанавливает содержимое ячеек заголовка простого списка.
        /// </summary>
        /// <param name="content">Новое содержимое ячеек заголовка, значения в ячейках перезаписываются.</param>
        public void SetHeaders(params object[] content)
        {
            // The cast picks the IList overload so the call does not recurse into itself.
            SetHeaders((IList)content);
        }

        /// <summary>
        /// Устанавливает содержимое ячеек заголовка простого списка.
        /// </summary>
        /// <param name="content">Новое содержимое ячеек заголовка, значения в ячейках перезаписываются.</param>
        /// <exception cref="InvalidOperationException">
        /// Длина списка <paramref name="content"/> не равна числу колонок в списке.
        /// </exception>
        public void SetHeaders(IList content)
        {
            int colCount = ColumnCount;
            if (content != null)
            {
                // Unlike SetRowContent, a non-null empty list also throws unless the column count
                // is 0; only null clears every header.
                if (colCount != content.Count)
                    throw new InvalidOperationException();
            }
            for (int i = 0; i < colCount; ++i)
            {
                object header;
                if (content != null)
                    header = content[i];
                else
                    header = null;
                // With null content each header is set to null, which clears all headers.
                SetHeader(i, header);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Возвращает признак, является ли указанная колонка в простом списке древовидной.
        /// </summary>
        /// <param name="column">Колонка.</param>
        /// <returns>
        /// Значение <c>true</c>, если указанная колонка в простом списке древовидная, иначе <c>false</c>.
        /// </returns>
        public unsafe bool IsColumnTree(int column)
        {
            bool result = Module1.SimpleListControl_IsColumnTree(UiControl(), column);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Устанавливает признак, является ли указанная в простом списке колонка древовидной.
        /// </summary>
        /// <param name="column">Колонка.</param>
        /// <param name="isTree">
        /// Значение <c>true</c>, чтобы отображать ребёнка-иерархию в указанной колонке, иначе <c>false</c>.
        /// </param>
        public unsafe void SetColumnTree(int column, bool isTree)
        {
            Module1.SimpleListControl_SetColumnTree(UiControl(), column, isTree);
            KeepAlive();
        }

        /// <summary>
        /// Возвращает ширину колонки в простом списке в коэффициентах.
        /// </summary>
        /// <param name="column">Колонка.</param>
        /// <returns>
        /// Ширина колонки в простом списке в коэффициентах.
        /// </returns>
        /// <seealso cref="SetWidthCoefficient"/>
        public unsafe double GetWidthCoefficient(int column)
        {
            // The coefficient is a relative width, compared with the other columns' coefficients
            // rather than a pixel size.
            double result = Module1.SimpleListControl_GetWidthCoefficient(UiControl(), column);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Устанавливает ширину колонки в простом списке в коэффициентах.
        /// </summary>
        /// <param name="column">Колонка.</param>
        /// <param name="widthCoefficient">Новый коэффициент ширины колонки.</param>
        /// <seealso cref="GetWidthCoefficient"/>
        public unsafe void SetWidthCoefficient(int column, double widthCoefficient)
        {
            Module1.SimpleListControl_SetWidthCoefficient(UiControl(), column, widthCoefficient);
            KeepAlive();
        }

        /// <summary>
        /// Добавляет новые строки в простой список.
        /// </summary>
        /// <param name="pos">Строка, перед которой будет произведена вставка. Если свойство равно  -1, новые строки
        /// добавляются в конец списка.</param>
        /// <param name="count">Число добавляемых строк.</param>
        /// <remarks>
        /// После вставки строк в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void InsertRows(int pos, int count)
        {
            // pos -1 appends at the end, following the parameter docs; other values are passed to
            // the host unchecked.
            Module1.SimpleListControl_InsertRows(UiControl(), pos, count);
            KeepAlive();
        }

        /// <summary>
        /// Добавляет новую строку в простой список, в котором содержится более чем одна колонка.
        /// </summary>
        /// <param name="pos">Строка, перед которой будет произведена вставка. Если свойство равно  -1, новая строка
        /// добавляются в конец списка.</param>
        /// <param name="data">Содержимое ячеек добавленной строки.</param>
        /// <exception cref="InvalidOperationException">
        /// Длина <paramref name="data"/> не равна числу колонок в простом списке.
        /// </exception>
        public void InsertRow(int pos, params object[] data)
        {
            InsertRow(pos, (IList)data);
        }

        /// <summary>
        /// Добавляет новую строку в простой список, в котором содержится более чем одна колонка.
        /// </summary>
        /// <param name="pos">Строка, перед которой будет произведена вставка. Если свойство равно  -1, новая строка
        /// добавляются в конец списка.</param>
        /// <param name="data">Содержимое ячеек добавленной строки. Число элементов в массиве должен совпадать
        /// с числом колонок в простом списке.</param>
        /// <exception cref="InvalidOperationException">
        /// Длина <paramref name="data"/> не равна числу колонок в простом списке.
        /// </exception>
        /// <remarks>
        /// После вставки строки в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void InsertRow(int pos, IList data)
        {
            int count;
            if (data != null)
                count = data.Count;
            else
                count = 0;
            // An empty or null list inserts a blank row, and the column count is read only when
            // there are values to compare.
            if (count != 0 && ColumnCount != count)
                throw new InvalidOperationException();
            // Any negative position, not only -1, is turned into RowCount, so the row goes at the
            // end and its index is known for the SetContent calls below.
            if (pos < 0)
                pos = RowCount;
            // The row is inserted before any cell is filled, and handlers fired by the insertion
            // see an empty row.
            Module1.SimpleListControl_InsertRows(UiControl(), pos, 1);
            KeepAlive();
            // Loops count times, and count is 0 when data is null, so data is never indexed when
            // null.
            for (int i = 0; i < count; ++i)
            {
                SetContent(pos, i, data[i]);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Добавляет новую строку в простой список, в котором только одна колонка.
        /// </summary>
        /// <param name="pos">Строка, перед которой будет произведена вставка. Если свойство равно  -1, новая строка
        /// добавляются в конец списка.</param>
        /// <param name="data">Содержимое ячеек добавленной строки.</param>
        /// <exception cref="InvalidOperationException">
        /// Список содержит более одной колонки.
        /// </exception>
        /// <remarks>
        /// После вставки строки в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void InsertRow(int pos, object data)
        {
            // A null value is allowed whatever the column count and gives an empty row; only a
            // non-null value needs exactly one column.
            if (data != null && ColumnCount != 1)
                throw new InvalidOperationException();
            // The negative position is resolved to RowCount here, because SetContent below needs a
            // real row index.
            if (pos < 0)
                pos = RowCount;
            Module1.SimpleListControl_InsertRows(UiControl(), pos, 1);
            KeepAlive();
            if (data != null)
                SetContent(pos, 0, data);
        }

        /// <summary>
        /// Добавляет новую строку в простой список, в котором только одна колонка.
        /// </summary>
        /// <param name="pos">Строка, перед которой будет произведена вставка. Если свойство равно  -1, новая строка
        /// добавляются в конец списка.</param>
        /// <remarks>
        /// После вставки строки в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void InsertRow(int pos)
        {
            // Unlike the overloads with data, pos is passed through unchanged, so a negative
            // position is left for the native call to interpret.
            Module1.SimpleListControl_InsertRows(UiControl(), pos, 1);
            KeepAlive();
        }

        /// <summary>
        /// Добавляет новые строки в конец простого списка, для которых в дальнейшем следует установить содержимое. 
        /// </summary>
        /// <param name="count">Число добавляемых строк.</param>
        /// <remarks>
        /// После добавления строк в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void AddRows(int count)
        {
            // -1 is the append position the InsertRows docs describe.
            Module1.SimpleListControl_InsertRows(UiControl(), -1, count);
            KeepAlive();
        }

        /// <summary>
        /// Добавляет новую строку в конец простого списка, в котором содержится более чем одна колонка.
        /// </summary>
        /// <param name="data">Содержимое ячеек добавленной строки.</param>
        /// <remarks>
        /// <para>Число параметров метода должно быть равно количеству колонок в списке.</para>
        /// <para>После вставки строки в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.</para>
        /// </remarks>
        public void AddRow(params object[] data)
        {
            // The cast to IList makes the call use the multi-value InsertRow overload instead of
            // the single-object one, which would treat the array as one value.
            InsertRow(-1, (IList)data);
        }

        /// <summary>
        /// Добавляет новую строку в конец простого списка, в котором содержится более чем одна колонка.
        /// </summary>
        /// <param name="data">Содержимое ячеек добавленной строки.</param>
        /// <remarks>
        /// <para>Число элементов списка должно быть равно количеству колонок в списке.</para>
        /// <para>После вставки строки в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.</para>
        /// </remarks>
        public void AddRow(IList data)
        {
            // A null list adds one empty row, because InsertRow treats null as zero values.
            InsertRow(-1, data);
        }

        /// <summary>
        /// Добавляет новую строку в конец простого списка, в котором только одна колонка.
        /// </summary>
        /// <param name="data">Содержимое добавленной строки.</param>
        /// <exception cref="InvalidOperationException">
        /// Список содержит более одной колонки.
        /// </exception>
        /// <remarks>
        /// <para>После вставки строк в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.</para>
        /// </remarks>
        public void AddRow(Object data)
        {
            // A null value adds an empty row for any column count; a non-null one needs exactly
            // one column.
            InsertRow(-1, data);
        }

        /// <summary>
        /// Добавляет новую строку в конец простого списка, для которой в дальнейшем следует установить содержимое.
        /// </summary>
        /// <remarks>
        /// После добавления строки в список могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void AddRow()
        {
            Module1.SimpleListControl_InsertRows(UiControl(), -1, 1);
            KeepAlive();
        }

        /// <summary>
        /// Удаляет строку из простого списка.
        /// </summary>
        /// <param name="pos">Позиция в списке.</param>
        /// <param name="count">Число удаляемых строк.</param>
        /// <remarks>
        /// После удаления строк из списка могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void RemoveRows(int pos, int count)
        {
            Module1.SimpleListControl_RemoveRows(UiControl(), pos, count);
            KeepAlive();
        }

        /// <summary>
        /// Удаляет одну строку из простого списка.
        /// </summary>
        /// <param name="pos">Удаляемая строка.</param>
        /// <remarks>
        /// После удаления строки из списка могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        public unsafe void RemoveRow(int pos)
        {
            Module1.SimpleListControl_RemoveRows(UiControl(), pos, 1);
            KeepAlive();
        }

        /// <summary>
        /// Удаляет все строки из списка.
        /// </summary>
        /// <remarks>
        /// После удаления из списка могут вызываться обработчики событий, ассоцируемых со списком, - например, 
        /// <see cref="ListControl.SelectionChanged"/>, <see cref="ListControl.ItemHighlighted"/> и другие.
        /// </remarks>
        /// <seealso cref="InsertRow()"/>
        public unsafe void RemoveAll()
        {
            Module1.SimpleListControl_RemoveAll(UiControl());
            KeepAlive();
        }

        /// <summary>
        /// Устанавливает ширину всех колонок в простом списке в коэффициентах.
        /// </summary>
        /// <param name="widthCoefficients">Список новых коэффициентов ширины колонок.</param>
        /// <seealso cref="SetWidthCoefficient"/>
        public void SetWidthCoefficients(IList<double> widthCoefficients)
        {
            // ToArray is called directly on the argument, so a null list throws
            // ArgumentNullException; the array overload it calls is defined in another part of
            // this class.
            SetWidthCoefficients(widthCoefficients.ToArray());
        }

        /// <summary>
        /// Устанавливает значение идентификатора строки списка.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <param name="id">Идентификатор строки.</param>
        /// <remarks>
        /// <para>Если в списке включён режим назначения идентификаторов (<see cref="ListControl.IsIdMappingOn" /> равно
        /// <c>true</c>), каждая строка списка автоматически получает уникальный идентификатор. Назначенный идентификатор можно получить
        /// с помощью метода <see cref="GetRowId"/>.</para>
        /// <para>Чтобы получить порядковый номер строки по её идентификатору, используется метод <see cref="ListControl.GetRowById"/>.</para>
        /// </remarks>
        public unsafe void SetRowId(int row, long id)
        {
            Module1.SimpleListControl_SetRowId(UiControl(), row, id);
            KeepAlive();
        }

        /// <summary>
        /// Возвращает идентификатор строки списка.
        /// </summary>
        /// <param name="row">Порядковый номер строки.</param>
        /// <returns>Идентификатор строки списка.</returns>
        /// <remarks>
        /// Если в списке включён режим назначения идентификаторов (<see cref="ListControl.IsIdMappingOn"/> равно
        /// <c>true</c>), каждая строка списка автоматически получает уникальный идентификатор.
        /// Чтобы получить порядковый номер строки по её идентификатору, используется метод <see cref="ListControl.GetRowById"/>.
        /// Назначить идентификатор, если он не был назначен автоматически, можно с помощью метода <see cref="SetRowId"/>.
        /// </remarks>
        public unsafe long GetRowId(int row)
        {
            long result = Module1.SimpleListControl_GetRowId(UiControl(), row);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Устанавливает родителя для строки списка.
        /// </summary>
        /// <param name="row">Номер строки или идентификатор строки.</param>
        /// <param name="parent">Номер строки или идентификатор родительской строки.</param>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в простом списке.
        /// Идентификаторы строк могут устанавливаться как автоматически (если свойство <see cref="ListControl.IsIdMappingOn"/> включено),
        /// так и присваиваться с помощью метода <see cref="SetRowId"/>.
        /// </remarks>
        /// <seealso cref="ListControl.IsHierarchyOn"/>
        /// <seealso cref="GetParentRow"/>
        public unsafe void SetParentRow(int row, int parent)
        {
            // This overload takes row positions for both rows; SetParentRowId takes the parent's
            // id instead.
            Module1.SimpleListControl_SetParentRow(UiControl(), row, parent);
            KeepAlive();
        }

        /// <summary>
        /// Устанавливает родителя для строки.
        /// </summary>
        /// <param name="row">Номер строки или идентификатор строки.</param>
        /// <param name="rowId">Идентификатор родительской строки.</param>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в простом списке.
        /// Идентификаторы строк могут устанавливаться как автоматически (если свойство <see cref="ListControl.IsIdMappingOn"/> включено),
        /// так и присваиваться с помощью метода <see cref="SetRowId"/>.
        /// </remarks>
        /// <seealso cref="ListControl.IsHierarchyOn"/>
        public unsafe void SetParentRowId(int row, long rowId)
        {
            Module1.SimpleListControl_SetParentRowId(UiControl(), row, rowId);
            KeepAlive();
        }

        /// <summary>
        /// Возвращает номер строки в простом списке, которая является родительской для строки
        /// <paramref name="row"/>.
        /// </summary>
        /// <param name="row">Номер строки или идентификатор строки.</param>
        /// <returns>
        /// Номер строки в списке, которая является родительской для строки <paramref name="row"/>.
        /// Если родитель не задан, возвращает -1.
        /// </returns>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в простом списке.
        /// Идентификаторы строк могут устанавливаться как автоматически (если свойство <see cref="ListControl.IsIdMappingOn"/> включено),
        /// так и присваиваться с помощью метода <see cref="SetRowId"/>.
        /// </remarks>
        /// <seealso cref="ListControl.IsHierarchyOn"/>
        /// <seealso cref="SetParentRow"/>
        public unsafe int GetParentRow(int row)
        {
            // Returns -1 when the row has no parent, as the method docs state.
            int result = Module1.SimpleListControl_GetParentRow(UiControl(), row);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        internal unsafe NativeApi.SimpleListControl* UiControl()
        {
            // Hides ListControl.UiControl with a cast of the same native pointer to the
            // simple-list type. Which version runs depends on the static type at the call, so
            // calls in this class reach the SimpleListControl entry points.
            return (NativeApi.SimpleListControl*)GetUiObject();
        }
    }
}
