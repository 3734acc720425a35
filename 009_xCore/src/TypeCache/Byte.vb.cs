/*
 * Looks up the Type for System.Byte on first read and caches it in a static field.
 */
using System;

namespace xCore.TypeCache
{
    public static class Byte
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Byte");
                return _Type;
            }
        }
    }
}
