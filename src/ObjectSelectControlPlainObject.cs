using SelroLia.Model;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// An object of the host document as an ObjectSelectControl and its filters hand it around.
    /// </summary>
    public class ObjectSelectControlPlainObject
    {
        public ObjectSelectControlPlainObject(ModelObject modelObject)
        {
            ModelObject = modelObject;
        }

        /// <summary>
        /// The document object.
        /// </summary>
        public ModelObject ModelObject { get; }
    }
}
