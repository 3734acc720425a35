/*
 * Caches the closed generic interface type IList<FileInfo>, built from its reflection name; if
 * that name fails to resolve, the field stays null and each read retries.
 */
using System;

namespace xCore.TypeCache
{
    public static class IListOfFileInfo
    {
        private static Type _Type;

        public static Type Type
        {
            get
            {
                if (_Type is null)
                    _Type = Type.GetType("System.Collections.Generic.IList`1[System.IO.FileInfo]");
                return _Type;
            }
        }
    }
}
