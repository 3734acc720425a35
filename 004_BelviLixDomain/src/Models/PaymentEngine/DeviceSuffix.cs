/*
 * Terminal model suffixes. Their numbers run No4 = 1, No3 = 2, No2 = 3, opposite to the digits in
 * the text constants.
 */
namespace BelviLix.Domain.Models.PaymentEngine
{
    public enum DeviceSuffix
    {
        Unknown,
        No4,
        No3,
        No2
    }

    public static class DeviceSuffixExtension
    {
        /// <summary>
        /// For example, No2's text is "2", but its enum value is 3.
        /// </summary>
        const string No2StringValue = "2";
        const string No3StringValue = "3";
        const string No4StringValue = "4";
    }
}
