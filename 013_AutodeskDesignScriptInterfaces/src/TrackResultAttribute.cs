using System;
namespace Autodesk.DesignScript.Runtime
{
    /// <summary>
    /// Names the members whose results the engine keeps track of, so that it releases them with
    /// the entity.
    /// </summary>
    public class TrackResultAttribute : Attribute
    {
        public TrackResultAttribute(params string[] memberNames)
        {
            MemberNames = memberNames;
        }

        public string[] MemberNames { get; }
    }
}
