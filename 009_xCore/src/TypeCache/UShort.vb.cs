/*
 * Caches System.UInt16's Type, the 16-bit unsigned integer, resolved by name on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class UShort
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.UInt16");
                return _Type;
            }
        }
    }
}
