/*
 * Caches the Type of System.Single, the 32-bit float, resolved by name on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class Single
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Single");
                return _Type;
            }
        }
    }
}
