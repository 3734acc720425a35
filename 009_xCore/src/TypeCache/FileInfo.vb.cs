/*
 * Caches System.IO.FileInfo's Type. Type.GetType returns null for a name it can't find, and a null
 * cache is retried on the next read.
 */
using System;

namespace xCore.TypeCache
{
    public static class FileInfo
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.IO.FileInfo");
                return _Type;
            }
        }
    }
}
