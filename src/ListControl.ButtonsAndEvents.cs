/*
 * Wires a list control to its native counterpart. The constructors create the native list, and
 * Model swaps the data model the list reads. Each event accessor registers a handler under a
 * native event name, together with a factory that wraps the raw event pointer in typed args and a
 * release callback for the native cell. Buttons are mirrored in _underlyingButtons, a cache of
 * wrappers in native order; reads prefer a cached wrapper when asked to, and setters update the
 * native button first and the cached wrapper second. The button and selected-row collections are
 * HostList adapters over the control's own methods, so their changes pass straight to the native
 * list, and ListControlChangesScope brackets a batch of changes between BeginChanges and
 * EndChanges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace SelroLia.Dialogs
{
    public partial class ListControl
    {
        /// <summary>
        /// Holds no rows of its own; it reads and changes the native selection through
        /// SelectedRowCollection.Rows.
        /// </summary>
        private SelectedRowCollection _selectedRows;
        private ListControlButtonCollection _buttons;
        private ListControlEditorCollection _editors;

        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="ListControl"/>.
        /// </summary>
        /// <param name="id">Идентификатор списка или <c>null</c>.</param>
        public ListControl(string id)
            : this(id, "ListControl")
        {
        }

        /// <summary>
        /// Creates the native list of the given toolkit type; SimpleListControl passes its own.
        /// </summary>
        internal ListControl(string id, string nativeType)
        {
            // The native object must exist before any other member runs, since every accessor here
            // goes through UiControl().
            CreateUiControl(nativeType, id);
        }

        /// <summary>
        /// Возвращает или устанавливает модель данных, строки которой показывает список.
        /// </summary>
        /// <remarks>
        /// Пока модель не задана, список показывает собственную нативную модель; свойство возвращает
        /// её как ListControlModelNative.
        /// </remarks>
        public unsafe ListControlModel Model
        {
            get
            {
                // Without a managed model, the native one is wrapped once and cached in _model, so
                // later reads return the same wrapper.
                if (_model == null)
                    _model = new ListControlModelNative(Module1.ListControl_GetModel(UiControl()));
                return KeepAliveAndReturnListControlModel(_model);
            }
            set
            {
                // A null value is passed on as a null native model. The native side is set before
                // _model, so an exception from the native call leaves the cached model unchanged.
                Module1.ListControl_SetModel(UiControl(), value == null ? null : value.UiModel());
                _model = value;
                KeepAlive();
                // Keeps the new model reachable until after the native call has taken its pointer.
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Each accessor passes AddEventHandler its storage field, the native event name, a factory
        /// that turns the raw event pointer into the typed args, and a release callback for that
        /// event's native cell. Remove only needs the field and the handler.
        /// </summary>
        public unsafe event EventHandler<ListControlSelectionChangedEventArgs> SelectionChanged
        {
            add { AddEventHandler(ref _esSelectionChanged, value, "SelectionChanged", e => new ListControlSelectionChangedEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseSelectionChangedStorage((SelectionChangedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esSelectionChanged, value); }
        }

        public unsafe event EventHandler<ListControlHighlightEventArgs> ItemHighlighted
        {
            add { AddEventHandler(ref _esItemHighlighted, value, "ItemHighlighted", e => new ListControlHighlightEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseHighlightStorage((ListHighlightEventCell*)c)); }
            remove { RemoveEventHandler(ref _esItemHighlighted, value); }
        }

        public unsafe event EventHandler<ListControlItemExpandChangedEventArgs> ItemExpandChanged
        {
            add { AddEventHandler(ref _esItemExpandChanged, value, "ItemExpandChanged", e => new ListControlItemExpandChangedEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseItemExpandStorage((ItemExpandChangedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esItemExpandChanged, value); }
        }

        public unsafe event EventHandler<ListControlIconClickedEventArgs> IconClicked
        {
            add { AddEventHandler(ref _esIconClicked, value, "IconClicked", e => new ListControlIconClickedEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseIconClickStorage((IconClickedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esIconClicked, value); }
        }

        public unsafe event EventHandler<ListControlContextMenuOpeningEventArgs> ContextMenuOpening
        {
            add { AddEventHandler(ref _esContextMenuOpening, value, "ContextMenuOpening", e => new ListControlContextMenuOpeningEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseContextMenuOpenStorage((ContextMenuOpeningEventCell*)c)); }
            remove { RemoveEventHandler(ref _esContextMenuOpening, value); }
        }

        /// <summary>
        /// Hides BaseControl.ContextMenuClicked with args that also tell the row the menu was opened on.
        /// </summary>
        public new unsafe event EventHandler<ListControlContextMenuClickedEventArgs> ContextMenuClicked
        {
            // Unlike the others, the factory casts the pointer to ControlContextMenuClickedEvent,
            // because that is the type the base args class takes.
            add { AddEventHandler(ref _esContextMenuClicked, value, "ContextMenuClicked", e => new ListControlContextMenuClickedEventArgs((NativeApi.ControlContextMenuClickedEvent*)e), c => Module1.ReleaseContextMenuClickStorage((ListContextMenuClickedEventCell*)c)); }
            remove { RemoveEventHandler(ref _esContextMenuClicked, value); }
        }

        public unsafe event EventHandler<ListControlCellEditEventArgs> CellEditBegin
        {
            // CellEditBegin and CellEditEnd share one args type and one release function, but they
            // keep separate storages and native names.
            add { AddEventHandler(ref _esCellEditBegin, value, "CellEditBegin", e => new ListControlCellEditEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseCellEditStorage((CellEditEventCell*)c)); }
            remove { RemoveEventHandler(ref _esCellEditBegin, value); }
        }

        public unsafe event EventHandler<ListControlCellEditEventArgs> CellEditEnd
        {
            add { AddEventHandler(ref _esCellEditEnd, value, "CellEditEnd", e => new ListControlCellEditEventArgs((NativeApi.BaseEvent*)e), c => Module1.ReleaseCellEditStorage((CellEditEventCell*)c)); }
            remove { RemoveEventHandler(ref _esCellEditEnd, value); }
        }

        /// <summary>
        /// The cached wrapper of the button at pos when allowCached is set and one was built, else null.
        /// </summary>
        private ListControlButton CachedButton(int pos, bool allowCached)
        {
            // Gives null when allowCached is false, when no cache exists, or when the slot is
            // empty, and every caller then reads the native button instead.
            return allowCached && _underlyingButtons != null ? _underlyingButtons[pos] : null;
        }

        internal unsafe string GetButtonId(int pos, bool allowCached)
        {
            ListControlButton cached = CachedButton(pos, allowCached);
            // Passing false for allowCached forces the native read even when a wrapper is cached;
            // InsertButton relies on this to read back the values the toolkit assigned.
            return cached != null ? cached._id : KeepAliveAndReturnString(UiBase.BaseControl_GetId(Module1.ListControl_GetButton(UiControl(), pos)));
        }

        internal unsafe string GetButtonToolTip(int pos, bool allowCached)
        {
            ListControlButton cached = CachedButton(pos, allowCached);
            return cached != null ? cached._tooltip : KeepAliveAndReturnString(Module1.ListControl_GetButtonToolTip(UiControl(), pos));
        }

        internal unsafe bool GetButtonVisible(int pos, bool allowCached)
        {
            ListControlButton cached = CachedButton(pos, allowCached);
            return cached != null ? cached._visible : KeepAliveAndReturnBool(Module1.ListControl_GetButtonVisible(UiControl(), pos));
        }

        internal unsafe bool GetButtonAppearPressed(int pos, bool allowCached)
        {
            ListControlButton cached = CachedButton(pos, allowCached);
            return cached != null ? cached._appearPressed : KeepAliveAndReturnBool(Module1.ListControl_GetButtonAppearPressed(UiControl(), pos));
        }

        /// <summary>
        /// Registers once per attached button for the native button's Clicked event, which then
        /// runs the button's Click handlers. pos -1 means: look the button up.
        /// </summary>
        internal unsafe void SubscribeButtonClick(ToolButton button, int pos)
        {
            ListControlButton listButton = button as ListControlButton;
            // A negative pos is resolved by looking the button up. If the button is not found, pos
            // stays negative and the next check returns.
            if (pos < 0)
                pos = GetIndexOfButton(button);
            // Also returns for a button that is not a ListControlButton, and when _esClick is
            // already set. So one attached button gets at most one native Clicked registration,
            // however often this is called.
            if (listButton == null || pos < 0 || listButton._esClick != null)
                return;
            // The storage wraps the button's OnClick as an ordinary handler, with this list as the
            // sender.
            EventStorage<BaseEventArgs> storage = new EventStorage<BaseEventArgs>();
            storage.control = this;
            storage.handler = (sender, e) => listButton.OnClick();
            listButton._esClick = storage;
            // The pointer of a GCHandle to the storage is the cell that the native side hands back
            // with each event; the callback below turns that cell back into the storage.
            IntPtr cell = GCHandle.ToIntPtr(GCHandle.Alloc(storage));
            storage.nativeHandlerId = UiBase.BaseControl_AddEventHandler(Module1.ListControl_GetButton(UiControl(), pos), "Clicked", cell,
                (c, e) =>
                {
                    EventStorage<BaseEventArgs> s = (EventStorage<BaseEventArgs>)GCHandle.FromIntPtr(c).Target;
                    if (s != null && s.handler != null)
                        s.handler(s.control, new BaseEventArgs((NativeApi.BaseEvent*)e));
                },
                c => Module1.ReleaseBaseEventStorage((BaseEventCell*)c));
            KeepAlive();
        }

        /// <summary>
        /// Lets the host's change notices of the button at pos reach UpdateButtonFromNative.
        /// </summary>
        internal unsafe void SubscribeButton(int pos)
        {
            Module1.ListControl_SubscribeButton(UiControl(), pos);
            KeepAlive();
        }

        /// <summary>
        /// Adds the button natively at pos and caches this very wrapper there, so Buttons hands it
        /// back. A standard button takes the toolkit's id and tooltip; any other pushes its own state.
        /// </summary>
        internal unsafe void InsertButton(int pos, ListControlButton button)
        {
            // Creates the cache if needed. It must stay aligned with the native buttons position
            // by position.
            EnsureUnderlyingButtons();
            if (button._standard.HasValue)
            {
                // The enum value is copied to a local int so that its address can be handed to
                // ResolveButtonFromState0.
                int standard = (int)button._standard.Value;
                Module1.ListControl_InsertStandardButton(UiControl(), pos, Module1.ResolveButtonFromState0((ListControlStandardButtonCell*)&standard));
            }
            else
            {
                // A custom button is created with its own id and then given its tooltip at the
                // same position.
                Module1.ListControl_InsertButton(UiControl(), pos, button._id);
                Module1.ListControl_SetButtonToolTip(UiControl(), pos, button._tooltip);
            }
            KeepAlive();
            // The wrapper enters the cache only after the native insert, at the same pos, so index
            // i of the cache and of the native list name the same button.
            _underlyingButtons.Insert(pos, button);
            button._parent = this;
            // Read back with allowCached false. For a standard button this is where the toolkit's
            // id and tooltip reach the wrapper; for a custom one it returns what was just pushed.
            button._id = GetButtonId(pos, false);
            button._tooltip = GetButtonToolTip(pos, false);
            SubscribeButton(pos);
            // Visibility, enabled and pressed state and any icon are pushed from the wrapper's
            // fields, so the native button matches the wrapper.
            SetButtonVisible(pos, button._visible);
            SetButtonEnabled(pos, button._enabled);
            SetButtonAppearPressed(pos, button._appearPressed);
            if (button._icon != null)
                ((IToolButtonHost)this).SetToolButtonIcon(pos, button._icon);
            // Click is registered natively only when the button already has Click handlers, which
            // avoids a native registration that nothing listens to.
            if (button.HasClickHandlers)
                SubscribeButtonClick(button, pos);
        }

        /// <summary>
        /// Removes the native button at pos; its wrapper leaves the cache and keeps its state detached.
        /// </summary>
        internal void RemoveButtonAt(int pos)
        {
            EnsureUnderlyingButtons();
            // Read before removal, since afterwards this cache slot belongs to the next button.
            ListControlButton button = _underlyingButtons[pos];
            // Native removal comes first and the cache second, which keeps both aligned by
            // position.
            RemoveButton(pos);
            _underlyingButtons.RemoveAt(pos);
            if (button != null)
            {
                // Clearing _esClick lets SubscribeButtonClick register the wrapper again if it is
                // later inserted into a list.
                button._parent = null;
                button._esClick = null;
            }
        }

        unsafe void IToolButtonHost.ReloadToolButtonTranslation(int pos)
        {
            Module1.ListControl_ReloadButtonTranslation(UiControl(), pos);
            KeepAlive();
        }

        unsafe void IToolButtonHost.SetToolButtonId(int pos, string id)
        {
            Module1.ListControl_SetButtonId(UiControl(), pos, id);
            KeepAlive();
            // Only an existing cached wrapper is updated. Without a cache, the next read comes
            // from the native button and already sees the new id.
            ListControlButton cached = CachedButton(pos, true);
            if (cached != null)
                cached._id = id;
        }

        unsafe void IToolButtonHost.SetToolButtonToolTip(int pos, string toolTip)
        {
            Module1.ListControl_SetButtonToolTip(UiControl(), pos, toolTip);
            KeepAlive();
            ListControlButton cached = CachedButton(pos, true);
            if (cached != null)
                cached._tooltip = toolTip;
        }

        /// <summary>
        /// An Icon carries no image data of its own: the host only learns whether the button shows one.
        /// </summary>
        unsafe void IToolButtonHost.SetToolButtonIcon(int pos, Icon icon)
        {
            Module1.ListControl_SetButtonIcon(UiControl(), pos, icon != null);
            KeepAlive();
            // The Icon object itself is kept only in the cached wrapper; the native side holds
            // just the flag.
            ListControlButton cached = CachedButton(pos, true);
            if (cached != null)
                cached._icon = icon;
        }

        unsafe int ISelectedRowHost.GetSelectedRowCount()
        {
            return KeepAliveAndReturnInt(Module1.ListControl_GetSelectedRowCount(UiControl()));
        }

        unsafe int ISelectedRowHost.GetSelectedRowAt(int pos)
        {
            return KeepAliveAndReturnInt(Module1.ListControl_GetSelectedRowAt(UiControl(), pos));
        }

        void ISelectedRowHost.ReplaceSelectedRows(IList<int> newSelectedRows)
        {
            // Replaces the selection by clearing it and then adding each row in order. An empty
            // list leaves nothing selected, and duplicate rows are passed to AddSelectedRow as
            // they come.
            ClearSelection();
            foreach (int row in newSelectedRows)
                AddSelectedRow(row);
        }
    }

    /// <summary>
    /// Кнопка списка.
    /// </summary>
    public class ListControlButton : ToolButton
    {
        /// <summary>
        /// Set only by the standard-button constructor. Whether it has a value decides, in
        /// InsertButton, whether the toolkit supplies the id and tooltip.
        /// </summary>
        internal ListControlStandardButton? _standard;
        /// <summary>
        /// The click registration on the native button while attached, null otherwise.
        /// </summary>
        internal EventStorage<BaseEventArgs> _esClick;

        public ListControlButton()
        {
        }

        public ListControlButton(string id)
        {
            _id = id;
        }

        /// <summary>
        /// A standard button: the toolkit gives its id and tooltip once it is added to a list.
        /// </summary>
        public ListControlButton(ListControlStandardButton button)
        {
            _standard = button;
        }
    }

    /// <summary>
    /// Коллекция кнопок списка.
    /// </summary>
    public class ListControlButtonCollection : Collection<ListControlButton>
    {
        /// <summary>
        /// The HostList gets count, get, insert and remove delegates, so Collection's Insert and
        /// RemoveAt go straight to InsertButton and RemoveButtonAt.
        /// </summary>
        internal ListControlButtonCollection(ListControl control)
            : base(new HostList<ListControlButton>(control.GetButtonCount, control.GetButton, control.InsertButton, control.RemoveButtonAt))
        {
        }

        /// <summary>
        /// Возвращает кнопку с указанным идентификатором или <c>null</c>, если такой нет.
        /// </summary>
        public ListControlButton this[string id] => this.FirstOrDefault(button => button.Id == id);
    }

    /// <summary>
    /// Коллекция редакторов ячеек списка.
    /// </summary>
    public class ListControlEditorCollection
    {
        internal ListControlEditorCollection(ListControl control)
        {
        }
    }

    /// <summary>
    /// Коллекция выделенных строк списка; читает и изменяет выделение в нативном списке.
    /// </summary>
    public class SelectedRowCollection : Collection<int>
    {
        internal SelectedRowCollection(ListControl control)
            : base(Rows(control))
        {
        }

        /// <summary>
        /// Takes the host interface, so the collection reaches the list only through
        /// ISelectedRowHost.
        /// </summary>
        private static IList<int> Rows(ISelectedRowHost host)
        {
            // Adding ignores pos and just selects the row; removing looks up the row at pos and
            // deselects that row. Example: with rows 2 and 5 selected, removing at 1 deselects row
            // 5.
            return new HostList<int>(host.GetSelectedRowCount, host.GetSelectedRowAt,
                (pos, row) => host.AddSelectedRow(row),
                pos => host.RemoveSelectedRow(host.GetSelectedRowAt(pos)),
                (pos, row) =>
                {
                    // Setting one item rebuilds the whole selection: the current rows are copied,
                    // the one at pos is swapped, and the whole list is applied. Example: rows [2,
                    // 5] with index 0 set to 7 give [7, 5], applied by clearing, then adding 7 and
                    // 5.
                    List<int> rows = Enumerable.Range(0, host.GetSelectedRowCount()).Select(host.GetSelectedRowAt).ToList();
                    rows[pos] = row;
                    host.ReplaceSelectedRows(rows);
                },
                host.ClearSelection);
        }
    }

    public class ListControlSelectionChangedEventArgs : BaseEventArgs
    {
        internal unsafe ListControlSelectionChangedEventArgs(NativeApi.BaseEvent* e) : base(e) { }
    }

    public class ListControlHighlightEventArgs : BaseEventArgs
    {
        internal unsafe ListControlHighlightEventArgs(NativeApi.BaseEvent* e) : base(e) { }

        /// <summary>The highlighted row, -1 when the pointer left the rows.</summary>
        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);
    }

    public class ListControlItemExpandChangedEventArgs : BaseEventArgs
    {
        internal unsafe ListControlItemExpandChangedEventArgs(NativeApi.BaseEvent* e) : base(e) { }

        /// <summary>
        /// Read from the native event on every access rather than stored, so the value depends on
        /// _uiEvent still pointing at the event.
        /// </summary>
        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);

        /// <summary>
        /// The same event pointer is cast to NativeBoolEvent to read the expanded flag.
        /// </summary>
        public unsafe bool IsExpanded => Module1.NativeBoolEvent_GetValue((NativeApi.NativeBoolEvent*)_uiEvent);
    }

    public class ListControlIconClickedEventArgs : BaseEventArgs
    {
        internal unsafe ListControlIconClickedEventArgs(NativeApi.BaseEvent* e) : base(e) { }

        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);

        public unsafe int Column => Module1.ListControlEvent_GetColumn(_uiEvent);
    }

    public class ListControlContextMenuOpeningEventArgs : BaseEventArgs
    {
        internal unsafe ListControlContextMenuOpeningEventArgs(NativeApi.BaseEvent* e) : base(e) { }

        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);

        public unsafe int Column => Module1.ListControlEvent_GetColumn(_uiEvent);
    }

    public class ListControlContextMenuClickedEventArgs : ContextMenuClickedEventArgs
    {
        /// <summary>
        /// Built from the context-menu event type so that the base class gets the pointer it
        /// expects, while Row still reads it through the common row accessor.
        /// </summary>
        internal unsafe ListControlContextMenuClickedEventArgs(NativeApi.ControlContextMenuClickedEvent* e) : base(e) { }

        /// <summary>The row the menu was opened on, -1 for none.</summary>
        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);
    }

    public class ListControlCellEditEventArgs : BaseEventArgs
    {
        internal unsafe ListControlCellEditEventArgs(NativeApi.BaseEvent* e) : base(e) { }

        public unsafe int Row => Module1.ListControlEvent_GetRow(_uiEvent);

        public unsafe int Column => Module1.ListControlEvent_GetColumn(_uiEvent);
    }

    public class MenuBarControlItemClickedEventArgs : BaseEventArgs { internal unsafe MenuBarControlItemClickedEventArgs(NativeApi.BaseEvent* e) : base(e) { } }
    public class CellInfo { }
}

namespace SelroLia.Dialogs.Internal
{
    /// <summary>
    /// A changes scope a caller opened on a list; Dispose closes it, once.
    /// </summary>
    internal class ListControlChangesScope : IDisposable
    {
        private ListControl _control;

        /// <summary>
        /// Constructing the scope begins the changes at once, so the caller must Dispose it to end
        /// them, for instance with a using block.
        /// </summary>
        internal unsafe ListControlChangesScope(ListControl control)
        {
            _control = control;
            Module1.ListControl_BeginChanges(control.UiControl());
            GC.KeepAlive(control);
        }

        public unsafe void Dispose()
        {
            // Nulling _control after the first Dispose makes any further call a no-op.
            if (_control != null)
            {
                // If the native object is already gone, EndChanges is skipped rather than called
                // on it.
                if (_control.HasUiObject())
                    Module1.ListControl_EndChanges(_control.UiControl());
                GC.KeepAlive(_control);
                _control = null;
            }
        }
    }
}
