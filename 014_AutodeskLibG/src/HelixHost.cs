/*
 * Wraps a native Helix as a DesignScript helix entity. It keeps the Helix typed for the
 * helix-specific getters and also passes it to the CurveHost base. Each property reads the native
 * object on every call, and the vector and point properties return a new host wrapper each time.
 */
using DesignScript = Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG {
    public class HelixHost : CurveHost, Autodesk.DesignScript.Interfaces.IHelixEntity {
        private Helix _helix;

        public HelixHost(Helix h) : base(h) {
            _helix = h;
        }

        public override Autodesk.DesignScript.Interfaces.IGeometryEntity Clone() {
            // Clone casts the generic clone result to Geometry, then to Helix. The using blocks
            // dispose both intermediate wrappers once the new Helix host is built.
            using (var ti = _helix.clone()) {
                using (var g = Geometry.cast(ti)) {
                    return new HelixHost(Helix.cast(g));
                }
            }
        }

        public double Angle {
            get { return _helix.angle(); }
        }

        public Autodesk.DesignScript.Interfaces.IVectorEntity AxisDirection {
            get { return new VectorHost(_helix.axis_direction()); }
        }

        public Autodesk.DesignScript.Interfaces.IPointEntity AxisPoint {
            get { return new PointHost(_helix.axis_point()); }
        }

        public double Pitch {
            get { return _helix.pitch(); }
        }


        public double Radius {
            get { return _helix.radius(); }
        }
    }
}
