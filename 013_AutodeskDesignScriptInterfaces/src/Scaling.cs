using System;
namespace Autodesk.DesignScript.Runtime
{
    /// <summary>
    /// Tells the engine which unit dimension a parameter holds, so that it scales the value with
    /// the document's units.
    /// </summary>
    public class Scaling : Attribute
    {
        public enum ScalingDimensionEnum
        {
            Linear
        }

        public Scaling(ScalingDimensionEnum dimension)
        {
            Dimension = dimension;
        }

        public ScalingDimensionEnum Dimension { get; }
    }
}
