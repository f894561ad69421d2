using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A Python script node
    /// </summary>
    [DataContract]
    public partial class PythonScriptNode : Node
    {
        /// <summary>
        /// Its script
        /// </summary>
        [DataMember(Name = "Script")]
        public string Script { get; set; }
    }
}
