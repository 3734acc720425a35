/*
 * Holds the Type of System.DBNull, resolved by name the first time the property is read and cached
 * afterwards.
 */
using System;

namespace xCore.TypeCache
{
    public static class DBNull
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.DBNull");
                return _Type;
            }
        }
    }
}
