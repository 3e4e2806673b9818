/*
 * Base for every managed wrapper around a native ApiObject. Live wrappers are chained into a
 * doubly linked list whose links are native pointers, with the static _last as its tail and
 * _listLock guarding every change. Disposal unlinks the wrapper, unsets its handle and releases
 * the native object, and DisposeAll works back from the tail. GetUiObject hands out the pointer or
 * throws once it has been released. The KeepAliveAndReturn helpers keep the wrapper reachable
 * until a native call using its pointer has returned, so the finalizer cannot release the native
 * object mid-call.
 */
namespace SelroLia.Dialogs
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using NativeApi;
    using SelroLia.Model;
    using SelroLia.Model.Units;

    public abstract partial class UiObject : IDisposable
    {
        /// <summary>
        /// Finalizer path: releases the native object if Dispose was never called. Public Dispose
        /// suppresses finalization, so this does not run after explicit disposal.
        /// </summary>
        ~UiObject()
        {
            Dispose(false);
        }


        /// <summary>
        /// A single static lock for all wrappers, because the list links and _last are shared by
        /// every instance.
        /// </summary>
        private static readonly object _listLock = new object();
        /// <summary>
        /// Tail of the list; DisposeAll starts here, and each disposal of the tail moves it back to
        /// the predecessor.
        /// </summary>
        private unsafe static ApiObject* _last = null;
        /// <summary>
        /// Null means released: GetUiObject then throws, and _DisposeBase does nothing.
        /// </summary>
        private unsafe ApiObject* _uiObject = null;
        /// <summary>
        /// Neighbours are stored as native pointers and turned back into wrappers with FromNative;
        /// when that yields no wrapper, the null checks in _DisposeBase skip that side.
        /// </summary>
        private unsafe ApiObject* _prev = null;
        private unsafe ApiObject* _next = null;

        private unsafe void _DisposeBase()
        {
            lock (_listLock)
            {
                // This null check makes a second disposal a no-op.
                if (_uiObject != null)
                {
                    // Unlinking, for A <-> B <-> C: disposing B sets A._next to C and C._prev to
                    // A. If B were the tail, _last would move back to A.
                    UiObject prev = UiObject.FromNative(_prev);
                    if (prev != null)
                    {
                        prev._next = _next;
                    }
                    UiObject next = UiObject.FromNative(_next);
                    if (next != null)
                    {
                        next._prev = _prev;
                    }
                    if (_last == _uiObject)
                    {
                        _last = _prev;
                    }
                    // Cleared so the disposed wrapper keeps no links to its former neighbours.
                    _prev = null;
                    _next = null;

                    // DoUnsetApiHandle runs while _uiObject still holds the pointer. The field is
                    // then cleared before SelroLia_DisposeObject, so from then on GetUiObject
                    // throws instead of returning a released pointer.
                    DoUnsetApiHandle();

                    ApiObject* obj = _uiObject;
                    _uiObject = null;
                    Native.SelroLia_DisposeObject(obj);
                }
            }
            // Keeps this wrapper reachable until the lock is released and the native release has
            // finished.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Throws ObjectDisposedException, named after the runtime type, once the native object has
        /// been released.
        /// </summary>
        internal unsafe ApiObject* GetUiObject()
        {
            if (_uiObject == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            GC.KeepAlive(this);
            return _uiObject;
        }


        /// <summary>
        /// Unsets and then sets the API handle again under the list lock, so the pair cannot
        /// interleave with a disposal.
        /// </summary>
        internal void RefCountNotify()
        {
            lock (_listLock)
            {
                DoUnsetApiHandle();
                DoSetApiHandle();
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Called after a native call that used this wrapper's pointer. Referencing this object
        /// here stops the GC from treating the wrapper as dead, and finalizing it, before that call
        /// has returned.
        /// </summary>
        internal void KeepAlive()
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Disposes wrappers from the tail backwards. This relies on each Dispose reaching
        /// _DisposeBase, which moves _last to the predecessor; the loop stops when _last yields no
        /// wrapper. _DisposeBase takes _listLock again on the same thread, which C# lock permits.
        /// </summary>
        internal static unsafe void DisposeAll()
        {
            lock (_listLock)
            {
                for (; ; )
                {
                    UiObject item = UiObject.FromNative(_last);
                    if (item == null)
                    {
                        break;
                    }
                    item.Dispose();
                }
            }
        }
        /// <summary>
        /// The base disposal only unlinks and releases; overrides such as BaseControl's unsubscribe
        /// first and then call this.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            _DisposeBase();
        }


        /// <summary>
        /// Releases now and suppresses the finalizer, so Dispose(false) never follows an explicit
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true /* disposing */);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Each KeepAliveAndReturn helper takes the result of a native call as its argument, so the
        /// value is computed before KeepAlive runs. The helper keeps this wrapper reachable past
        /// the call and returns the value unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool KeepAliveAndReturnBool([MarshalAs(UnmanagedType.U1)] bool valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal string KeepAliveAndReturnString(string valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ToolVisibility KeepAliveAndReturnToolVisibility(ToolVisibility valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal CheckState KeepAliveAndReturnCheckState(CheckState valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ControlLockBehavior KeepAliveAndReturnControlLockBehavior(ControlLockBehavior valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        /// <summary>
        /// Some helpers call GC.KeepAlive(this) directly instead of KeepAlive(); the effect is the
        /// same.
        /// </summary>
        internal double KeepAliveAndReturnDouble(double valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal int KeepAliveAndReturnInt(int valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal HostWnd KeepAliveAndReturnHostWnd(HostWnd valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }


        internal System.Windows.FrameworkElement KeepAliveAndReturnFrameworkElement(System.Windows.FrameworkElement valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal System.Windows.Forms.Control KeepAliveAndReturnFormsControl(System.Windows.Forms.Control valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal NativeWindow KeepAliveAndReturnNativeWindow(NativeWindow valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal GroupControl KeepAliveAndReturnGroupControl(GroupControl valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal BaseControl KeepAliveAndReturnBaseControl(BaseControl valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }

        internal Menu KeepAliveAndReturnMenu(Menu valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal LabelPosition KeepAliveAndReturnLabelPosition(LabelPosition valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal LocalizationMode KeepAliveAndReturnLocalizationMode(LocalizationMode valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal LabelPadding KeepAliveAndReturnLabelPadding(LabelPadding valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }
        internal HorizontalAlignment KeepAliveAndReturnHorizontalAlignment(HorizontalAlignment valueToReturn)
        {
            GC.KeepAlive(this);
            return valueToReturn;
        }

        internal GridSplitterControlOrientation KeepAliveAndReturnGridSplitterControlOrientation(GridSplitterControlOrientation valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal GroupControlOrientation KeepAliveAndReturnGroupControlOrientation(GroupControlOrientation valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal GroupControlFillType KeepAliveAndReturnGroupControlFillType(GroupControlFillType valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal ValueListItem KeepAliveAndReturnValueListItem(ValueListItem valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal NumericInputControlState KeepAliveAndReturnNumericInputControlState(NumericInputControlState valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        /// <summary>
        /// Model objects such as units and variables pass through unchanged; only this wrapper's
        /// lifetime is extended.
        /// </summary>
        internal SelroLia.Model.Units.Unit KeepAliveAndReturnUnit(SelroLia.Model.Units.Unit valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal SelroLia.Model.Variable KeepAliveAndReturnVariable(SelroLia.Model.Variable valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal SpinStepAction KeepAliveAndReturnSpinStepAction(SpinStepAction valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal Range KeepAliveAndReturnRange(Range valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ValueListMode KeepAliveAndReturnValueListMode(ValueListMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal InputControlFocusLostBehavior KeepAliveAndReturnInputControlFocusLostBehavior(InputControlFocusLostBehavior valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal PathControlState KeepAliveAndReturnPathControlState(PathControlState valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        internal PathControl.SelectMode KeepAliveAndReturnPathControlSelectMode(PathControl.SelectMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal PathControl.PathControlButtonMode KeepAliveAndReturnPathControlButtonMode(PathControl.PathControlButtonMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal MaterialControlState KeepAliveAndReturnMaterialControlState(MaterialControlState valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal MaterialControlFilter KeepAliveAndReturnMaterialControlFilter(MaterialControlFilter valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal MaterialControlButtonMode KeepAliveAndReturnMaterialControlButtonMode(MaterialControlButtonMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        internal FontNameControlState KeepAliveAndReturnFontNameControlState(FontNameControlState valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal long KeepAliveAndReturnLong(long valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ListItemAlignment KeepAliveAndReturnListItemAlignment(ListItemAlignment valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        internal object KeepAliveAndReturnObject(object valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal ListControlModel KeepAliveAndReturnListControlModel(ListControlModel valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        /// <summary>
        /// Returns a raw native pointer unchanged; the keep-alive covers this wrapper only up to
        /// the return, not any later use of the pointer.
        /// </summary>
        internal unsafe NativeApi.SimpleListControl* KeepAliveAndReturnSimpleListControlPointer(NativeApi.SimpleListControl* valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        internal System.Drawing.Color? KeepAliveAndReturnNullableColor(System.Drawing.Color? valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal GridLinesVisibility KeepAliveAndReturnGridLinesVisibility(GridLinesVisibility valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ListControlSelectionMode KeepAliveAndReturnListControlSelectionMode(ListControlSelectionMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ListControlEditMode KeepAliveAndReturnListControlEditMode(ListControlEditMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal CellInfo KeepAliveAndReturnCellInfo(CellInfo valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        /// <summary>
        /// Like the list-control pointer helper, this passes the window handle pointer through as
        /// it is.
        /// </summary>
        internal unsafe HWND__* KeepAliveAndReturnWindowHandlePointer(HWND__* valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal ObjectSelectControlMode KeepAliveAndReturnObjectSelectControlMode(ObjectSelectControlMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ObjectSelectControlFilter KeepAliveAndReturnObjectSelectControlFilter(ObjectSelectControlFilter valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ObjectSelectControlGetNextMatchResult KeepAliveAndReturnObjectSelectControlGetNextMatchResult(ObjectSelectControlGetNextMatchResult valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ObjectSelectControlPlainObject KeepAliveAndReturnObjectSelectControlPlainObject(ObjectSelectControlPlainObject valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal SelroLia.Model.Document KeepAliveAndReturnDocument(SelroLia.Model.Document valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal SelectControlMode KeepAliveAndReturnSelectControlMode(SelectControlMode valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        /// <summary>
        /// Wrapper-typed results such as NumericInputControl are returned as given; the keep-alive
        /// applies to this object, not to the returned one.
        /// </summary>
        internal NumericInputControl KeepAliveAndReturnNumericInputControl(NumericInputControl valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal TabsPlacement KeepAliveAndReturnTabsPlacement(TabsPlacement valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
        internal ToggleControlType KeepAliveAndReturnToggleControlType(ToggleControlType valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }

        internal Icon KeepAliveAndReturnIcon(Icon valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        internal ToolBarControlOrientation KeepAliveAndReturnToolBarControlOrientation(ToolBarControlOrientation valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }


        /// <summary>
        /// Enum values are returned as received, with no conversion.
        /// </summary>
        internal WrapPanelControlOrientation KeepAliveAndReturnWrapPanelControlOrientation(WrapPanelControlOrientation valueToReturn)
        {
            KeepAlive();
            return valueToReturn;
        }
    }
}
