using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A node of an extension
    /// </summary>
    [DataContract]
    public partial class ExtensionNode : Node
    {
        /// <summary>
        /// Type of the node in its extension
        /// </summary>
        [DataMember(Name = "ConcreteType")]
        public string ConcreteType { get; set; }
    }
}
