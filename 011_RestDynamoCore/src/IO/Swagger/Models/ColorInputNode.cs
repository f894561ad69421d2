using System.Runtime.Serialization;

namespace IO.Swagger.Models
{
    /// <summary>
    /// An input node that gives a color
    /// </summary>
    [DataContract]
    public partial class ColorInputNode : Node
    {
        /// <summary>
        /// Red component, 0 to 255
        /// </summary>
        [DataMember(Name = "Red")]
        public int? Red { get; set; }

        /// <summary>
        /// Green component, 0 to 255
        /// </summary>
        [DataMember(Name = "Green")]
        public int? Green { get; set; }

        /// <summary>
        /// Blue component, 0 to 255
        /// </summary>
        [DataMember(Name = "Blue")]
        public int? Blue { get; set; }

        /// <summary>
        /// Alpha component, 0 to 255
        /// </summary>
        [DataMember(Name = "Alpha")]
        public int? Alpha { get; set; }
    }
}
