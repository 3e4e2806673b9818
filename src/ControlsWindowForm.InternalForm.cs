using System;
using System.Collections.ObjectModel;
using NativeApi;
using tfui;
using SelroLia.Command;

namespace SelroLia.Dialogs
{
    public sealed partial class ControlsWindowForm
    {
        /// <summary>
        /// A form over an existing inner form; with null the inner form is made on first use.
        /// </summary>
        private ControlsWindowForm(string id, InternalForm form)
            : base(id)
        {
            _form = form;
        }

        private void GenerateFormView()
        {
            if (_form == null)
            {
                _form = new InternalForm(Id);
            }
        }
    }

    /// <summary>
    /// The host window of a property-bar form.
    /// </summary>
    public sealed class HostWnd : BaseControl
    {
        internal HostWnd(string id)
        {
            CreateUiControl("HostWnd", id);
        }

        public unsafe string Label
        {
            get { return KeepAliveAndReturnString(Module1.ReadNativeString(Module1.HostWnd_GetLabel(UiControl()), true)); }
            set { Module1.HostWnd_SetLabel(UiControl(), value); KeepAlive(); }
        }
    }

    /// <summary>
    /// A group of controls laid out together; its Children are a live view of its native children,
    /// and each change reaches the native group in the same order.
    /// </summary>
    public sealed class GroupControl : BaseControl
    {
        private Collection<BaseControl> _children;

        internal GroupControl(string id)
        {
            CreateUiControl("GroupControl", id);
        }

        public Collection<BaseControl> Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new Collection<BaseControl>(new HostList<BaseControl>(GetChildrenCount, GetChild, InsertChild, RemoveChild, ReplaceChild));
                }
                return _children;
            }
        }

        public unsafe GroupControlFillType DefaultFillType
        {
            get { return KeepAliveAndReturnGroupControlFillType((GroupControlFillType)Module1.GroupControl_GetDefaultFillType(UiControl())); }
            set { Module1.GroupControl_SetDefaultFillType(UiControl(), (int)value); KeepAlive(); }
        }
    }

    /// <summary>A control that shows nothing: the page of a tab that has no control.</summary>
    public sealed class EmptyControl : BaseControl
    {
        public EmptyControl()
        {
            CreateUiControl("EmptyControl", null);
        }
    }

    /// <summary>A control hosting a native window of the host.</summary>
    public sealed class NativeWindow : BaseControl
    {
    }
}

namespace tfui
{
    using SelroLia.Dialogs;

    /// <summary>
    /// The view of a ControlsWindowForm: a host window holding the main group of controls.
    /// </summary>
    internal sealed class InternalForm : IDisposable
    {
        private HostWnd _hostWnd;
        private GroupControl _mainGroup;

        internal InternalForm(string id)
        {
            _hostWnd = new HostWnd(id);
            _mainGroup = new GroupControl(null);
            _hostWnd.InsertChild(0, _mainGroup);
        }

        internal HostWnd GetHostWnd()
        {
            return _hostWnd;
        }

        internal GroupControl GetMainGroup()
        {
            return _mainGroup;
        }

        /// <summary>Disposes the controls of the form, deepest first, then the group and the window.</summary>
        public void Dispose()
        {
            if (_hostWnd != null)
            {
                DisposeTree(_hostWnd);
                _hostWnd = null;
                _mainGroup = null;
            }
        }

        private static void DisposeTree(BaseControl control)
        {
            if (!control.HasUiObject())
            {
                return;
            }
            for (int i = control.GetChildrenCount() - 1; i >= 0; i--)
            {
                DisposeTree(control.GetChild(i));
            }
            control.Dispose();
        }
    }
}
