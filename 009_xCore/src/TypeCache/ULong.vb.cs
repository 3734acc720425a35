/*
 * Caches System.UInt64's Type, the 64-bit unsigned integer, after the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class ULong
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.UInt64");
                return _Type;
            }
        }
    }
}
