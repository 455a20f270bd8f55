using System.Collections.Generic;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// The installer properties the dialogs read and write; it works on the dictionary it is given.
    /// </summary>
    public class DialogDataContainer
    {
        private readonly Dictionary<string, string> _properties;

        public DialogDataContainer() : this(new Dictionary<string, string>())
        {
        }

        public DialogDataContainer(Dictionary<string, string> properties)
        {
            _properties = properties;
        }

        public Dictionary<string, string> Properties
        {
            get { return _properties; }
        }

        public string GetProperty(string name)
        {
            string value;
            return _properties.TryGetValue(name, out value) ? value : string.Empty;
        }

        public void SetProperty(string name, string value)
        {
            _properties[name] = value;
        }
    }
}
