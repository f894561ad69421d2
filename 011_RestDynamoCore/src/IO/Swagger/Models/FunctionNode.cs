using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A node that calls a function
    /// </summary>
    [DataContract]
    public partial class FunctionNode : Node
    {
        /// <summary>
        /// Signature of the function
        /// </summary>
        [DataMember(Name = "FunctionSignature")]
        public string FunctionSignature { get; set; }
    }
}
