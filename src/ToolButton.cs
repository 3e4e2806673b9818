using System;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A button hosted by a control (an input control's additional button, a list button, an
    /// object select control's button). Attached, it writes through its host (IToolButtonHost),
    /// which keeps the fields below current; detached, it keeps its own state.
    /// </summary>
    public class ToolButton
    {
        internal IToolButtonHost _parent;
        internal string _id;
        internal string _tooltip;
        internal Icon _icon;
        internal bool _visible = true;
        internal bool _enabled = true;
        internal bool _appearPressed;
        private EventHandler _click;

        public string Id
        {
            get { return _id; }
            set { if (_parent != null) _parent.SetToolButtonId(Index, value); else _id = value; }
        }

        public string ToolTip
        {
            get { return _tooltip; }
            set { if (_parent != null) _parent.SetToolButtonToolTip(Index, value); else _tooltip = value; }
        }

        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; if (_parent != null) _parent.SetToolButtonIcon(Index, value); }
        }

        public bool IsVisible
        {
            get { return _visible; }
            set { if (_parent != null) _parent.SetToolButtonVisible(Index, value); else _visible = value; }
        }

        public bool IsEnabled
        {
            get { return _enabled; }
            set { if (_parent != null) _parent.SetToolButtonEnabled(Index, value); else _enabled = value; }
        }

        public bool AppearPressed
        {
            get { return _appearPressed; }
            set { if (_parent != null) _parent.SetToolButtonAppearPressed(Index, value); else _appearPressed = value; }
        }

        /// <summary>
        /// Raised when the user presses the button. Adding the first handler of an attached button
        /// asks its host to forward the host's click notification.
        /// </summary>
        public event EventHandler Click
        {
            add { _click += value; if (_parent != null) _parent.SubscribeToolButtonClick(this); }
            remove { _click -= value; }
        }

        public void ReloadTranslation()
        {
            if (_parent != null)
            {
                _parent.ReloadToolButtonTranslation(Index);
            }
        }

        /// <summary>Called by the host when the user pressed this button.</summary>
        internal void OnClick()
        {
            _click?.Invoke(this, EventArgs.Empty);
        }

        internal bool HasClickHandlers => _click != null;

        private int Index => _parent.GetToolButtonIndex(this);
    }
}
