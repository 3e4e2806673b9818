// Stand-in of the CAD host's model API: a model variable. TODO(input area): members the numeric input needs.
namespace SelroLia.Model
{
    public class Variable
    {
    }
}
