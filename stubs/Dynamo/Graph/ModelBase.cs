// Plain stand-in of the host's Dynamo.Graph.ModelBase: an element of a graph with its id, written to XML as an element of its type.
using System;
using System.Xml;

namespace Dynamo.Graph
{
    /// <summary>
    /// What a model is written for.
    /// </summary>
    public enum SaveContext
    {
        File
    }

    public abstract partial class ModelBase
    {
        public Guid GUID { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Writes the model as an element named after its type, with its id; each model adds its own data.
        /// </summary>
        public XmlElement Serialize(XmlDocument xmlDocument, SaveContext context)
        {
            var element = xmlDocument.CreateElement(GetType().Name);
            element.SetAttribute("guid", GUID.ToString());
            SerializeCore(element, context);
            return element;
        }

        protected virtual void SerializeCore(XmlElement element, SaveContext context)
        {
        }
    }
}
