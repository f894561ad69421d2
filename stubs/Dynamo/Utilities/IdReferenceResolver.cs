// Plain stand-in of the host's Dynamo.Utilities.IdReferenceResolver: JSON references by a model's id.
using System;
using System.Collections.Generic;
using Dynamo.Graph;
using Newtonsoft.Json.Serialization;

namespace Dynamo.Utilities
{
    /// <summary>
    /// Refers to a model by its GUID, to anything else by an id made for it.
    /// </summary>
    public partial class IdReferenceResolver : IReferenceResolver
    {
        private readonly Dictionary<string, object> models = new Dictionary<string, object>();
        private readonly Dictionary<object, string> ids = new Dictionary<object, string>();

        public void AddReference(object context, string reference, object value)
        {
            models[reference] = value;
            ids[value] = reference;
        }

        public string GetReference(object context, object value)
        {
            if (!ids.TryGetValue(value, out var reference))
            {
                reference = (value is ModelBase model ? model.GUID : Guid.NewGuid()).ToString();
                AddReference(context, reference, value);
            }
            return reference;
        }

        public bool IsReferenced(object context, object value)
        {
            return ids.ContainsKey(value);
        }

        public object ResolveReference(object context, string reference)
        {
            models.TryGetValue(reference, out var value);
            return value;
        }
    }
}
