using System.Linq;

using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Represents an object that was removed from a collection.
    /// </summary>
    public struct ObjectSelectControlRemovedObject
    {
        /// <summary>
        /// Fields are internal so the assembly can fill the struct; outside it is read-only through
        /// the properties.
        /// </summary>
        internal ObjectSelectControlPlainObject _plain;
        internal int _prevPos;

        /// <summary>
        /// Gets the object that was removed from collection.
        /// </summary>
        public ObjectSelectControlPlainObject PlainObject => _plain;

        /// <summary>
        /// Returns the row index for this object BEFORE the update.
        /// </summary>
        public int PreviousPosition => _prevPos;

        /// <summary>
        /// A default instance holds a null object and position 0, so only values built here are
        /// meaningful.
        /// </summary>
        internal ObjectSelectControlRemovedObject(ObjectSelectControlPlainObject plain, int prevPos)
        {
            _plain = plain;
            _prevPos = prevPos;
        }
    }
}
