/*
 * Caches the Type of a one-dimensional string array, named System.String[] in reflection syntax.
 */
using System;

namespace xCore.TypeCache
{
    public static class StringArray
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.String[]");
                return _Type;
            }
        }
    }
}
