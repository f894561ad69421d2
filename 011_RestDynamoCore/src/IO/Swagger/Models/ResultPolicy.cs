using System.Runtime.Serialization;
namespace IO.Swagger.Models
{
    /// <summary>
    /// Defines ResultPolicy: what is kept of a run's results
    /// </summary>
    public enum ResultPolicy
    {
        /// <summary>
        /// Enum None for value: None
        /// </summary>
        [EnumMember(Value = "None")]
        None = 1
    }
}
