using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A node of a graph; its NodeType names its kind (read back by NodeConverter)
    /// </summary>
    [DataContract]
    public abstract partial class Node
    {
        /// <summary>
        /// Id of the node in the graph
        /// </summary>
        [DataMember(Name = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// Name of the node
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// The kind of the node: the name of its class
        /// </summary>
        [DataMember(Name = "NodeType")]
        public string NodeType => GetType().Name;
    }
}
