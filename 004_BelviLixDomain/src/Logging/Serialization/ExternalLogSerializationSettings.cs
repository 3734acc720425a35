/*
 * Json.NET settings for logs sent outside the app, plus a value provider that hides string values.
 * The shared settings object carries an ExternalLogContractResolver. RedactedValueProvider wraps
 * one reflected property and puts a placeholder in place of strings on both read and write.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BelviLix.Domain.Logging.Serialization
{
    public static class ExternalLogSerializationSettings
    {
        /// <summary>
        /// Static and not readonly, so every caller shares this one instance, and reassigning it
        /// changes the settings for all of them.
        /// </summary>
        public static JsonSerializerSettings SecureDataJsonSerializerSettings = new JsonSerializerSettings {ContractResolver = new ExternalLogContractResolver()};

        /// <summary>
        /// Adds only a constructor to DefaultContractResolver, so contracts are built the default
        /// way.
        /// </summary>
        private class ExternalLogContractResolver : DefaultContractResolver
        {
            public ExternalLogContractResolver() : base()
            {
            }
        }

        /// <summary>
        /// On read and on write, any string value is swapped for a fixed placeholder.
        /// </summary>
        public class RedactedValueProvider : IValueProvider
        {
            private readonly PropertyInfo _targetProperty;
            private const string ReplacementValue = "[REDACTED]";

            public RedactedValueProvider(PropertyInfo property)
            {
                _targetProperty = property;
            }

            public object GetValue(object target)
            {
                var value = _targetProperty.GetValue(target);
                // A null property value is not a string, so it stays null. An int 5 passes through
                // as 5, while "abc" comes back as "[REDACTED]".
                return value is string ? ReplacementValue : value;
            }

            public void SetValue(object target, object value)
            {
                // On deserialization, incoming text is never stored: a property set from "abc"
                // holds "[REDACTED]" afterward.
                _targetProperty.SetValue(target, value is string ? ReplacementValue : value);
            }
        }
    }
}
