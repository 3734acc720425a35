/*
 * Supplies the list of field names treated as sensitive, and shared serializer settings that use
 * SecureDataContractResolver to keep those fields out of JSON output.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BelviLix.Domain
{
    public static class SecureDataExtesnion
    {
        /// <summary>
        /// Returns a new list on each call. Matching elsewhere uses List.Contains, which is
        /// case-sensitive, so "xcvv" would not match.
        /// </summary>
        public static List<string> GetSecureDataNames()
        {
            var list = new List<string>()
            {
                "xCardNum",
                "xExp",
                "xMagstripe",
                "xCVV",
                "xToken",
                "CardNumber",
                "ExpirationDate",
                "Token",
                "Cvv",
                "Magstripe"
            };
            return list;
        }


        /// <summary>
        /// One static settings object, and so one resolver and its contract cache, is shared by
        /// every caller.
        /// </summary>
        public static JsonSerializerSettings SecureDataJsonSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new SecureDataContractResolver()
        };

    }
}
