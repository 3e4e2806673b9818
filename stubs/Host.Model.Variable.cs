// Stand-in of the CAD host's model API: a model variable, a named value. Not the host.
namespace SelroLia.Model
{
    public class Variable
    {
        public Variable(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public double Value { get; }
    }
}
