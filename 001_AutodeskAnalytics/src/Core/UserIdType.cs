namespace Autodesk.Analytics.Core
{
    /// <summary>
    /// Types of User IDs which can be assigned to our analytics event
    /// </summary>
    public enum UserIdType
    {
        /// <summary>
        /// Not an Autodesk ID
        /// </summary>
        Anonymous,
        /// <summary>
        /// New Autodesk authentication service, formed by initial seven letters of the oxygen GUID present in the logged in user's Autodesk ID account file
        /// </summary>
        Oxygen,
        /// <summary>
        /// Same as an Oxygen ID, but with @Jalranix or @Jalranix-China suffix
        /// </summary>
        Ldap,
        /// <summary>
        /// Deprecated
        /// </summary>
		Facebook
    }
}  //  namespace
