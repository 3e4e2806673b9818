// Stand-in of the CAD host's model API: a document holding model objects. Not the host.
using System;
using System.Collections.Generic;
using HostStandIn;

namespace SelroLia.Model
{
    public class Document
    {
        private IntPtr _native;

        /// <summary>The document's objects, in order.</summary>
        public IList<ModelObject> Objects { get; } = new List<ModelObject>();

        /// <summary>
        /// The host's native document; the toolkit finds this document through it. It lives as
        /// long as the process, as a host document outlives the dialogs that show its objects.
        /// </summary>
        internal unsafe void* GetDocument()
        {
            if (_native == IntPtr.Zero)
            {
                _native = Toolkit.Create("Document", 8);
                Toolkit.Of(_native).Set("Document", this);
            }
            return (void*)_native;
        }
    }
}
