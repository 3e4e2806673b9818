// Stand-in of the CAD host's model API: a document. TODO(object-select area): its objects and GetDocument.
namespace SelroLia.Model
{
    public class Document
    {
        internal unsafe void* GetDocument() { throw new System.NotImplementedException(); }
    }
}
