/*
 * Builds a JSON type info resolver with two modifiers that run on each type's metadata.
 * CleanString properties get the CleanString converter and are always written. For
 * PaymentEngineResponse, properties carrying JsonParsePropertyConverterAttribute are read as
 * strings and passed through a registered cleanup function, and on write every property is skipped
 * when the status is Denied, Declined or Duplicate.
 */
using BelviLix.Mobile.Data.Model;
using PaymentEngine;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization.Metadata;
using PropertyInfo = System.Text.Json.Serialization.Metadata.JsonPropertyInfo;

namespace BelviLix.Common
{
    /// <summary>
    /// Json Type Resolver to modify properties during serialization or deserialization
    /// </summary>
    public static class STJTypeInfoResolver
    {
        private const string REDACTED = "[REDACTED]";
        /// <summary>
        /// The main jsontypeinfo resolver used to return your custom modifiers.
        /// </summary>
        public static IJsonTypeInfoResolver Create
        {
            // A new resolver is created on every access, and its modifiers run in list order.
            get => new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    RedactSensitiveFieldsSTJModifier,
                    PaymentEngineResponseModifier
                }
            };
        }
        /// <summary>
        /// Custom Serializer function to redact the CleanString type on send and recceive json
        /// </summary>
        public static void RedactSensitiveFieldsSTJModifier(JsonTypeInfo info)
        {
            foreach (PropertyInfo property in info.Properties)
            {
                //// Only apply the modifier to `CleanString` properties.
                if (property.PropertyType == typeof(CleanString))
                {
                    property.CustomConverter = new STJConverterCleanString();
                    // Replaces any ignore condition, so these properties are written whatever
                    // their value.
                    property.ShouldSerialize = (_, __) => true;
                }
            }
        }

        public static void PaymentEngineResponseModifier(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Type != typeof(PaymentEngineResponse)) return;

            // Loops over a copy, because matching entries are replaced by index inside the loop.
            foreach (PropertyInfo prop in typeInfo.Properties.ToList())
            {
                
                // Looks up the attribute through component model descriptors by property name,
                // ignoring case; if no descriptor matches, attributes stays null.
                AttributeCollection attributes = TypeDescriptor.GetProperties(typeInfo.Type).Find(prop.Name, true)?.Attributes;
                JsonParsePropertyConverterAttribute jsonParseConverter = null;

                if (attributes != null && attributes.Count > 0)
                {
                    jsonParseConverter = (JsonParsePropertyConverterAttribute)attributes[typeof(JsonParsePropertyConverterAttribute)];
                    
                }

                if (jsonParseConverter != null)
                {
                    // The replacement keeps the name but declares string, so the incoming JSON
                    // value is read as raw text before conversion.
                    PropertyInfo property = typeInfo.CreateJsonPropertyInfo(typeof(string), prop.Name);
                    property.Get = prop.Get;
                    property.Set = (obj, value) =>
                    {
                        // The converter is looked up by the attribute key each time a value is
                        // set, so an unregistered key throws KeyNotFoundException during
                        // deserialization.
                        Func<string, object> converter = ParseConverterRegistrar
                        .Registrar[jsonParseConverter.Key].Cleanup;
                        prop.Set(obj, converter(value as string));
                    };
                    // Puts the replacement at the original property's position.
                    typeInfo.Properties[typeInfo.Properties.IndexOf(prop)] = property;
                }
            }
            foreach (JsonPropertyInfo prop in typeInfo.Properties)
            {
                prop.ShouldSerialize = (obj, val) =>
                {
                    // The cast holds because this modifier returns early for every type except
                    // PaymentEngineResponse.
                    return ((PaymentEngineResponse)obj).Status != ApprovalStatus.Denied &&
                    ((PaymentEngineResponse)obj).Status != ApprovalStatus.Declined &&
                    ((PaymentEngineResponse)obj).Status != ApprovalStatus.Duplicate;
                };
            }
        }

    }
}
