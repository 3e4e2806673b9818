// Stand-in of the CAD host: what a user does to an object select control (type, pick, replace,
// highlight and remove objects, press its tool buttons and create-menu items). Not the host: the
// control's rules are applied to its native state and the events a real toolkit raises are raised.
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Model;

namespace HostStandIn
{
    public static partial class User
    {
        /// <summary>
        /// Types into the control's edit box. When the filter's state asks for it, the filter is
        /// reset with the text (a simple filter base keeps it; the first text of an entry flushes
        /// the filter's cache); then the filter is asked for its matches, which the drop-down
        /// shows. Returns the names shown.
        /// </summary>
        public static unsafe string[] Type(ObjectSelectControl control, string text)
        {
            NativeObject o = Toolkit.Of(control);
            List<object> matches = o.List("Matches");
            matches.Clear();
            bool flush = string.IsNullOrEmpty(o.Get<string>("Text"));
            o.Set("Text", text);
            if (o.List("Filter").Count > 0)
            {
                var f = (NativeObject)o.List("Filter")[0];
                var self = (ApiObjectSelectControlFilter*)f.Address;
                if (Module1.IsFilterValid(self))
                {
                    if (f.Kind != "ApiObjectSelectControlFilter")
                    {
                        f.Set("UserText", text);
                    }
                    Module1.ResetFilter(self, Module1.NewNativeString(text), flush);
                }
                var filter = (ObjectSelectControlFilter)UiObject.FromNative((NativeApi.ApiObject*)self);
                ObjectSelectControlPlainObject match = null;
                while (filter.GetNextMatch(ref match) == ObjectSelectControlGetNextMatchResult.Match)
                {
                    matches.Add(match.ModelObject);
                    match = null;
                }
            }
            return matches.Cast<ModelObject>().Select(m => m.Name).ToArray();
        }

        /// <summary>
        /// Picks a shown match: it goes in after the last object (in single object mode it takes
        /// the place of the object there), the entry is cleared, the new row is the selection, and
        /// StateUpdate tells what changed.
        /// </summary>
        public static unsafe void Pick(ObjectSelectControl control, string name)
        {
            NativeObject o = Toolkit.Of(control);
            ModelObject picked = Match(o, name);
            List<object> objects = o.List("Objects");
            var removed = new List<(ModelObject, int)>();
            if (o.Get("Mode", 0) == (int)ObjectSelectControlMode.SingleObject && objects.Count > 0)
            {
                removed.Add(((ModelObject)objects[0], 0));
                RemoveObject(o, 0);
            }
            int pos = objects.Count;
            objects.Insert(pos, picked);
            NotifyObjects(o, (s, c) => Module1.RaiseObjectsInserted((Subscriber_ObjectSelectControl*)s, (NativeApi.ObjectSelectControl*)c, pos, 1));
            o.Set("Text", string.Empty);
            o.List("Matches").Clear();
            UpdateState(o, removed, new[] { pos }, new[] { pos });
        }

        /// <summary>
        /// Removes the object of a row: the selection loses the row and later rows move up by one;
        /// StateUpdate tells what changed.
        /// </summary>
        public static void Remove(ObjectSelectControl control, int row)
        {
            NativeObject o = Toolkit.Of(control);
            var removed = new List<(ModelObject, int)> { ((ModelObject)o.List("Objects")[row], row) };
            RemoveObject(o, row);
            int[] selection = o.List("Selection").Cast<int>().Where(r => r != row).Select(r => r > row ? r - 1 : r).ToArray();
            UpdateState(o, removed, new int[0], selection);
        }

        /// <summary>Replaces the object of a row with a shown match and raises UserReplaceObject.</summary>
        public static unsafe void Replace(ObjectSelectControl control, int row, string name)
        {
            NativeObject o = Toolkit.Of(control);
            o.List("Objects")[row] = Match(o, name);
            NotifyObjects(o, (s, c) => Module1.RaiseObjectsChanged((Subscriber_ObjectSelectControl*)s, (NativeApi.ObjectSelectControl*)c, row, 1));
            Toolkit.Raise(o, "UserReplaceObject");
        }

        public static void Highlight(ObjectSelectControl control, int row)
        {
            Toolkit.Raise(Toolkit.Of(control), "Highlight", "value", row);
        }

        /// <summary>
        /// Presses a tool button. A disabled or hidden button takes no press, nor does one not meant
        /// for single object mode while the control is in that mode.
        /// </summary>
        public static void PressButton(ObjectSelectControl control, int index)
        {
            NativeObject o = Toolkit.Of(control);
            var b = (NativeObject)o.List("Buttons")[index];
            bool single = o.Get("Mode", 0) == (int)ObjectSelectControlMode.SingleObject;
            if (b.Get("IsEnabled", true) && b.Get("IsVisible", true) && (!single || b.Get("IsForSingleObjectMode", false)))
            {
                Toolkit.Raise(b, "Clicked");
            }
        }

        /// <summary>The host's create menu of the control: items of (id, text).</summary>
        public static void SetCreateMenu(ObjectSelectControl control, params (int id, string text)[] items)
        {
            List<object> menu = Toolkit.Of(control).List("CreateMenu");
            foreach (object old in menu)
            {
                Toolkit.ReleaseRef((NativeObject)old);
            }
            menu.Clear();
            foreach (var (id, text) in items)
            {
                NativeObject item = Toolkit.Of(Toolkit.Create("MenuItem"));
                item.Set("Id", id);
                item.Set("Text", text);
                menu.Add(item);
            }
        }

        /// <summary>Picks the create-menu item with the given id.</summary>
        public static void PickCreateMenuItem(ObjectSelectControl control, int id)
        {
            NativeObject o = Toolkit.Of(control);
            NativeObject item = o.List("CreateMenu").Cast<NativeObject>().First(i => i.Get("Id", 0) == id);
            Toolkit.Raise(o, "CreateMenuClicked", "item", item);
        }

        private static ModelObject Match(NativeObject o, string name)
        {
            return o.List("Matches").Cast<ModelObject>().First(m => m.Name == name);
        }

        private static unsafe void RemoveObject(NativeObject o, int row)
        {
            o.List("Objects").RemoveAt(row);
            NotifyObjects(o, (s, c) => Module1.RaiseObjectsRemoved((Subscriber_ObjectSelectControl*)s, (NativeApi.ObjectSelectControl*)c, row, 1));
        }

        private static unsafe void NotifyObjects(NativeObject o, Action<IntPtr, IntPtr> call)
        {
            Toolkit.Notify(o, "Subscriber_ObjectSelectControl", s => call(s, o.Address));
        }

        /// <summary>
        /// Makes the selection the new one and raises StateUpdate with the old one; the edit box
        /// stays after the last object.
        /// </summary>
        private static void UpdateState(NativeObject o, List<(ModelObject, int)> removed, int[] created, int[] selection)
        {
            List<object> current = o.List("Selection");
            int[] old = current.Cast<int>().ToArray();
            current.Clear();
            current.AddRange(selection.Cast<object>());
            Toolkit.Raise(o, "StateUpdate", "removed", removed.ToArray(), "created", created, "newEditPos", o.List("Objects").Count,
                "newSelection", selection, "oldSelection", old);
        }
    }
}
