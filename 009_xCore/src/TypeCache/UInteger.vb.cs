/*
 * Caches System.UInt32's Type, the 32-bit unsigned integer, resolved by name on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class UInteger
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.UInt32");
                return _Type;
            }
        }
    }
}
