/*
 * Builds native DoubleLists from managed double arrays, returning an empty list for null input.
 */
namespace Autodesk.LibG
{
    internal static class DoubleConvert
    {
        internal static DoubleList DoubleListFromDoubleArray(double[] arr)
        {
            if (null == arr)
                return new DoubleList();

            else
            {
                var result = new DoubleList(arr.Length);
                foreach (double item in arr)
                {
                    result.Add(item);
                }
                return result;
            }
        }

        /// <summary>
        /// Flattens a jagged array row by row: {{1,2},{3}} gives capacity 3 and contents 1, 2, 3.
        /// The first loop only sums lengths to size the list, and a null inner array throws
        /// NullReferenceException there.
        /// </summary>
        internal static DoubleList DoubleListFromDoubleArray(double[][] arr)
        {
            if (null == arr)
                return new DoubleList();

            else
            {
                int length = 0;
                foreach (double[] item in arr)
                {
                    length += item.Length;
                }
                var result = new DoubleList(length);
                foreach (double[] indexItem in arr)
                {
                    foreach (double item in indexItem)
                    {
                        result.Add(item);
                    }
                }
                return result;
            }
        }
    }
}
