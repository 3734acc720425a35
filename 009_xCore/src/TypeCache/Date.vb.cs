/*
 * Caches the Type of System.DateTime, fetched by name on first access; the class name Date maps to
 * DateTime.
 */
using System;

namespace xCore.TypeCache
{
    public static class Date
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.DateTime");
                return _Type;
            }
        }
    }
}
