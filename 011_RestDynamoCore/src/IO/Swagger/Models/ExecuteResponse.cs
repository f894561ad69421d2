using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using RestDynamoCore.Models.Converters;

namespace IO.Swagger.Models
{
    /// <summary>
    /// The results of a run
    /// </summary>
    [DataContract]
    public partial class ExecuteResponse
    {
        /// <summary>
        /// Each node of the graph set as output, with the value the run left on it
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(NodeConverter))]
        [DataMember(Name = "Outputs")]
        public List<Node> Outputs { get; set; }

        /// <summary>
        /// One line for each node the run left without a value it needs
        /// </summary>
        [DataMember(Name = "Warnings")]
        public List<string> Warnings { get; set; }
    }
}
