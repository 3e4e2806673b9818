// Stand-in of the CAD host's native UI toolkit: object creation, managed-handle slots, native
// strings, event payloads and menus. Not the host, only what this library's calls need.
using System;
using System.Runtime.InteropServices;
using HostStandIn;

internal partial class Module1
{
    internal static unsafe NativeApi.ApiObject* ApiObject_Create(string kind) => (NativeApi.ApiObject*)Toolkit.Create(kind);
    internal static unsafe string ApiObject_GetKind(NativeApi.ApiObject* obj) => Toolkit.Of(obj).Kind;
    internal static unsafe IntPtr ApiObject_GetManagedHandle(NativeApi.ApiObject* obj) => obj == null ? IntPtr.Zero : (Toolkit.Of(obj)?.ManagedHandle ?? IntPtr.Zero);
    internal static unsafe void ApiObject_SetManagedHandle(NativeApi.ApiObject* obj, IntPtr handle) => Toolkit.Of(obj).ManagedHandle = handle;
    internal static unsafe void AddRef(NativeApi.ApiObject* obj) => Toolkit.AddRef(Toolkit.Of(obj));
    internal static unsafe int ApiObject_GetRefCount(NativeApi.ApiObject* obj) => Toolkit.Of(obj).RefCount;
    /// <summary>A native notification subscriber of the given kind (Subscriber_BaseControl, ...).</summary>
    internal static unsafe void* NewSubscriber(string kind) => (void*)Toolkit.Create(kind, 8);
    internal static unsafe void DeleteSubscriber(void* subscriber) => Toolkit.ReleaseRef(Toolkit.Of(subscriber));

    internal static unsafe void ebw(NativeApi.ButtonControl* c, bool pressed) => Toolkit.Of(c).Set("AppearPressed", pressed);

    /// <summary>A native string: its length at offset 0, its UTF-16 characters from offset 8.</summary>
    internal static unsafe ATL.AtlHandle* NewNativeString(string s)
    {
        s = s ?? string.Empty;
        IntPtr p = Marshal.AllocHGlobal(8 + 2 * s.Length + 2);
        *(int*)p = s.Length;
        char* chars = (char*)((byte*)p + 8);
        for (int i = 0; i < s.Length; i++)
        {
            chars[i] = s[i];
        }
        chars[s.Length] = '\0';
        return (ATL.AtlHandle*)p;
    }
    internal static unsafe int dyo(ATL.NativeStringData* s) => *(int*)s;
    internal static unsafe char* dyp(ATL.NativeStringData* s) => (char*)((byte*)s + 8);
    internal static unsafe int CMenuItem_get_label_length(ATL.NativeStringData* s) => dyo(s);
    internal static unsafe char* CMenuItem_get_label_c_str(ATL.NativeStringData* s) => dyp(s);

    // Event payloads: the block's property bag holds what the stand-in put there when it raised the event.
    internal static unsafe NativeApi.BaseControl* BaseEvent_GetControl(NativeApi.BaseEvent* e) => Toolkit.Ptr<NativeApi.BaseControl>(Toolkit.Of(e).Get<NativeObject>("control"));
    internal static unsafe bool NativeBoolEvent_GetValue(NativeApi.NativeBoolEvent* e) => Toolkit.Of(e).Get("value", false);
    internal static unsafe int NativeIntEvent_GetValue(NativeApi.NativeIntEvent* e) => Toolkit.Of(e).Get("value", 0);
    internal static unsafe double NativeDoubleEvent_GetValue(NativeApi.NativeDoubleEvent* e) => Toolkit.Of(e).Get("value", 0.0);
    internal static unsafe NativeApi.CheckState NativeCheckStateEvent_GetValue(NativeApi.NativeCheckStateEvent* e) => Toolkit.Of(e).Get("value", NativeApi.CheckState.Unchecked);
    internal static unsafe NativeApi.MenuItemBase* ControlContextMenuClickedEvent_GetItem(NativeApi.ControlContextMenuClickedEvent* e) => Toolkit.Ptr<NativeApi.MenuItemBase>(Toolkit.Of(e).Get<NativeObject>("item"));

    // Menus: a "Menu" object lists its items; a "MenuItem" holds Id, Text, HintText, SystemCommandId and Flags.
    internal static unsafe string MenuItemBase_GetKind(NativeApi.MenuItemBase* item) => Toolkit.Of(item).Kind;
    internal static unsafe ATL.AtlHandle* Menu_GetText(NativeApi.Menu* m) => NewNativeString(Toolkit.Of(m).Get<string>("Text"));
    internal static unsafe int Menu_GetItemCount(NativeApi.Menu* m) => Toolkit.Of(m).List("Items").Count;
    internal static unsafe NativeApi.MenuItemBase* Menu_GetItem(NativeApi.Menu* m, int pos) => Toolkit.Ptr<NativeApi.MenuItemBase>((NativeObject)Toolkit.Of(m).List("Items")[pos]);
    internal static unsafe int MenuItem_GetId(NativeApi.MenuItem* item) => Toolkit.Of(item).Get("Id", 0);
    internal static unsafe ATL.AtlHandle* MenuItem_GetText(NativeApi.MenuItem* item) => NewNativeString(Toolkit.Of(item).Get<string>("Text"));
    internal static unsafe ATL.AtlHandle* MenuItem_GetHintText(NativeApi.MenuItem* item) => NewNativeString(Toolkit.Of(item).Get<string>("HintText"));
    internal static unsafe ATL.AtlHandle* MenuItem_GetSystemCommandId(NativeApi.MenuItem* item) => NewNativeString(Toolkit.Of(item).Get<string>("SystemCommandId"));
    internal static unsafe int MenuItem_GetFlags(NativeApi.MenuItem* item) => Toolkit.Of(item).Get("Flags", 0);
}

internal partial class Module1
{
    internal static unsafe ATL.AtlHandle* HostWnd_GetLabel(NativeApi.BaseControl* c) => NewNativeString(Toolkit.Of(c).Get<string>("Label"));
    internal static unsafe void HostWnd_SetLabel(NativeApi.BaseControl* c, string label) => Toolkit.Of(c).Set("Label", label);
    internal static unsafe int GroupControl_GetDefaultFillType(NativeApi.BaseControl* c) => Toolkit.Of(c).Get("DefaultFillType", 0);
    internal static unsafe void GroupControl_SetDefaultFillType(NativeApi.BaseControl* c, int fillType) => Toolkit.Of(c).Set("DefaultFillType", fillType);
}

internal partial class Module1
{
    internal static unsafe void ButtonControl_SetText(NativeApi.ButtonControl* c, string text) => Toolkit.Of(c).Set("Text", text);
}
