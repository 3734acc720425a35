/*
 * Each access builds new serializer options that match property names case-insensitively, indent
 * output and use the custom type info resolver.
 */
using System.Text.Json;
using BelviLix.Mobile.Data.Model;


namespace BelviLix.Common
{
    public static class STJ
    {
        public static JsonSerializerOptions GetDefaultOptions => new ()
        {
            PropertyNameCaseInsensitive = true,
            TypeInfoResolver = STJTypeInfoResolver.Create,
            WriteIndented = true
        };
    }
}
