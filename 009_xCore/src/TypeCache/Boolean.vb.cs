/*
 * Resolves System.Boolean's Type by name on first read and keeps it in a static field for later
 * reads.
 */
using System;

namespace xCore.TypeCache
{
    public static class Boolean
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Boolean");
                return _Type;
            }
        }
    }
}
