/*
 * Caches System.Int32's Type; the class name Integer stands for the 32-bit signed int.
 */
using System;

namespace xCore.TypeCache
{
    public static class Integer
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Int32");
                return _Type;
            }
        }
    }
}
