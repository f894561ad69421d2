using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Models
{
    /// <summary>
    /// A node that converts a value between units
    /// </summary>
    [DataContract]
    public partial class ConvertBetweenUnitsNode : Node
    {
        /// <summary>
        /// Unit converted from
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "From")]
        public ConversionUnit? From { get; set; }

        /// <summary>
        /// Unit converted to
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "To")]
        public ConversionUnit? To { get; set; }
    }
}
