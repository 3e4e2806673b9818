using SelroLia.Model;

namespace SelroLia.Dialogs
{
    public partial class ObjectSelectControlFilterFromDoc
    {
        /// <summary>
        /// Creates the toolkit's document filter; a null document is set later through Document.
        /// </summary>
        public ObjectSelectControlFilterFromDoc(Document document) : base("ApiObjectSelectControlFilterFromDoc")
        {
            if (document != null)
            {
                Document = document;
            }
        }

        private unsafe NativeApi.ObjectSelectControlFilterFromDoc* UiFilter()
        {
            return (NativeApi.ObjectSelectControlFilterFromDoc*)((UiObject)this).GetUiObject();
        }

        /// <summary>
        /// The toolkit's filter keeps the text and starts over the document's objects; a flush makes
        /// it read them from the document again.
        /// </summary>
        public override unsafe void Reset(string userText, bool flushCache)
        {
            Module1.ObjectSelectControlFilterBase_Reset(((ObjectSelectControlFilterSimple)this).GetUiObject(), userText, flushCache);
            KeepAlive();
        }

        /// <summary>
        /// The next document object whose name starts with the user's text.
        /// </summary>
        public override unsafe ObjectSelectControlGetNextMatchResult GetNextMatch(ref ObjectSelectControlPlainObject oResult)
        {
            return KeepAliveAndReturnObjectSelectControlGetNextMatchResult((ObjectSelectControlGetNextMatchResult)Module1.ObjectSelectControlFilterBase_GetNextMatch(((ObjectSelectControlFilterSimple)this).GetUiObject(), ref oResult));
        }

        /// <summary>
        /// True once the filter has a document to match the user's text against.
        /// </summary>
        public override unsafe bool IsValidState()
        {
            return KeepAliveAndReturnBool(Module1.ObjectSelectControlFilterFromDoc_IsValidState(UiFilter()));
        }

        public override unsafe void ResetAnyObject()
        {
            Module1.ObjectSelectControlFilterFromDoc_ResetAnyObject(UiFilter());
            KeepAlive();
        }

        /// <summary>
        /// The next object of the document, or null after the last one.
        /// </summary>
        public override unsafe ObjectSelectControlPlainObject GetNextAnyObject()
        {
            ModelObject next = Module1.ObjectSelectControlFilterFromDoc_GetNextAnyObject(UiFilter());
            return KeepAliveAndReturnObjectSelectControlPlainObject(next == null ? null : new ObjectSelectControlPlainObject(next));
        }
    }
}
