/*
 * Caches the Type of System.MulticastDelegate, the base class that delegate types derive from,
 * resolved by name once.
 */
using System;

namespace xCore.TypeCache
{
    public static class MulticastDelegate
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.MulticastDelegate");
                return _Type;
            }
        }
    }
}
