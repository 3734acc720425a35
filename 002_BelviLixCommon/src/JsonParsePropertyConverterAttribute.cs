using System;

namespace BelviLix.Common
{
    /// <summary>
    /// Marks a DTO property whose text is cleaned up by the ParseConverterRegistrar converter registered under Key
    /// before it is set (STJTypeInfoResolver reads it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonParsePropertyConverterAttribute : Attribute
    {
        public JsonParsePropertyConverterAttribute(string propertyConverterKey)
        {
            Key = propertyConverterKey;
        }

        public string Key { get; }
    }
}
