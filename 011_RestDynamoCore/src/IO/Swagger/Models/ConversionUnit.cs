using System.Runtime.Serialization;
namespace IO.Swagger.Models 
{ 
    /// <summary>
    /// Defines ConversionUnit
    /// </summary>
    public enum ConversionUnit
    {
        /// <summary>
        /// Enum Feet for value: Feet
        /// </summary>
        [EnumMember(Value = "Feet")]
        Feet = 1,

        /// <summary>
        /// Enum Inches for value: Inches
        /// </summary>
        [EnumMember(Value = "Inches")]
        Inches = 2,

        /// <summary>
        /// Enum Millimeters for value: Millimeters
        /// </summary>
        [EnumMember(Value = "Millimeters")]
        Millimeters = 3,

        /// <summary>
        /// Enum Centimeters for value: Centimeters
        /// </summary>
        [EnumMember(Value = "Centimeters")]
        Centimeters = 4,

        /// <summary>
        /// Enum Decimeters for value: Decimeters
        /// </summary>
        [EnumMember(Value = "Decimeters")]
        Decimeters = 5,

        /// <summary>
        /// Enum Meters for value: Meters
        /// </summary>
        [EnumMember(Value = "Meters")]
        Meters = 6,

        /// <summary>
        /// Enum SquareMeter for value: SquareMeter
        /// </summary>
        [EnumMember(Value = "SquareMeter")]
        SquareMeter = 7,

        /// <summary>
        /// Enum SquareFoot for value: SquareFoot
        /// </summary>
        [EnumMember(Value = "SquareFoot")]
        SquareFoot = 8,

        /// <summary>
        /// Enum SquareInch for value: SquareInch
        /// </summary>
        [EnumMember(Value = "SquareInch")]
        SquareInch = 9,

        /// <summary>
        /// Enum SquareCentimeter for value: SquareCentimeter
        /// </summary>
        [EnumMember(Value = "SquareCentimeter")]
        SquareCentimeter = 10,

        /// <summary>
        /// Enum SquareMillimeter for value: SquareMillimeter
        /// </summary>
        [EnumMember(Value = "SquareMillimeter")]
        SquareMillimeter = 11,

        /// <summary>
        /// Enum Acres for value: Acres
        /// </summary>
        [EnumMember(Value = "Acres")]
        Acres = 12,

        /// <summary>
        /// Enum Hectares for value: Hectares
        /// </summary>
        [EnumMember(Value = "Hectares")]
        Hectares = 13,

        /// <summary>
        /// Enum CubicMeters for value: CubicMeters
        /// </summary>
        [EnumMember(Value = "CubicMeters")]
        CubicMeters = 14,

        /// <summary>
        /// Enum CubicFoot for value: CubicFoot
        /// </summary>
        [EnumMember(Value = "CubicFoot")]
        CubicFoot = 15,

        /// <summary>
        /// Enum CubicYards for value: CubicYards
        /// </summary>
        [EnumMember(Value = "CubicYards")]
        CubicYards = 16,

        /// <summary>
        /// Enum CubicInches for value: CubicInches
        /// </summary>
        [EnumMember(Value = "CubicInches")]
        CubicInches = 17,

        /// <summary>
        /// Enum CubicCentimeter for value: CubicCentimeter
        /// </summary>
        [EnumMember(Value = "CubicCentimeter")]
        CubicCentimeter = 18,

        /// <summary>
        /// Enum CubicMillimeter for value: CubicMillimeter
        /// </summary>
        [EnumMember(Value = "CubicMillimeter")]
        CubicMillimeter = 19,

        /// <summary>
        /// Enum Litres for value: Litres
        /// </summary>
        [EnumMember(Value = "Litres")]
        Litres = 20,

        /// <summary>
        /// Enum USGallons for value: USGallons
        /// </summary>
        [EnumMember(Value = "USGallons")]
        USGallons = 21
    }
}
