using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A formula node
    /// </summary>
    [DataContract]
    public partial class FormulaNode : Node
    {
        /// <summary>
        /// Its formula
        /// </summary>
        [DataMember(Name = "Formula")]
        public string Formula { get; set; }
    }
}
