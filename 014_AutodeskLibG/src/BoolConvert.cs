namespace Autodesk.LibG
{
    /// <summary>
    /// internal class with helpers to convert booleans between .NET and Dynamo
    /// libG string types
    /// </summary>
    internal static class BoolConvert
    {

        /// <summary>
        /// Internal util helper to move content from an array to a BoolList
        /// </summary>
        /// <param name="arr">array to pull content from</param>
        /// <returns>returns a BoolList with the content from the array</returns>
        internal static BoolList BoolListFromBoolArray(bool[] arr)
        {
            // A null array yields an empty list rather than failing.
            if (arr == null)
            {
                return new BoolList();
            }

            // The list is pre-sized to the array length, then filled in order.
            var bl = new BoolList(arr.Length);

            foreach (var v in arr)
            {
                bl.Add(v);
            }

            return bl;
        }
    }
}
