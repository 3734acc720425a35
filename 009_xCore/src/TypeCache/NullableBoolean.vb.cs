/*
 * Caches the Type of Nullable<bool>, named in reflection's generic syntax and resolved on the
 * first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class NullableBoolean
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Nullable`1[System.Boolean]");
                return _Type;
            }
        }
    }
}
