// Plain stand-in of the engine's DesignScript.Builtin.Dictionary: a value a graph gives, its entries by key.
using System.Collections.Generic;
using System.Linq;

namespace DesignScript.Builtin
{
    public partial class Dictionary
    {
        private readonly Dictionary<string, object> entries;

        public Dictionary(IEnumerable<KeyValuePair<string, object>> entries)
        {
            this.entries = entries.ToDictionary(e => e.Key, e => e.Value);
        }

        public IEnumerable<string> Keys => entries.Keys;

        public object ValueAtKey(string key)
        {
            return entries[key];
        }
    }
}
