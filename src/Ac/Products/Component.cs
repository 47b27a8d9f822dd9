using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// A component of the suite, as an add-in registers it: its title and its key/value parameters.
    /// </summary>
    public class Component
    {
        public string Title { get; set; } = string.Empty;

        public List<Parameter> Parameters { get; } = new List<Parameter>();
    }

    /// <summary>A key/value parameter of a component.</summary>
    public class Parameter
    {
        public Parameter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
