using System.Runtime.Serialization;
namespace IO.Swagger.Models
{
    /// <summary>
    /// Defines ResultsType: when a run's results are given
    /// </summary>
    public enum ResultsType
    {
        /// <summary>
        /// Enum Immediate for value: Immediate
        /// </summary>
        [EnumMember(Value = "Immediate")]
        Immediate = 1
    }
}
