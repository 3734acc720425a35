/*
 * Caches System.Double's Type after resolving it by name on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class Double
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Double");
                return _Type;
            }
        }
    }
}
