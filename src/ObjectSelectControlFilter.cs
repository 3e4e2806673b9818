using System;
using System.Linq;
using NativeApi;

using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// A base class for filters of ObjectSelectControl.
    /// </summary>
    public abstract class ObjectSelectControlFilter : UiObject
    {
        /// <summary>
        /// Creates the native filter that asks this object through the glue.
        /// </summary>
        protected ObjectSelectControlFilter() : this("ApiObjectSelectControlFilter") { }

        internal unsafe ObjectSelectControlFilter(string nativeKind)
        {
            InitUiObject(Module1.ApiObject_Create(nativeKind));
        }

        /// <summary>
        /// Resets internal state to user's request.
        /// </summary>
        /// <param name="userText">The input by user.</param>
        /// <param name="flushCache">Flush cached objects and force this filter to request objects again.</param>
        /// <remarks>
        /// This method isued when user changed text in edit box associated with it's filter.
        /// This method should discard all currently cached objects if
        /// <paramref name="flushCache"/>=true.
        /// </remarks>
        public abstract void Reset(String userText, bool flushCache);

        /// <summary>
        /// Get the next matching object or resolve other requests.
        /// </summary>
        /// <param name="oResult">The object if ObjectSelectControl.RetNextMatch.RetValue==1.
        /// Null if otherwise.</param>
        /// <returns>The result of this call.</returns>
        public abstract ObjectSelectControlGetNextMatchResult GetNextMatch(ref ObjectSelectControlPlainObject oResult);

        /// <summary>
        /// Determine if any input is received since last Reset() call.
        /// </summary>
        /// <returns>True if any input is received since last Reset() call and Reset() should be called when user changed text.
        /// False if Reset() should not be called and this filter ignores any user input.</returns>
        public abstract bool IsValidState();

        /// <summary>
        /// Hides the base accessor so callers in this assembly get the filter-specific native
        /// interface without casting at each call site.
        /// </summary>
        unsafe internal new IObjectSelectControlFilter* GetUiObject()
        {
            // The cast only reinterprets the pointer; it relies on the native object behind this
            // wrapper actually being a filter.
            return (IObjectSelectControlFilter *)base.GetUiObject();
        }
    }

    /// <summary>
    /// A helper class derived from ObjectSelectControlFilter for simple (non-hierarchycal) filters.
    /// </summary>
    public abstract class ObjectSelectControlFilterSimple : ObjectSelectControlFilter
    {
        /// <summary>
        /// Creates the toolkit's simple filter base, which keeps the user's text.
        /// </summary>
        protected ObjectSelectControlFilterSimple() : base("ApiObjectSelectControlFilterBase") { }

        internal ObjectSelectControlFilterSimple(string nativeKind) : base(nativeKind) { }

        /// <summary>
        /// The text is read from the native filter on every access, so it reflects the latest user
        /// input rather than a cached copy.
        /// </summary>
        public unsafe string UserText
        {
            get
            {
                // The pointer from GetUiObject is used inside this call, so the wrapper must stay
                // reachable until the string has been read.
                var userText = ReadNativeString(GetFilterUserText(GetUiObject()), false);
                // Both keep-alive calls come after the native read; moving them earlier would let
                // the wrapper be collected while its native pointer is still in use.
                KeepAlive();
                GC.KeepAlive(this);
                return userText;
            }
        }

        /// <summary>
        /// Reset the underlying source of objects.
        /// </summary>
        public abstract void ResetAnyObject();

        /// <summary>
        /// Get the next object form the underlying source of objects.
        /// </summary>
        /// <returns>The object</returns>
        public abstract ObjectSelectControlPlainObject GetNextAnyObject();

        /// <summary>
        /// Tests if given object matches this filter.
        /// </summary>
        /// <param name="object">An object.</param>
        /// <returns>True if given object matches this filter. False otherwise.</returns>
        public abstract bool CanMatchObject(ObjectSelectControlPlainObject @object);

        /// <summary>
        /// Narrows the pointer again for the simple filter's native base; the same reinterpreting
        /// cast applies.
        /// </summary>
        unsafe internal new ObjectSelectControlFilterBase *GetUiObject()
        {
            return (ObjectSelectControlFilterBase *)(base.GetUiObject());
        }
    }
}
