/*
 * Caches the Type of System.Enum, the abstract base class every enum type derives from.
 */
using System;

namespace xCore.TypeCache
{
    public static class Enum
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Enum");
                return _Type;
            }
        }
    }
}
