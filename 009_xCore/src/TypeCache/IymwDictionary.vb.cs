/*
 * Caches the open generic definition xCore.IymwDictionary`2, which has two type parameters, found
 * by name in this assembly or mscorlib.
 */
using System;

namespace xCore.TypeCache
{
    public static class IymwDictionary
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("xCore.IymwDictionary`2");
                return _Type;
            }
        }
    }
}
