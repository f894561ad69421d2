using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An input node that gives a number
    /// </summary>
    [DataContract]
    public partial class NumberInputNode : Node
    {
        /// <summary>
        /// Value of the input
        /// </summary>
        [DataMember(Name = "Value")]
        public double? Value { get; set; }
    }
}
