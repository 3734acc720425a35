using System;

namespace BelviLix
{
    public static class TypeExtensions
    {
        /// <summary>
        /// True when the type derives from the other type, or when the type or one of its base
        /// types is generic over the other type or a base of it, as a page over its view model.
        /// </summary>
        public static bool IsSubclassOrDerivedclass(this Type type, Type other)
        {
            if (other.IsAssignableFrom(type))
                return true;

            for (var current = type; current != null; current = current.BaseType)
            {
                if (!current.IsGenericType)
                    continue;

                foreach (var argument in current.GetGenericArguments())
                {
                    if (argument.IsAssignableFrom(other))
                        return true;
                }
            }
            return false;
        }
    }
}
