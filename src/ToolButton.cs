namespace SelroLia.Dialogs
{
    /// <summary>
    /// A button hosted by a control (an input control's additional button, a list button, an
    /// object select control's button). Attached, it reads and writes through its host; detached,
    /// it keeps its own state.
    /// </summary>
    public class ToolButton
    {
        internal IToolButtonHost _parent;
        internal string _id;
        internal string _tooltip;
        internal bool _visible = true;
        internal bool _enabled = true;
        internal bool _appearPressed;
    }
}
