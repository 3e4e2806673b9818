using System;
using System.Collections.Generic;

using NativeApi;

using SelroLia.Dialogs.Internal;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Список элементов.
    /// </summary>
    public partial class ListControl : BaseControl, IToolButtonHost, ISelectedRowHost
    {
        /// <summary>
        /// Each event gets its own lazily created storage, left null until a handler is first
        /// attached, so a control nobody listens to keeps no event state.
        /// </summary>
        private EventStorage<ListControlSelectionChangedEventArgs> _esSelectionChanged = null;
        private EventStorage<ListControlHighlightEventArgs> _esItemHighlighted = null;
        private EventStorage<ListControlItemExpandChangedEventArgs> _esItemExpandChanged = null;
        private EventStorage<ListControlIconClickedEventArgs> _esIconClicked = null;
        private EventStorage<ListControlContextMenuOpeningEventArgs> _esContextMenuOpening = null;
        private EventStorage<ListControlContextMenuClickedEventArgs> _esContextMenuClicked = null;
        private EventStorage<ListControlCellEditEventArgs> _esCellEditBegin = null;
        private EventStorage<ListControlCellEditEventArgs> _esCellEditEnd = null;
        /// <summary>
        /// The model and the cached buttons below are filled on demand; the native control stays
        /// the source of truth for every value these fields mirror.
        /// </summary>
        private ListControlModel _model;
        /// <summary>
        /// Cache of managed button wrappers indexed by native button position. A null slot means no
        /// wrapper has been built for that position yet; the whole list stays null until a button
        /// is first requested.
        /// </summary>
        private List<ListControlButton> _underlyingButtons;
        /// <summary>
        /// Set while this class itself changes a native button, so that a change notice the host
        /// raises in response can be told apart from a change made by the user.
        /// </summary>
        private bool _blockNotifications;

        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="ListControl"/>.
        /// </summary>
        public ListControl()
            : this((string)null)
        {
        }


        /// <summary>
        /// Устанавливает значение, определяющее, как реагирует список на выделения строк.
        /// </summary>
        /// <seealso cref="SelectedRows"/>
        /// <seealso cref="SelectedRow"/>
        public unsafe ListControlSelectionMode SelectionMode
        {
            // Write-only: the value goes straight to the native control and nothing is kept on the
            // managed side, so there is no getter to read it back.
            set
            {
                // The managed enum is cast to the native enum by its numeric value, so the two
                // enums must keep identical member values.
                Module1.ListControl_SetSelectionMode(UiControl(), (NativeApi.ListControlSelectionMode)value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Возвращает коллекцию выделенных строк.
        /// </summary>
        public SelectedRowCollection SelectedRows
        {
            get
            {
                // Built once on first access and reused, so every caller sees the same collection
                // bound to this control.
                if (_selectedRows == null)
                    _selectedRows = new SelectedRowCollection(this);
                return _selectedRows;
            }
        }

        /// <summary>
        /// Возвращает или устанавливает текущую выделенную строку.
        /// </summary>
        public unsafe int SelectedRow
        {
            get
            {
                // The -1 passed here is the value the native call falls back to when it has no
                // selected row to report, so callers should treat -1 as "no selection".
                int result = Module1.ListControl_GetSelectedRow(UiControl(), -1);
                KeepAlive();
                // Keeps this object reachable until the native call has returned, so a finalizer
                // cannot release the native control while the pointer from UiControl is still in
                // use.
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.ListControl_SetSelectedRow(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Возвращает коллекцию кнопок.
        /// </summary>
        public ListControlButtonCollection Buttons
        {
            get
            {
                // Created lazily and cached; the collection holds a reference back to this
                // control.
                if (_buttons == null)
                    _buttons = new ListControlButtonCollection(this);
                return _buttons;
            }
        }

        /// <summary>
        /// Возвращает коллекцию редакторов.
        /// </summary>
        public ListControlEditorCollection Editors
        {
            get
            {
                if (_editors == null)
                    _editors = new ListControlEditorCollection(this);
                return _editors;
            }
        }

        /// <summary>
        /// Устанавливает способ редактирования ячеек в методе <see cref="BeginCellEditing"/>.
        /// </summary>
        /// <value>
        /// Одна из констант перечисления <see cref="ListControlEditMode"/>.
        /// </value>
        public unsafe ListControlEditMode EditMode
        {
            set
            {
                // Only affects cells opened later through BeginCellEditing; nothing is stored on
                // the managed side.
                Module1.ListControl_SetEditMode(UiControl(), (NativeApi.ListControlEditMode)value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Начинает редактирования ячейки в списке.
        /// </summary>
        /// <param name="row">Строка.</param>
        /// <param name="column">Колонка.</param>
        /// <returns>
        /// Значение <c>true</c>, если редактирование ячейки начато, иначе <c>false</c>.
        /// </returns>
        /// <seealso cref="EditMode"/>
        public unsafe bool BeginCellEditing(int row, int column)
        {
            // The result reports whether the host actually started editing, so a false return
            // means no edit is in progress and no end-edit step should follow.
            bool result = Module1.ListControl_BeginCellEditing(UiControl(), row, column);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Завершает редактирование ячейки в списке.
        /// </summary>
        /// <returns>
        /// Значение <c>true</c>, если редактирование ячейки было завершено, иначе <c>false</c>.
        /// </returns>
        public unsafe bool EndCellEditing()
        {
            // Returns false when the host did not close an edit, for example when none was open.
            bool result = Module1.ListControl_EndCellEditing(UiControl());
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Возвращает признак, производится ли в данный момент обновление данных списка.
        /// </summary>
        /// <remarks>
        /// Обновление данных списка выполняется при определении области обновления методом <see cref="StartChangesScope"/>.
        /// </remarks>
        public unsafe bool IsInChangesScope
        {
            get
            {
                // True both inside a scope opened by StartChangesScope and inside one the control
                // opens around its own event handlers.
                bool result = Module1.ListControl_IsInChangesScope(UiControl());
                KeepAlive();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Определяет область внесения изменений в список.
        /// </summary>
        /// <returns>
        /// Объект, управляющий областью изменений.
        /// Для завершения области обновления списка, необходимо уничтожить данный объект вызовом метода <see cref="IDisposable.Dispose"/>.
        /// </returns>
        /// <remarks>
        /// Определение области обновления является необязательным, однако его использование позволяет значительно ускорить
        /// внесение изменений в список.
        /// </remarks>
        /// <example>
        /// Пример явного определения области обновления списка:
        /// <code language="C#">
        /// ListControl list = Dialog.GetControl&lt;ListControl&gt;("list");
        /// 
        /// // Обработка метода вызовем явно
        /// using (list.StartChangesScope())
        /// {
        ///     // Отключим кнопки
        ///     list.Buttons["add"].Enabled = false;
        ///     list.Buttons["delete"].Enabled = false;
        /// }
        /// // Обработка метода будет выполнена
        /// </code>
        /// Пример неявного определения области обновления списка при обработке события в контроле:
        /// <code language="C#">
        /// ListControl list = Dialog.GetControl&lt;ListControl&gt;("list");
        /// list.SelectionChanged +=
        /// delegate(object sender, ListControlSelectionChangedEventArgs e)
        /// {
        ///     // Отключим кнопки
        ///     list.Buttons["add"].Enabled = false;
        ///     list.Buttons["delete"].Enabled = false;
        /// };
        /// // Будет автоматически определена область обновления списка,
        /// // которая будет продолжаться до выхода из делегата
        /// </code>
        /// </example>
        public IDisposable StartChangesScope()
        {
            // The returned object ends the scope when disposed, so it must be disposed, typically
            // with a using block; until then, changes are batched by the host.
            return new Internal.ListControlChangesScope(this);
        }

        /// <summary>
        /// Устанавливает способ отображения линий сетки.
        /// </summary>
        /// <value>
        /// Одна из констант перечисления <see cref="SelroLia.Dialogs.GridLinesVisibility"/>.
        /// </value>
        /// <remarks>
        /// Линии сетки - вертикальные и горизонтальные линии, разделяющие ячейки списка.
        /// </remarks>
        /// <seealso cref="SelroLia.Dialogs.GridLinesVisibility"/>
        public unsafe GridLinesVisibility GridLinesVisibility
        {
            set
            {
                Module1.ListControl_SetGridLinesVisibility(UiControl(), (NativeApi.GridLinesVisibility)value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Определяет, будет ли производиться отображение заголовка списка.
        /// </summary>
        /// <value>
        /// Значение <c>true</c>, если заголовок списка будет отображаться, в противном случае - <c>false</c>.
        /// </value>
        public unsafe bool IsColumnsHeaderVisible
        {
            set
            {
                Module1.ListControl_SetColumnsHeaderVisible(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Устанавливает значение, включён ли в списке режим назначения уникальных идентификаторов.
        /// </summary>
        /// <remarks>
        /// При включённом режиме назначения идентификаторов каждая строка списка автоматически получает уникальный
        /// идентификатор.
        /// </remarks>
        /// <seealso cref="SetRowId"/>
        /// <seealso cref="GetRowById"/>
        public unsafe bool IsIdMappingOn
        {
            set
            {
                // Row ids are assigned by the native control once this is on; GetRowById and the
                // id-based overloads below depend on it.
                Module1.ListControl_SetIdMappingOn(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Устанавливает значение, включена ли в списке возможность устанавливать между его строками
        /// иерархические отношения родитель-ребёнок.
        /// </summary>
        /// <remarks>
        /// <para>При включённом режиме иерархии между строками списка в нём могут отображаться древовидные структуры.</para>
        /// <para>Иерархия взаимоотношений между строками определяется идентификаторами; аналогично, она может
        /// управляться с помощью номеров строк.</para>
        /// </remarks>
        /// <seealso cref="IsIdMappingOn"/>
        /// <seealso cref="SetExpanded"/>
        /// <seealso cref="IsExpanded"/>
        public unsafe bool IsHierarchyOn
        {
            set
            {
                // The SetExpanded, IsExpanded and ExpandAllTheWayTo methods act on a tree only
                // while this is on.
                Module1.ListControl_SetHierarchyOn(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Устанавливает значение, растягивается ли список по высоте в форме, если форма сама
        /// изменяется по высоте.
        /// </summary>
        /// <remarks>
        /// При включённом значении свойства список будет растягиваться по высоте в форме при увеличении
        /// размера формы по высоте.
        /// </remarks>
        public unsafe bool IsStretchHeight
        {
            set
            {
                Module1.ListControl_SetStretchHeight(UiControl(), value);
                KeepAlive();
            }
        }

        /// <summary>
        /// Возвращает порядковый номер строки списка, которой соответствует указанный идентификатор.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Порядковый номер строки.</returns>
        /// <remarks>
        /// Если в списке включён режим назначения идентификаторов (<see cref="IsIdMappingOn" /> равно <c>true</c>),
        /// каждая строка списка автоматически получает уникальный идентификатор. Назначенный идентификатор можно получить
        /// с помощью метода <see cref="GetRowId"/>.
        /// Чтобы получить порядковый номер строки по её идентификатору, используется метод <see cref="GetRowById"/>.
        /// </remarks>
        /// <seealso cref="IsIdMappingOn"/>
        /// <seealso cref="SetRowId"/>
        /// <seealso cref="GetRowId"/>
        public unsafe int GetRowById(long id)
        {
            // The id form works only with id mapping on or ids set through SetRowId; what comes
            // back for an unknown id is decided by the native call.
            int result = Module1.ListControl_GetRowById(UiControl(), id);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Возвращает признак, раскрыты ли ветви списка для указанного ребёнка.
        /// </summary>
        /// <param name="rowId">Идентификатор ребёнка.</param>
        /// <returns>
        /// Значение <c>true</c>, если ветви под указанной строкой раскрыты, в противном случае - <c>false</c>.
        /// </returns>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="SetExpanded(long,bool)"/>
        /// <seealso cref="ExpandAllTheWayTo(long)"/>
        public unsafe bool IsExpanded(long rowId)
        {
            // This overload takes a row id; the int overload below takes a row position. The two
            // differ only by parameter type, so an int argument binds to the position form unless
            // it is cast to long.
            bool result = Module1.ListControl_IsExpanded(UiControl(), rowId);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Возвращает признак, раскрыты ли ветви списка для указанного ребёнка.
        /// </summary>
        /// <param name="row">Порядковый номер ребёнка.</param>
        /// <returns>
        /// Значение <c>true</c>, если ветви под указанной строкой раскрыты, в противном случае - <c>false</c>.
        /// </returns>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="SetExpanded(int,bool)"/>
        /// <seealso cref="ExpandAllTheWayTo(int)"/>
        public unsafe bool IsExpanded(int row)
        {
            // Row-position overload: the int type of the argument picks the native call for
            // positions rather than ids.
            bool result = Module1.ListControl_IsExpanded(UiControl(), row);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Раскрывает ветвь списка для указанного ребёнка.
        /// </summary>
        /// <param name="rowId">Идентификатор ребёнка.</param>
        /// <param name="expanded">
        /// Значение <c>true</c>, чтобы раскрыть ветвь списка, либо <c>false</c>, чтобы закрыть ветвь списка.
        /// </param>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="IsExpanded(long)"/>
        /// <seealso cref="ExpandAllTheWayTo(long)"/>
        public unsafe void SetExpanded(long rowId, bool expanded)
        {
            // Row-id overload; passing an int here would select the row-position version instead.
            Module1.ListControl_SetExpanded(UiControl(), rowId, expanded);
            KeepAlive();
        }

        /// <summary>
        /// Раскрывает ветвь списка для указанного ребёнка.
        /// </summary>
        /// <param name="row">Порядковый номер ребёнка.</param>
        /// <param name="expanded">
        /// Значение <c>true</c>, чтобы раскрыть ветвь списка, либо <c>false</c>, чтобы закрыть ветвь списка.
        /// </param>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="IsExpanded(int)"/>
        /// <seealso cref="ExpandAllTheWayTo(int)"/>
        public unsafe void SetExpanded(int row, bool expanded)
        {
            Module1.ListControl_SetExpanded(UiControl(), row, expanded);
            KeepAlive();
        }

        /// <summary>
        /// Раскрывает все ветви списка до указанного ребёнка.
        /// </summary>
        /// <param name="rowId">Идентификатор ребёнка.</param>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="IsExpanded(long)"/>
        /// <seealso cref="SetExpanded(long,bool)"/>
        public unsafe void ExpandAllTheWayTo(long rowId)
        {
            // Opens every ancestor of the row so that it becomes visible; the row's own branch is
            // not opened by this call.
            Module1.ListControl_ExpandAllTheWayTo(UiControl(), rowId);
            KeepAlive();
        }

        /// <summary>
        /// Раскрывает все ветви списка до указанного ребёнка.
        /// </summary>
        /// <param name="row">Порядковый номер ребёнка.</param>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="IsExpanded(long)"/>
        /// <seealso cref="SetExpanded(long,bool)"/>
        public unsafe void ExpandAllTheWayTo(int row)
        {
            Module1.ListControl_ExpandAllTheWayTo(UiControl(), row);
            KeepAlive();
        }

        /// <summary>
        /// Закрывает все ветви списка.
        /// </summary>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="SetExpanded(long,bool)"/>
        /// <seealso cref="SetExpanded(int,bool)"/>
        public unsafe void CollapseAll()
        {
            Module1.ListControl_CollapseAll(UiControl());
            KeepAlive();
        }

        /// <summary>
        /// Раскрывает все ветви списка.
        /// </summary>
        /// <remarks>
        /// Метод предназначен для работы с иерархической схемой отображения данных в списке.
        /// </remarks>
        /// <seealso cref="IsHierarchyOn"/>
        /// <seealso cref="SetExpanded(long,bool)"/>
        /// <seealso cref="SetExpanded(int,bool)"/>
        public unsafe void ExpandAll()
        {
            Module1.ListControl_ExpandAll(UiControl());
            KeepAlive();
        }

        internal unsafe NativeApi.ListControl* UiControl()
        {
            // The base class keeps one native object, and it is reinterpreted here as a list
            // control. SimpleListControl hides this method with its own cast of the same pointer.
            return (NativeApi.ListControl*)GetUiObject();
        }

        /// <summary>
        /// Forwards directly to the native selection with no managed state, so the selected-row
        /// collection always reflects the host's view of the selection.
        /// </summary>
        internal virtual unsafe bool AddSelectedRow(int row)
        {
            bool result = Module1.ListControl_AddSelectedRow(UiControl(), row);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The explicit interface methods delegate to the virtual internal ones so that derived
        /// list types can override behaviour once for both paths.
        /// </summary>
        bool ISelectedRowHost.AddSelectedRow(int row)
        {
            return AddSelectedRow(row);
        }

        internal virtual unsafe bool RemoveSelectedRow(int row)
        {
            bool result = Module1.ListControl_RemoveSelectedRow(UiControl(), row);
            GC.KeepAlive(this);
            return result;
        }

        bool ISelectedRowHost.RemoveSelectedRow(int row)
        {
            return RemoveSelectedRow(row);
        }

        internal virtual unsafe void ClearSelection()
        {
            Module1.ListControl_ClearSelection(UiControl());
            KeepAlive();
        }

        void ISelectedRowHost.ClearSelection()
        {
            ClearSelection();
        }

        internal virtual unsafe bool IsRowSelected(int row)
        {
            bool result = Module1.ListControl_IsRowSelected(UiControl(), row);
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        bool ISelectedRowHost.IsRowSelected(int row)
        {
            return IsRowSelected(row);
        }

        internal unsafe void RemoveButton(int pos)
        {
            Module1.ListControl_RemoveButton(UiControl(), pos);
            KeepAlive();
        }

        /// <summary>
        /// Gives -1 when the button is not a ListControlButton or the cache has not been built, so
        /// a button belonging to another host is never reported as found here.
        /// </summary>
        internal virtual int GetIndexOfButton(ToolButton button)
        {
            ListControlButton listButton;
            if (_underlyingButtons != null && (listButton = button as ListControlButton) != null)
            {
                // IndexOf compares references, so only the exact wrapper cached by GetButton
                // matches; a separate wrapper for the same native button gives -1.
                int result = _underlyingButtons.IndexOf(listButton);
                GC.KeepAlive(this);
                return result;
            }
            GC.KeepAlive(this);
            return -1;
        }

        int IToolButtonHost.GetToolButtonIndex(ToolButton button)
        {
            return GetIndexOfButton(button);
        }

        internal unsafe int GetButtonCount()
        {
            int result = Module1.ListControl_GetButtonCount(UiControl());
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The position must be below the native button count: EnsureUnderlyingButtons sizes the
        /// cache to that count, and a larger position throws from the List indexer.
        /// </summary>
        internal ListControlButton GetButton(int pos)
        {
            EnsureUnderlyingButtons();
            ListControlButton underlying = _underlyingButtons[pos];
            if (underlying == null)
            {
                // The wrapper starts with a snapshot of the native state read with caching off,
                // then keeps it current through the Set methods and UpdateButtonFromNative.
                underlying = new ListControlButton();
                underlying._parent = this;
                underlying._id = this.GetButtonId(pos, false);
                underlying._tooltip = this.GetButtonToolTip(pos, false);
                underlying._visible = this.GetButtonVisible(pos, false);
                underlying._enabled = this.GetButtonEnabled(pos, false);
                underlying._appearPressed = this.GetButtonAppearPressed(pos, false);
                _underlyingButtons[pos] = underlying;
            }
            GC.KeepAlive(this);
            return underlying;
        }

        internal virtual unsafe void SetButtonVisible(int pos, bool visible)
        {
            try
            {
                // Blocks notifications only for the duration of the native call; the finally block
                // resets the flag even when the call throws, so a failure cannot leave
                // notifications silenced.
                _blockNotifications = true;
                Module1.BaseControl_SetVisible((NativeApi.BaseControl*)Module1.ListControl_GetButton(UiControl(), pos), visible);
                KeepAlive();
            }
            finally
            {
                _blockNotifications = false;
            }
            // The cached wrapper is updated only after the native call succeeds, so on an
            // exception the cache still matches the host.
            if (_underlyingButtons != null)
            {
                // Only a wrapper that already exists is updated; an unbuilt slot stays null and
                // reads the fresh native value when it is built.
                ListControlButton underlying = _underlyingButtons[pos];
                if (underlying != null)
                    underlying._visible = visible;
            }
            GC.KeepAlive(this);
        }

        void IToolButtonHost.SetToolButtonVisible(int pos, bool visible)
        {
            SetButtonVisible(pos, visible);
        }

        internal virtual unsafe void SetButtonEnabled(int pos, bool enabled)
        {
            try
            {
                _blockNotifications = true;
                Module1.BaseControl_SetEnabled((NativeApi.BaseControl*)Module1.ListControl_GetButton(UiControl(), pos), enabled);
                KeepAlive();
            }
            finally
            {
                _blockNotifications = false;
            }
            if (_underlyingButtons != null)
            {
                ListControlButton underlying = _underlyingButtons[pos];
                if (underlying != null)
                    underlying._enabled = enabled;
            }
            GC.KeepAlive(this);
        }

        void IToolButtonHost.SetToolButtonEnabled(int pos, bool enabled)
        {
            SetButtonEnabled(pos, enabled);
        }

        internal virtual unsafe void SetButtonAppearPressed(int pos, bool pressed)
        {
            try
            {
                _blockNotifications = true;
                Module1.ButtonControl_SetAppearPressed((NativeApi.ButtonControl*)Module1.ListControl_GetButton(UiControl(), pos), pressed);
                KeepAlive();
            }
            finally
            {
                _blockNotifications = false;
            }
            if (_underlyingButtons != null)
            {
                ListControlButton underlying = _underlyingButtons[pos];
                if (underlying != null)
                    underlying._appearPressed = pressed;
            }
            GC.KeepAlive(this);
        }

        void IToolButtonHost.SetToolButtonAppearPressed(int pos, bool pressed)
        {
            SetButtonAppearPressed(pos, pressed);
        }

        internal virtual void SubscribeButtonClick(ToolButton button)
        {
            // The -1 passes no explicit position to the two-argument overload, which is defined in
            // another part of this class.
            this.SubscribeButtonClick(button, -1);
        }

        void IToolButtonHost.SubscribeToolButtonClick(ToolButton button)
        {
            SubscribeButtonClick(button);
        }

        internal unsafe bool GetButtonEnabled(int pos, bool allowCached)
        {
            ListControlButton underlying;
            // With allowCached, an existing wrapper answers without a native call; passing false
            // forces a read from the host, which is how wrappers are filled and refreshed.
            if (allowCached && _underlyingButtons != null && (underlying = _underlyingButtons[pos]) != null)
            {
                GC.KeepAlive(this);
                return underlying._enabled;
            }
            bool result = Module1.BaseControl_GetEnabled((NativeApi.BaseControl*)Module1.ListControl_GetButton(UiControl(), pos));
            KeepAlive();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Called when the host reports a change to a button property, identified by a numeric
        /// property code. Only wrappers that already exist are refreshed; any other code is
        /// ignored.
        /// </summary>
        internal void UpdateButtonFromNative(int pos, uint prop)
        {
            if (_underlyingButtons != null)
            {
                ListControlButton underlying = _underlyingButtons[pos];
                if (underlying != null)
                {
                    // Each case re-reads one property from the native side with caching off, so
                    // the wrapper takes the host's current value instead of its own old copy.
                    switch (prop)
                    {
                        case 108u:
                            underlying._id = this.GetButtonId(pos, false);
                            break;
                        case 105u:
                            underlying._tooltip = this.GetButtonToolTip(pos, false);
                            break;
                        case 111u:
                            underlying._visible = this.GetButtonVisible(pos, false);
                            break;
                        case 112u:
                            underlying._enabled = this.GetButtonEnabled(pos, false);
                            break;
                        case 202u:
                            underlying._appearPressed = this.GetButtonAppearPressed(pos, false);
                            break;
                    }
                    KeepAlive();
                }
            }
        }

        /// <summary>
        /// Built once: base notifications are subscribed first, then one null slot and one button
        /// subscription per native position, so later host changes can reach
        /// UpdateButtonFromNative.
        /// </summary>
        private unsafe void EnsureUnderlyingButtons()
        {
            if (_underlyingButtons == null)
            {
                SubscribeBase();
                int count = Module1.ListControl_GetButtonCount(UiControl());
                GC.KeepAlive(this);
                // The capacity is the native count read at this moment; buttons added or removed
                // natively afterwards are not reflected by this method.
                _underlyingButtons = new List<ListControlButton>(count);
                for (int pos = 0; pos < count; ++pos)
                {
                    // Insert at the end is used because a new List has Count 0 even with capacity
                    // set, so indexing would throw until the slots exist.
                    _underlyingButtons.Insert(pos, null);
                    SubscribeButton(pos);
                }
            }
        }
    }
}
