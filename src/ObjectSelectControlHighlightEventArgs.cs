using NativeApi;
using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Event arguments for events that highlight object.
    /// </summary>
    public class ObjectSelectControlHighlightEventArgs : IntEventArgs
    {
        /// <summary>
        /// Adds no data to IntEventArgs; the separate type lets handlers tell highlight events
        /// apart.
        /// </summary>
        unsafe internal ObjectSelectControlHighlightEventArgs(NativeIntEvent* e) : base(e) { }
    }
}
