using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An input node that gives a date and time
    /// </summary>
    [DataContract]
    public partial class DateTimeInputNode : Node
    {
        /// <summary>
        /// Value of the input
        /// </summary>
        [DataMember(Name = "Value")]
        public DateTime? Value { get; set; }
    }
}
