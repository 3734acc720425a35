/*
 * Caches the open generic definition xCore.solvodexDictionary`2, which has two type parameters,
 * looked up by name in this assembly or mscorlib.
 */
using System;

namespace xCore.TypeCache
{
    public static class solvodexDictionary
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("xCore.solvodexDictionary`2");
                return _Type;
            }
        }
    }
}
