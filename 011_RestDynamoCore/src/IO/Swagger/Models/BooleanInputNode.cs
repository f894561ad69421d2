using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An input node that gives a boolean
    /// </summary>
    [DataContract]
    public partial class BooleanInputNode : Node
    {
        /// <summary>
        /// Value of the input
        /// </summary>
        [DataMember(Name = "Value")]
        public bool? Value { get; set; }
    }
}
