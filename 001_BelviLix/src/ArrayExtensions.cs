/*
 * Builds object arrays by concatenating arrays, prepending one value to an array, or wrapping a
 * single value.
 */
using System.Linq;

namespace BelviLix
{
    public static class ArrayExtensions
    {
        public static object[] MergeWith(this object[] source, params object[] others)
        {
            return source.Concat(others).ToArray();
        }
        public static object[] MergeWith(this object source, object[] others = null)
        {
            // A null others yields a one-element array.
            return new object[] { source }.Concat(others ?? new object[0]).ToArray();
        }

        public static object[] AsArray(this object source){
            return new object[] { source };
        }
    }
}
