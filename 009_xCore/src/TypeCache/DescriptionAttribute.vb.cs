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
                // Stays null if the name fails to resolve, and the lookup repeats on each read.
                if (_Type is null)
                    _Type = Type.GetType("System.ComponentModel.DescriptionAttribute");
                return _Type;
            }
        }
    }
}
