/*
 * Sets one custom field on transaction arguments from a name and value pair, picking the property
 * by a case-insensitive name match. The lowercased name is switched over custom03 through
 * custom20, and each match writes the value straight into the matching property. Names that match
 * no case do nothing, so the caller gets no signal that a value was dropped.
 */
using BelviLix.Domain.Args;
using System;
namespace BelviLix.Domain.Extensions
{
    public static class CustomFieldsExtension
    {
        /// <summary>
        /// args is passed by ref, but only its properties are written; the reference itself is
        /// never reassigned.
        /// </summary>
        public static void FillCustomField(string customFiledName, string customFieldValue, ref IBaseTransactionArgs args)
        {
            // A null args or a null or empty name leaves everything untouched, while a null or
            // empty value is still written for a matching name.
            if (args == null || string.IsNullOrEmpty(customFiledName))
            {
                return;
            }

            // Lowercasing makes "Custom12" and "CUSTOM12" both set Custom12; surrounding spaces
            // are not trimmed.
            switch (customFiledName.ToLower())
            {
                case "custom03":
                    args.Custom03 = customFieldValue;
                    break;
                case "custom04":
                    args.Custom04 = customFieldValue;
                    break;
                case "custom05":
                    args.Custom05 = customFieldValue;
                    break;
                case "custom06":
                    args.Custom06 = customFieldValue;
                    break;
                case "custom07":
                    args.Custom07 = customFieldValue;
                    break;
                case "custom08":
                    args.Custom08 = customFieldValue;
                    break;
                case "custom09":
                    args.Custom09 = customFieldValue;
                    break;
                case "custom10":
                    args.Custom10 = customFieldValue;
                    break;
                case "custom11":
                    args.Custom11 = customFieldValue;
                    break;
                case "custom12":
                    args.Custom12 = customFieldValue;
                    break;
                case "custom13":
                    args.Custom13 = customFieldValue;
                    break;
                case "custom14":
                    args.Custom14 = customFieldValue;
                    break;
                case "custom15":
                    args.Custom15 = customFieldValue;
                    break;
                case "custom16":
                    args.Custom16 = customFieldValue;
                    break;
                case "custom17":
                    args.Custom17 = customFieldValue;
                    break;
                case "custom18":
                    args.Custom18 = customFieldValue;
                    break;
                case "custom19":
                    args.Custom19 = customFieldValue;
                    break;
                case "custom20":
                    args.Custom20 = customFieldValue;
                    break;
                // Any other name, such as " custom05" with a leading space, is ignored without
                // error.
                default:
                    break;
            }
        }
    }
}
