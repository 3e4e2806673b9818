// Stand-in of the CAD host's model API: only the model types this library names.
namespace SelroLia.Model
{
    /// <summary>An object of a host document (the edited object of a dialog).</summary>
    public class ModelObject
    {
        public ModelObject(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace SelroLia.Model.Units
{
    /// <summary>A unit of measure of the host model.</summary>
    public class Unit
    {
    }
}
