using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A code block node
    /// </summary>
    [DataContract]
    public partial class CodeBlockNode : Node
    {
        /// <summary>
        /// Its code
        /// </summary>
        [DataMember(Name = "Code")]
        public string Code { get; set; }
    }
}
