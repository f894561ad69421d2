using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An output node whose value is a boolean
    /// </summary>
    [DataContract]
    public partial class BooleanOutputNode : Node
    {
        /// <summary>
        /// Value the run left on the node
        /// </summary>
        [DataMember(Name = "Value")]
        public bool? Value { get; set; }
    }
}
