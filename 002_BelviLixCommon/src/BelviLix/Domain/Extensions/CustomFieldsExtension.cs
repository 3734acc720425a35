/*
 * Takes a field name, optional value and args by reference; the empty body changes nothing.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Extensions
{
    public static class CustomFieldsExtension
    {
        public static void FillCustomField(string customFiledName, string? customFieldValue, ref IBaseTransactionArgs args)
        {
        }
    }
}
