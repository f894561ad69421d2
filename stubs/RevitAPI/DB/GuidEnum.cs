// Plain stand-in of the host's Guid-named ids (command ids, service ids): two are equal when their Guids are.
using System;

namespace Autodesk.Revit.DB
{
    public class GuidEnum : IEquatable<GuidEnum>
    {
        public GuidEnum(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; }

        public bool Equals(GuidEnum other) => other is not null && other.Guid == Guid;

        public override bool Equals(object obj) => Equals(obj as GuidEnum);

        public override int GetHashCode() => Guid.GetHashCode();

        public override string ToString() => Guid.ToString();
    }
}
