/*
 * Wraps a native vector behind IVectorEntity and exposes vector arithmetic as methods that return
 * new hosts, leaving this one unchanged. Arguments arrive as IVectorEntity and are unwrapped to
 * native vectors through FromEntity, so they must be VectorHost instances. Conversion helpers move
 * arrays to and from native vector lists. The JSON members translate to a Vector3d primitive,
 * multiplying coordinates by a scale factor on output and dividing on input.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

using Autodesk.GeometryPrimitives.Dynamo.Math;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.LibG
{
   /// <summary>
   /// VectorHost
   /// </summary>
   public class VectorHost : DSObjectHost, IVectorEntity
   {
      protected Vector _vector;

      /// <summary>
      /// FromEntity
      /// </summary>
      public static Vector FromEntity(IVectorEntity v)
      {
          // Any IVectorEntity that is not a VectorHost makes the as cast null, and reading Vector
          // then throws.
          return (v as VectorHost).Vector;
      }
    
      /// <summary>
      /// VectorHost
      /// </summary>
      public VectorHost(Vector vector) : base (vector)
      {
          _vector = vector;
      }

      /// <summary>
      /// Clone
      /// </summary>
      public IVectorEntity Clone()
      {
          // The value returned by clone() is cast back to a Vector for the new host, and that
          // returned value is disposed once the cast result has been wrapped.
          using (var retVal = _vector.clone())
          {
              return new VectorHost(LibG.Vector.cast(retVal));
          }
      }

      #region Convenience Methods

      // CONVENIENCE METHOD
      internal static VectorList VectorListFromIVectorEntityArray(IVectorEntity[] arr)
      {
          VectorList vl = new VectorList(arr.Length);
          // The array is copied to a list only to use ForEach; order is kept, and a null element
          // throws inside FromEntity.
          arr.ToList<IVectorEntity>().ForEach(x => { vl.Add(VectorHost.FromEntity(x)); });
          return vl;
      }

      /// <summary>
      /// Wraps each entry of the native list in its own VectorHost, keeping the order; an empty
      /// list gives an empty array.
      /// </summary>
      public static IVectorEntity[] IVectorEntityArrayFromVectorPtrList(VectorPtrList vl)
      {
          List<IVectorEntity> vectors = new List<IVectorEntity>(vl.Count);
          foreach (var v in vl) vectors.Add(new VectorHost(v));
          return vectors.ToArray();
      }
      #endregion
      #region Relational

      public bool IsParallel(IVectorEntity other)
      {
          return _vector.is_parallel(VectorHost.FromEntity(other));
      }

      public bool IsAlmostEqualTo(IVectorEntity ve)
      {
          return _vector.is_almost_equal_to(VectorHost.FromEntity(ve));
      }

      public IVectorEntity Normalized()
      {
          return new VectorHost(_vector.normalized());
      }

      public IVectorEntity Rotate(IVectorEntity axis, double degrees)
      {
          var rVec = LibG.Vector.rotate(_vector, FromEntity(axis), degrees);  
          return new VectorHost(rVec);
      }

      public IVectorEntity Rotate(IPlaneEntity axis, double degrees)
      {
          var rVec = LibG.Vector.rotate(_vector, PlaneHost.PlaneFromIPlaneEntity(axis), degrees);  
          return new VectorHost(rVec);
      }

      public IVectorEntity Transform(ICoordinateSystemEntity cs)
      {
          // Works on a clone so that the native transform, applied in place, leaves this vector
          // unchanged.
          VectorHost vclone = Clone() as VectorHost;
          vclone.Vector.transform(CoordinateSystemHost.CoordinateSystemFromICoordinateSystemEntity(cs).asm_transform());
          return vclone;
      }

      #endregion

      #region Properties

      public double X
      {
          get
          {
              return _vector.x();
          }
      }

      public double Y
      {
          get
          {
              return _vector.y();
          }
      }

      public double Z
      {
          get
          {
              return _vector.z();
          }
      }

      public Vector Vector
      {
          get
          {
              return _vector;
          }
      }

      public double Length
      {
          get
          {
              // Reads through the Vector property, which returns the same object as _vector.
              return Vector.length();
          }
      }

      #endregion

      #region Methods
      public IVectorEntity Cross(IVectorEntity cross)
      {
          return new VectorHost(Vector.cross(FromEntity(cross)));
      }

      public double Dot(IVectorEntity vec)
      {
          // Calls dot on the argument with this vector; the dot product is symmetric, so this
          // order gives the same result.
          return FromEntity(vec).dot(Vector);
      }

      public IVectorEntity Scale(double amount)
      {
          return new VectorHost(LibG.Vector.scale(this.Vector, amount));
      }

      public IVectorEntity Scale(double xamount, double yamount, double zamount)
      {
          return new VectorHost(LibG.Vector.scale(this.Vector, xamount, yamount, zamount));
      }

      public IPointEntity AsPoint()
      {	
         // Builds a point from the X, Y and Z values read here, so vector (1, 2, 3) gives point
         // (1, 2, 3).
         return PointHost.ByXYZ(X,Y,Z);
      }

      public IVectorEntity Reverse()
      {	
         return new VectorHost(Vector.reverse());
      }

      public IVectorEntity Add(IVectorEntity vectorToAdd)
      {
          return new VectorHost(Vector.add(VectorHost.FromEntity(vectorToAdd)));
      }

      public IVectorEntity Subtract(IVectorEntity vectorToSubtract)
      {
          return new VectorHost(Vector.subtract(VectorHost.FromEntity(vectorToSubtract)));
      }

      public double AngleWithVector(IVectorEntity otherVector)
      {
          return _vector.angle_with_vector(VectorHost.FromEntity(otherVector));
      }

      /// <summary>
      /// An alias that returns exactly what AngleWithVector returns.
      /// </summary>
      public double AngleBetween(IVectorEntity otherVector) => AngleWithVector(otherVector);

      public double AngleAboutAxis(IVectorEntity otherVector, IVectorEntity referenceVector)
      {
          return _vector.angle_about_axis(VectorHost.FromEntity(otherVector), VectorHost.FromEntity(referenceVector));
      }

      public override string ToString()
      {
          return _vector.as_string();
      }
      #endregion

      #region IToJson

      public override string ToJson(double scaleFactor)
      {
         var prim = ToPrim(_vector, scaleFactor);
         // Formatting.None writes the JSON on one line without indentation.
         return prim.ToJSON(true).ToString(Formatting.None);
      }

      internal static LibG.Vector FromJsonImp(JToken token, double scaleFactor)
      {
          return ToLibG(new Vector3d(token), scaleFactor);
      }

      internal static Vector3d ToPrim(Vector v, double scaleFactor)
      {
          // Multiplies each coordinate by scaleFactor, so x = 2 with scaleFactor 1000 becomes
          // 2000.
          return new Vector3d(
            v.x() * scaleFactor,
            v.y() * scaleFactor,
            v.z() * scaleFactor);
      }

      internal static Vector ToLibG(Vector3d value, double scaleFactor)
      {
         // This is the inverse of ToPrim: dividing 2000 by the same factor 1000 gives back 2. A
         // scaleFactor of zero yields infinite or NaN coordinates under double division.
         return Vector.by_coordinates(
            value.X / scaleFactor, 
            value.Y / scaleFactor,
            value.Z / scaleFactor);
      }
      #endregion
   }
}
