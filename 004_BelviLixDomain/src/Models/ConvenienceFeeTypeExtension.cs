/*
 * Maps the codes "1" and "2" to the percentage and flat-amount fee types; any other string, null
 * included, gives Unknown.
 */
using System;
namespace BelviLix.Domain.Models
{
    public static class ConvenienceFeeTypeExtension
    {
        public static ConvenienceFeeType ConvertConvenienceFeeType(this String value)
        {
            switch (value)
            {
                case "1":
                    return ConvenienceFeeType.Percentage;
                case "2":
                    return ConvenienceFeeType.FlatAmount;
                default:
                    return ConvenienceFeeType.Unknown;
            }
        }
    }
}
