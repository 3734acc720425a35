/*
 * Caches the Type of System.String, resolved by name on the first read and reused afterwards.
 */
using System;

namespace xCore.TypeCache
{
    public static class String
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.String");
                return _Type;
            }
        }
    }
}
