using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An input node that gives a string
    /// </summary>
    [DataContract]
    public partial class StringInputNode : Node
    {
        /// <summary>
        /// Value of the input
        /// </summary>
        [DataMember(Name = "Value")]
        public string Value { get; set; }
    }
}
