using System;
namespace Autodesk.DesignScript.Runtime
{
    /// <summary>
    /// Shows or hides a member in the host's node library.
    /// </summary>
    public class IsVisibleInDynamoLibraryAttribute : Attribute
    {
        public IsVisibleInDynamoLibraryAttribute(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; }
    }
}
