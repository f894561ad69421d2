using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    /// <summary>
    /// The strings given to CompareUsing are member names that the compiler does not check.
    /// Renaming X, Y or Z requires updating them here.
    /// </summary>
    [ExportToProtoGeometryClass]
    [CompareUsing("X", "Y", "Z")]
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IVectorEntity : IDesignScriptEntity, IDisposable
    {
        #region Properties
        double X { get; }
        double Y { get; }
        double Z { get; }
        /// <summary>
        /// Length is read-only, like the coordinates. Operations below hand back a vector instead
        /// of changing this one.
        /// </summary>
        double Length { get; }


        #endregion

        #region Methods

        IPointEntity AsPoint();
        IVectorEntity Reverse();
        IVectorEntity Add(IVectorEntity vectorToAdd);
        IVectorEntity Subtract(IVectorEntity vectorToSubtract);
        /// <summary>
        /// Operand order matters for Cross: swapping the arguments reverses the result's direction.
        /// </summary>
        IVectorEntity Cross(IVectorEntity cross);

        /// <summary>
        /// The dot product of the current vector and the supplied vector.
        /// </summary>
        double Dot(IVectorEntity vec);

        /// <summary>
        /// Returns the current vector normalized to unit length.
        /// </summary>
        IVectorEntity Normalized();
        /// <summary>
        /// Boolean indicating if the current vector is parallel to the supplied vector.
        /// </summary>
        /// <param name="other">An IVectorEntity</param>
        /// <returns>A canonical Boolean</returns>
        bool IsParallel(IVectorEntity other);

        /// <summary>
        /// Boolean indicating if the current vector is almost equal to the supplied vector.
        /// </summary>
        /// <param name="other">An IVectorEntity</param>
        /// <returns>A canonical Boolean</returns>
        bool IsAlmostEqualTo(IVectorEntity other);

        IVectorEntity Transform(ICoordinateSystemEntity cs);
        /// <summary>
        /// The angle is in degrees, matching AngleBetween. A zero default leaves the direction
        /// unchanged.
        /// </summary>
        IVectorEntity Rotate(IVectorEntity axis, double degrees = 0.0);
        IVectorEntity Rotate(IPlaneEntity origin, double degrees = 0.0);
        IVectorEntity Scale(double scale_factor = 1.0);
        /// <summary>
        /// Unlike the transformable entity, a vector has no translate or mirror members here.
        /// </summary>
        IVectorEntity Scale(double xScaleFactor = 1.0, double yScaleFactor = 1.0, double zScaleFactor = 1.0);
        /// <summary>
        /// Gets the angle between two vectors.
        /// </summary>
        /// <param name="otherVector"> Other vector.</param>
        /// <returns> angle in degrees.</returns>
        double AngleBetween(IVectorEntity otherVector);
        #endregion
    }
}
