using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An output node of any other value (a list as a list; null when the run left none)
    /// </summary>
    [DataContract]
    public partial class OutputNode : Node
    {
        /// <summary>
        /// Value the run left on the node
        /// </summary>
        [DataMember(Name = "Value")]
        public object Value { get; set; }
    }
}
