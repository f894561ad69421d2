using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An output node whose value is a string
    /// </summary>
    [DataContract]
    public partial class StringOutputNode : Node
    {
        /// <summary>
        /// Value the run left on the node
        /// </summary>
        [DataMember(Name = "Value")]
        public string Value { get; set; }
    }
}
