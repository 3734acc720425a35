/*
 * Exposes the Type of System.ComponentModel.DescriptionAttribute. It is taken with typeof, which
 * binds at compile time, so it can't come back null the way a name lookup could.
 */
using System;

namespace xCore.TypeCache
{
    public static class DescriptionAttribute
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                // Resolved on first read and cached.
                if (_Type is null)
                    _Type = typeof(global::System.ComponentModel.DescriptionAttribute);
                return _Type;
            }
        }
    }
}
