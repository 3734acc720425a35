/*
 * Maps KeyType between its enum form, the lowercase strings stored in DTOs, and display labels.
 * Convert and ConvertToDto are inverses over the three known values; every method throws
 * NotSupportedException for anything else.
 */
using System;
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public static class KeyTypeExtension
    {
        private const string StandardType   = "standard";
        private const string IFieldsType    = "ifields";
        private const string SsoType        = "sso";

        /// <summary>
        /// Case-sensitive exact match, so "standard" parses but "Standard", " sso" or null throw.
        /// </summary>
        public static KeyType Convert(string type)
        {
            switch (type)
            {
                case StandardType:
                    return KeyType.Standard;
                case IFieldsType:
                    return KeyType.IFields;
                case SsoType:
                    return KeyType.Sso;
                default:
                    throw new NotSupportedException($"Key type {type} not suported");
            }
        }
        /// <summary>
        /// With extendedVersion true, Standard gives "API (TransactionKey)" and IFields gives
        /// "iFields (TokenKey)"; Sso is "SSO" either way.
        /// </summary>
        public static string Localization(this KeyType keyType, bool extendedVersion = false)
        {
            switch (keyType)
            {
                case KeyType.Standard:
                    return $"API{(extendedVersion ? " (TransactionKey)" : "")}";
                case KeyType.IFields:
                    return $"iFields{(extendedVersion ? " (TokenKey)" : "")}";
                case KeyType.Sso:
                    return "SSO";
                default:
                    throw new NotSupportedException($"Forgot localise {keyType} key type");
            }
        }

        /// <summary>
        /// Returns the same constants Convert accepts, so a round trip keeps the value.
        /// </summary>
        public static string ConvertToDto(this KeyType keyType)
        {
            switch (keyType)
            {
                case KeyType.Standard:
                    return StandardType;
                case KeyType.IFields:
                    return IFieldsType;
                case KeyType.Sso:
                    return SsoType;
                default:
                    throw new NotSupportedException($"Forgot localise {keyType} key type");
            }
        }

    }
}
