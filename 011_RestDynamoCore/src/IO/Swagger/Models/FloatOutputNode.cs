using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An output node whose value is a number
    /// </summary>
    [DataContract]
    public partial class FloatOutputNode : Node
    {
        /// <summary>
        /// Value the run left on the node
        /// </summary>
        [DataMember(Name = "Value")]
        public double? Value { get; set; }
    }
}
