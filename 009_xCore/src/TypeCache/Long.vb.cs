/*
 * Caches System.Int64's Type, the 64-bit signed integer, on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class Long
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Int64");
                return _Type;
            }
        }
    }
}
