/*
 * Caches the closed generic type List<string>, resolved from its reflection name on the first
 * read.
 */
using System;

namespace xCore.TypeCache
{
    public static class ListOfString
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Collections.Generic.List`1[System.String]");
                return _Type;
            }
        }
    }
}
