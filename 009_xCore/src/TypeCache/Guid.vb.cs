/*
 * Caches the System.Guid Type, resolved by name the first time it is requested.
 */
using System;

namespace xCore.TypeCache
{
    public static class Guid
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Guid");
                return _Type;
            }
        }
    }
}
