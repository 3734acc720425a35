/*
 * Caches System.SByte's Type, the signed 8-bit integer, after the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class SByte
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.SByte");
                return _Type;
            }
        }
    }
}
