/*
 * Caches the System.Decimal Type, resolved once by name through Type.GetType on the first read.
 */
using System;

namespace xCore.TypeCache
{
    public static class Decimal
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Decimal");
                return _Type;
            }
        }
    }
}
