using System;
using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A tool button that belongs to an ObjectSelectControl, which becomes its parent when the
    /// button is added.
    /// </summary>
    public class ObjectSelectControlButton : ToolButton
    {
        internal IntPtr SubscribedClickEventId;

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        public ObjectSelectControlButton()
        {
        }

        /// <summary>
        /// The control this button associated with.
        /// </summary>
        public ObjectSelectControl Control
        {
            // The cast throws if the parent is some other kind of control, and the property
            // returns null before the button is added.
            get { return (ObjectSelectControl)_parent; }
        }

        internal bool _isForSingleObjectMode;

        /// <summary>
        /// Gets/sets if this tool button should be enabled in single object mode.
        /// </summary>
        public bool IsForSingleObjectMode
        {
            get { return _isForSingleObjectMode; }
            // Allowed only before the button has a parent, because the control reads the value
            // when the button is added.
            set
            {
                // Having a parent counts as being added, so the setter throws
                // InvalidOperationException from then on.
                if (_parent != null)
                    throw new System.InvalidOperationException("Can't set IsForSingleObjectMode in after in ObjectSelectControlButton after it's been added to ObjectSelectControl");
                _isForSingleObjectMode = value;
            }
        }
    }
}
