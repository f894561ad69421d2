/*
 * Adapts native TSplineReflection objects to ITSplineReflectionEntity and converts between native
 * TSplineReflectionList collections and arrays or sequences of entities. Unwrap creates one host
 * per native reflection, and the Wrap overloads pull the native objects back out of hosts.
 */
using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class TSplineReflectionHost : DSObjectHost, ITSplineReflectionEntity
    {
        TSplineReflection _reflection;

        public TSplineReflection Reflection
        {
            get { return _reflection; }
        }

        internal static TSplineReflection Wrap(ITSplineReflectionEntity tsReflectionEntity)
        {
            var reflection = (tsReflectionEntity as TSplineReflectionHost);
            return reflection.Reflection;
        }

        internal static ITSplineReflectionEntity[] Unwrap(TSplineReflectionList tsrl)
        {
            // Capacity is preset from Count; an empty list yields an empty array.
            var entities = new List<ITSplineReflectionEntity>(tsrl.Count);
            foreach (var r in tsrl)
            {
                entities.Add(new TSplineReflectionHost(r));
            }
            return entities.ToArray();
        }

        internal static TSplineReflectionList Wrap(IEnumerable<ITSplineReflectionEntity> reflections)
        {
            var tsrl = new TSplineReflectionList();
            foreach (var r in reflections)
            {
                // Each element must be a TSplineReflectionHost; a null or any other entity makes
                // the as-cast null, and the property access then throws NullReferenceException.
                tsrl.Add((r as TSplineReflectionHost).Reflection);
            }
            return tsrl;
        }

        public TSplineReflectionHost(TSplineReflection reflection) : base(reflection)
        {
            _reflection = reflection;
        }

        #region ITSplineReflectionEntity members

        /// <summary>
        /// Explicit interface members, so they are reachable only through ITSplineReflectionEntity;
        /// each forwards directly to the native reflection.
        /// </summary>
        bool ITSplineReflectionEntity.IsRadial => _reflection.is_radial();

        int ITSplineReflectionEntity.SegmentsCount => _reflection.segments_count();

        double ITSplineReflectionEntity.SegmentAngle => _reflection.segment_angle();

        /// <summary>
        /// A new host is built on every access, so repeated reads return distinct wrapper objects.
        /// </summary>
        IPlaneEntity ITSplineReflectionEntity.Plane => new PlaneHost(_reflection.plane());

        IVectorEntity ITSplineReflectionEntity.Axis => new VectorHost(_reflection.axis());

        #endregion
    }
}
