/*
 * Copies an int array into a native IntList, returning an empty list for a null array.
 */
namespace Autodesk.LibG {
    internal static class IntConvert {
        internal static IntList IntListFromIntArray(int[] arr) {
            if (arr == null) {
                return new IntList();
            }
            var il = new IntList(arr.Length);
            foreach (var item in arr) {
                il.Add(item);
            }
            return il;
        }
    }
}
