/*
 * Provides lowercase value strings for three key description kinds and English display labels for
 * all four KeyDescriptionType values.
 */
using System;

namespace BelviLix.Domain.Models
{
    public static class KeyDescriptionTypeExtension
    {
        /// <summary>
        /// Only Software, Store and Website have a constant here; Other has none.
        /// </summary>
        public const String SoftwareAPIvalue = "software";
        public const String StoreAPIvalue = "store";
        public const String WebsiteAPIvalue = "website";

        /// <summary>
        /// Throws NotSupportedException, naming the value, for anything outside the four listed
        /// cases.
        /// </summary>
        public static String Localization(this KeyDescriptionType type)
        {
            switch (type)
            {
                case KeyDescriptionType.Software:
                    return "Software";
                case KeyDescriptionType.Store:
                    return "Store";
                case KeyDescriptionType.Website:
                    return "Website";
                case KeyDescriptionType.Other:
                    return "Other";
                default:
                    throw new NotSupportedException($"Forgot localise {type} key description type");
            }
        }
    }
}
