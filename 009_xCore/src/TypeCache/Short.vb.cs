/*
 * Caches System.Int16's Type, the 16-bit signed integer, resolved on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class Short
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Int16");
                return _Type;
            }
        }
    }
}
