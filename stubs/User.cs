// Stand-in of the CAD host: what a user does to the controls the host shows (click, focus,
// lock, context menu). Each action changes the native state and raises the events a real
// toolkit would raise.
using System;
using System.Linq;
using SelroLia.Dialogs;

namespace HostStandIn
{
    public static partial class User
    {
        /// <summary>Clicks the button; a hidden or disabled button does nothing.</summary>
        public static void Click(ButtonControl button)
        {
            NativeObject o = Toolkit.Of(button);
            if (o.Get("IsVisible", true) && o.Get("IsEnabled", true))
            {
                Toolkit.Raise(o, "Clicked");
            }
        }

        /// <summary>Moves the focus to the control; the control that had it loses it, and an edit in it is handled as its FocusLostBehavior says.</summary>
        public static void Focus(BaseControl control)
        {
            NativeObject target = Toolkit.Of(control);
            NativeObject root = target;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            Blur(root, target);
            control.Focus();
        }

        private static void Blur(NativeObject o, NativeObject keep)
        {
            if (o != keep && o.Get("IsFocused", false))
            {
                o.Set("IsFocused", false);
                InputToolkit.FocusLost(o);
                Toolkit.Raise(o, "LostFocus");
                Toolkit.Raise(o, "FocusChanged", "value", false);
            }
            foreach (NativeObject child in o.Children)
            {
                Blur(child, keep);
            }
        }

        /// <summary>Sets the control's lock as a user's click on the lock does.</summary>
        public static void SetLock(BaseControl control, CheckState state)
        {
            NativeObject o = Toolkit.Of(control);
            var native = (NativeApi.CheckState)(int)state;
            if (o.Get("LockState", NativeApi.CheckState.Unchecked) == native)
            {
                return;
            }
            o.Set("LockState", native);
            Toolkit.Raise(o, "LockedChanged", "value", native);
            if (state != CheckState.Indeterminate)
            {
                Toolkit.Raise(o, state == CheckState.Checked ? "Locked" : "Unlocked");
            }
        }

        /// <summary>The host's context menu of a control: items of (id, text).</summary>
        public static void SetContextMenu(BaseControl control, params (int id, string text)[] items)
        {
            NativeObject o = Toolkit.Of(control);
            NativeObject menu = Toolkit.Of(Toolkit.Create("Menu"));
            foreach (var (id, text) in items)
            {
                NativeObject item = Toolkit.Of(Toolkit.Create("MenuItem"));
                item.Set("Id", id);
                item.Set("Text", text);
                menu.List("Items").Add(item);
            }
            foreach (object old in o.List("ContextMenu"))
            {
                Toolkit.ReleaseRef((NativeObject)old);
            }
            o.List("ContextMenu").Clear();
            o.List("ContextMenu").Add(menu);
        }

        /// <summary>Picks the context-menu item with the given id.</summary>
        public static void PickContextMenuItem(BaseControl control, int id)
        {
            NativeObject o = Toolkit.Of(control);
            var menu = (NativeObject)o.List("ContextMenu")[0];
            NativeObject item = menu.List("Items").Cast<NativeObject>().First(i => i.Get("Id", 0) == id);
            Toolkit.Raise(o, "ContextMenuClicked", "item", item);
        }
    }
}
