/*
 * Caches the Type of System.Object, looked up by name the first time it is read.
 */
using System;

namespace xCore.TypeCache
{
    public static class Object
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Object");
                return _Type;
            }
        }
    }
}
