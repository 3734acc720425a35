/*
 * Caches the Type of Nullable<DateTime>, named in reflection's generic syntax and resolved on the
 * first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class NullableDate
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Nullable`1[System.DateTime]");
                return _Type;
            }
        }
    }
}
