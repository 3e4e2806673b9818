namespace SelroLia.Dialogs
{
    using System;
    using System.Runtime.InteropServices;
    using NativeApi;

    public abstract partial class UiObject
    {
        /// <summary>
        /// Attaches a newly created native object to this wrapper: links it at the tail of the live
        /// list and binds the managed handle, all under the list lock.
        /// </summary>
        internal unsafe void InitUiObject(ApiObject* obj)
        {
            lock (_listLock)
            {
                _uiObject = obj;
                _prev = _last;
                UiObject prev = UiObject.FromNative(_last);
                if (prev != null)
                {
                    prev._next = obj;
                }
                _last = obj;
                DoSetApiHandle();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The wrapper bound to a native object, or null when it has none (or the pointer is null).
        /// </summary>
        internal static unsafe UiObject FromNative(ApiObject* obj)
        {
            IntPtr handle = Module1.ApiObject_GetManagedHandle(obj);
            return handle == IntPtr.Zero ? null : (UiObject)GCHandle.FromIntPtr(handle).Target;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool HasUiObject()
        {
            return _uiObject != null;
        }

        /// <summary>
        /// Binds this wrapper to its native object. While the native side holds a reference of its
        /// own (a parent, a list) the handle is strong; when the wrapper is the only owner it is weak,
        /// so an unreachable wrapper can be finalized.
        /// </summary>
        private unsafe void DoSetApiHandle()
        {
            if (_uiObject != null)
            {
                GCHandleType type = Module1.ApiObject_GetRefCount(_uiObject) > 1 ? GCHandleType.Normal : GCHandleType.WeakTrackResurrection;
                Module1.ApiObject_SetManagedHandle(_uiObject, GCHandle.ToIntPtr(GCHandle.Alloc(this, type)));
            }
        }

        private unsafe void DoUnsetApiHandle()
        {
            if (_uiObject != null)
            {
                IntPtr handle = Module1.ApiObject_GetManagedHandle(_uiObject);
                if (handle != IntPtr.Zero)
                {
                    Module1.ApiObject_SetManagedHandle(_uiObject, IntPtr.Zero);
                    GCHandle.FromIntPtr(handle).Free();
                }
            }
        }
    }
}
