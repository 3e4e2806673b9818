// Stand-in of the CAD host's command API: the property-bar form base that the host's property
// window shows. Not the host; it only holds the form's id and its Dispose.
using System;

namespace SelroLia.Command
{
    public abstract class PropertiesWindowFormBase : IDisposable
    {
        protected PropertiesWindowFormBase(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public virtual void Dispose()
        {
        }
    }

    public class FragmentPropertiesWindowForm : PropertiesWindowFormBase
    {
        public FragmentPropertiesWindowForm(string id) : base(id)
        {
        }
    }
}
