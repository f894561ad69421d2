using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An input node of any other kind
    /// </summary>
    [DataContract]
    public partial class InputNode : Node
    {
        /// <summary>
        /// Value of the input
        /// </summary>
        [DataMember(Name = "Value")]
        public object Value { get; set; }
    }
}
