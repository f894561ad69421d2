using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestDynamoCore.Models.Converters;

namespace IO.Swagger.Models
{
    /// <summary>
    /// The body of api/execute/graph: the graph and the options of its run (an omitted option is null)
    /// </summary>
    [DataContract]
    public partial class ExecuteParametersGraph
    {
        /// <summary>
        /// The Dynamo graph as JSON
        /// </summary>
        [Required]
        [DataMember(Name = "Graph")]
        public string Graph { get; set; }

        /// <summary>
        /// Ids of the nodes left out of the run
        /// </summary>
        [DataMember(Name = "ExcludedNodes")]
        public List<string> ExcludedNodes { get; set; }

        /// <summary>
        /// Graphs the graph depends on
        /// </summary>
        [DataMember(Name = "DependentGraphs")]
        public List<string> DependentGraphs { get; set; }

        /// <summary>
        /// Values given to the graph's input nodes
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(NodeConverter))]
        [DataMember(Name = "Inputs")]
        public List<Node> Inputs { get; set; }

        /// <summary>
        /// Forge DM folder of the graph
        /// </summary>
        [DataMember(Name = "Folder")]
        public string Folder { get; set; }

        /// <summary>
        /// Forge DM project of the graph
        /// </summary>
        [DataMember(Name = "Project")]
        public string Project { get; set; }

        /// <summary>
        /// Forge DM name of the graph
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// What is kept of the results
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "ResultPolicy")]
        public ResultPolicy? ResultPolicy { get; set; }

        /// <summary>
        /// When the results are given
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "ResultsType")]
        public ResultsType? ResultsType { get; set; }
    }
}
