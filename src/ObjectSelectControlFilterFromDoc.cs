using System;
using System.Linq;

using static Module1;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Filter that gets objects from a document.
    /// </summary>
    public partial class ObjectSelectControlFilterFromDoc : ObjectSelectControlFilterSimple
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public ObjectSelectControlFilterFromDoc() : this(null) { }

        /// <summary>
        /// Returns true for any object.
        /// </summary>
        public override bool CanMatchObject(ObjectSelectControlPlainObject @object)
        {
            // Any object passes filter
            return true;
        }

        /// <summary>
        /// Gives this filter its document-specific native pointer type on top of the chain of
        /// hiding accessors.
        /// </summary>
        unsafe internal new ApiObjectSelectControlFilterFromDoc *GetUiObject()
        {
            return (ApiObjectSelectControlFilterFromDoc *)(base.GetUiObject());
        }

        /// <summary>
        /// Sets the document to get objects from.
        /// </summary>
        unsafe public SelroLia.Model.Document Document
        {
            set
            {
                // Null is rejected before any native call, because value.GetDocument() would
                // otherwise throw a less clear NullReferenceException.
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                // Casting to UiObject skips the hiding overloads and calls the root accessor, and
                // the result is then cast to the native filter type directly.
                SetFilterDocument((NativeApi.ObjectSelectControlFilterFromDoc*)((UiObject)this).GetUiObject(), (CTfw32Doc*)value.GetDocument(), true);
                // Keeps this wrapper alive until the native setter has returned.
                KeepAlive();
            }
        }
    }
}
