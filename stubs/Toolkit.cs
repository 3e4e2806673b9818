// Stand-in of the CAD host's native UI toolkit: not the host and no renderer, only its object
// table, property bags, children, events and notifications, so that this library's wrappers run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SelroLia.Dialogs;

namespace HostStandIn
{
    /// <summary>The state the stand-in keeps for one native object.</summary>
    public sealed class NativeObject
    {
        internal NativeObject(string kind, IntPtr address)
        {
            Kind = kind;
            Address = address;
        }

        public string Kind { get; }
        public IntPtr Address { get; }
        public NativeObject Parent { get; internal set; }
        public List<NativeObject> Children { get; } = new List<NativeObject>();
        /// <summary>Named property bag: what the wrappers set, read back by their getters.</summary>
        public Dictionary<string, object> Props { get; } = new Dictionary<string, object>();
        /// <summary>Item lists (select items, value list, buttons, rows, ...), by name.</summary>
        public Dictionary<string, List<object>> Lists { get; } = new Dictionary<string, List<object>>();
        internal IntPtr ManagedHandle;
        internal int RefCount = 1;
        internal int Suppressed;
        internal readonly List<Subscription> Events = new List<Subscription>();
        internal readonly List<IntPtr> Subscribers = new List<IntPtr>();

        public T Get<T>(string name, T fallback = default(T))
        {
            return Props.TryGetValue(name, out object v) && v is T t ? t : fallback;
        }

        public void Set(string name, object value)
        {
            Props[name] = value;
        }

        public List<object> List(string name)
        {
            if (!Lists.TryGetValue(name, out List<object> list))
            {
                Lists[name] = list = new List<object>();
            }
            return list;
        }

        public NativeObject Child(int index)
        {
            return Children[index];
        }
    }

    internal sealed class Subscription
    {
        internal IntPtr Id;
        internal string Name;
        internal IntPtr Cell;
        internal Action<IntPtr, IntPtr> Dispatch;
        internal Action<IntPtr> Release;
    }

    /// <summary>The toolkit's object table and its rules shared by every control.</summary>
    public static class Toolkit
    {
        private static readonly Dictionary<IntPtr, NativeObject> _table = new Dictionary<IntPtr, NativeObject>();
        private static long _nextId = 1;

        /// <summary>Number of native objects alive in the stand-in.</summary>
        public static int LiveCount
        {
            get { lock (_table) return _table.Count; }
        }

        internal static IntPtr Create(string kind, int size = 128)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
            {
                Marshal.WriteByte(p, i, 0);
            }
            lock (_table)
            {
                _table[p] = new NativeObject(kind, p);
            }
            return p;
        }

        internal static unsafe NativeObject Of(void* p)
        {
            if (p == null)
            {
                return null;
            }
            lock (_table)
            {
                return _table.TryGetValue((IntPtr)p, out NativeObject o) ? o : null;
            }
        }

        internal static unsafe T* Ptr<T>(NativeObject o) where T : unmanaged
        {
            return o == null ? null : (T*)o.Address;
        }

        /// <summary>The native state behind a wrapper.</summary>
        public static unsafe NativeObject Of(UiObject wrapper)
        {
            return Of(wrapper.GetUiObject());
        }

        /// <summary>A native property of a wrapper's object, as the toolkit holds it.</summary>
        public static object Prop(UiObject wrapper, string name)
        {
            Of(wrapper).Props.TryGetValue(name, out object v);
            return v;
        }

        internal static void AddRef(NativeObject o)
        {
            o.RefCount++;
            if (o.RefCount == 2)
            {
                NotifyRefCount(o);
            }
        }

        /// <summary>
        /// Drops one reference; the last one frees the block, releases the children and what its
        /// lists hold, and leaves the subscriber lists of those.
        /// </summary>
        internal static unsafe void ReleaseRef(NativeObject o)
        {
            if (o == null)
            {
                return;
            }
            o.RefCount--;
            if (o.RefCount == 1)
            {
                NotifyRefCount(o);
            }
            if (o.RefCount > 0)
            {
                return;
            }
            foreach (NativeObject child in o.Children.ToList())
            {
                child.Parent = null;
                ReleaseRef(child);
            }
            o.Children.Clear();
            foreach (Subscription s in o.Events.ToList())
            {
                Unsubscribe(o, s);
            }
            foreach (object item in o.Lists.Values.SelectMany(l => l))
            {
                if (item is NativeObject owned)
                {
                    owned.Subscribers.Remove(o.Address);
                    ReleaseRef(owned);
                }
            }
            // What still points at the freed object (a list's own model at its owner) finds it empty.
            o.Lists.Clear();
            o.Props.Clear();
            lock (_table)
            {
                _table.Remove(o.Address);
            }
            Marshal.FreeHGlobal(o.Address);
        }

        private static unsafe void NotifyRefCount(NativeObject o)
        {
            if (o.ManagedHandle != IntPtr.Zero)
            {
                Module1.ForwardRefCountNotify(null, (NativeApi.ApiObject*)o.Address);
            }
        }

        /// <summary>Calls the object's notification subscribers of one kind, in the order they came.</summary>
        internal static void Notify(NativeObject o, string kind, Action<IntPtr> call)
        {
            foreach (IntPtr s in o.Subscribers.ToList())
            {
                if (Of(s)?.Kind == kind)
                {
                    call(s);
                }
            }
        }

        internal static IntPtr Subscribe(NativeObject o, string name, IntPtr cell, Action<IntPtr, IntPtr> dispatch, Action<IntPtr> release)
        {
            IntPtr block = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(block, cell);
            var s = new Subscription { Id = (IntPtr)_nextId++, Name = name, Cell = block, Dispatch = dispatch, Release = release };
            o.Events.Add(s);
            return s.Id;
        }

        internal static void Unsubscribe(NativeObject o, IntPtr id)
        {
            Subscription s = o.Events.FirstOrDefault(x => x.Id == id);
            if (s != null)
            {
                Unsubscribe(o, s);
            }
        }

        private static void Unsubscribe(NativeObject o, Subscription s)
        {
            o.Events.Remove(s);
            s.Release(s.Cell);
            Marshal.FreeHGlobal(s.Cell);
        }

        /// <summary>
        /// Builds a native event block for a change the user made and hands it to every handler of
        /// that event on the object. Suppressed objects raise nothing. The payload goes into the
        /// block's property bag.
        /// </summary>
        internal static void Raise(NativeObject o, string name, params object[] payload)
        {
            if (o.Suppressed > 0)
            {
                return;
            }
            IntPtr evt = Create("Event:" + name);
            NativeObject e = Of(evt);
            e.Set("control", o);
            for (int i = 0; i + 1 < payload.Length; i += 2)
            {
                e.Set((string)payload[i], payload[i + 1]);
            }
            try
            {
                foreach (Subscription s in o.Events.Where(x => x.Name == name).ToList())
                {
                    s.Dispatch(Marshal.ReadIntPtr(s.Cell), evt);
                }
            }
            finally
            {
                ReleaseRef(e);
            }
        }

        internal static unsafe NativeObject Of(IntPtr p)
        {
            return Of((void*)p);
        }

        /// <summary>A text view of a native object tree: kind, properties, lists and children.</summary>
        public static string Dump(UiObject wrapper)
        {
            var sb = new StringBuilder();
            Dump(Of(wrapper), 0, sb);
            return sb.ToString();
        }

        /// <summary>A text view of a form: its host window and everything in it.</summary>
        public static string Dump(ControlsWindowForm form)
        {
            return Dump(form.GetHostWnd());
        }

        private static void Dump(NativeObject o, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(o.Kind);
            foreach (KeyValuePair<string, object> p in o.Props.OrderBy(p => p.Key))
            {
                sb.Append(' ').Append(p.Key).Append('=').Append(Format(p.Value));
            }
            sb.AppendLine();
            foreach (KeyValuePair<string, List<object>> l in o.Lists.OrderBy(l => l.Key))
            {
                sb.Append(' ', depth * 2 + 2).Append(l.Key).Append(": [").Append(string.Join(", ", l.Value.Select(Format))).AppendLine("]");
            }
            foreach (NativeObject child in o.Children)
            {
                Dump(child, depth + 1, sb);
            }
        }

        private static string Format(object v)
        {
            switch (v)
            {
                case null: return "null";
                case NativeObject n: return n.Kind + (n.Props.TryGetValue("Text", out object t) ? "(" + t + ")" : "");
                case string s: return "\"" + s + "\"";
                case object[] a: return "(" + string.Join(", ", a.Select(Format)) + ")";
                case Dictionary<string, object> d: return "{" + string.Join(", ", d.OrderBy(x => x.Key).Select(x => x.Key + "=" + Format(x.Value))) + "}";
                default: return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
