using System;
namespace Autodesk.DesignScript.Runtime
{
    /// <summary>
    /// Names the members whose values decide whether two entities are equal.
    /// </summary>
    public class CompareUsingAttribute : Attribute
    {
        public CompareUsingAttribute(params string[] memberNames)
        {
            MemberNames = memberNames;
        }

        public string[] MemberNames { get; }
    }
}
