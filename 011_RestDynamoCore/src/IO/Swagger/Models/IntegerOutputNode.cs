using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An output node whose value is an integer
    /// </summary>
    [DataContract]
    public partial class IntegerOutputNode : Node
    {
        /// <summary>
        /// Value the run left on the node
        /// </summary>
        [DataMember(Name = "Value")]
        public long? Value { get; set; }
    }
}
