/*
 * Parses command strings of the form "payment:transaction" into a PaymentType and a
 * TransactionType. Both parsers return null for blank input, input with no colon, or a name that
 * is not in their map.
 */
using System.Collections.Generic;
using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    public static class PaymentTransactionTypes
    {

        /// <summary>
        /// Keys are lower-case and the dictionaries use the default case-sensitive comparer, so
        /// both parsers lower-case the input before each lookup.
        /// </summary>
        private static Dictionary<string, PaymentType> paymentTypeMap = new Dictionary<string, PaymentType>
        {
            { "cc", PaymentType.CreditCard },
            { "check", PaymentType.Check },
            { "ebtfs", PaymentType.EbtFoodStamps },
            { "ebtcb", PaymentType.EbtCashBenefits },
            { "gift", PaymentType.Gift},
            { "fraud", PaymentType.Fraud},
        };

        private static Dictionary<string, TransactionType> transactionTypeMap = new Dictionary<string, TransactionType>
        {
            { "authonly", TransactionType.AuthOnly },
            { "capture", TransactionType.Capture },
            { "credit", TransactionType.Credit },
            { "refund", TransactionType.Refund },
            { "sale", TransactionType.Sale },
            { "save", TransactionType.Save }
        };

        public static PaymentType? GetPaymentType(string command)
        {
            if (string.IsNullOrWhiteSpace(command))
                return null;

            if (command.IndexOf(":") < 0)
                return null;

            // Takes the text before the first colon. Example: "CC:sale" gives "cc", which maps to
            // CreditCard, while ":sale" gives "" and returns null.
            string type = command.Split(':')[0].ToLower();

            if (paymentTypeMap.ContainsKey(type))
                return paymentTypeMap[type];

            return null;
        }

        public static TransactionType? GetTransactionType(string command)
        {
            if (string.IsNullOrWhiteSpace(command))
                return null;

            if (command.IndexOf(":") < 0)
                return null;

            // Empty pieces are dropped, so "cc::sale" still gives ["cc", "sale"] and maps to Sale,
            // while ":sale" leaves one piece and returns null.
            string[] parts = command.Split(new string[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries);

            if (parts == null || parts.Length < 2)
                return null;

            // Only the second piece is used, so "cc:sale:extra" still maps to Sale.
            string type = parts[1].ToLower();

            if (transactionTypeMap.ContainsKey(type))
                return transactionTypeMap[type];

            return null;
        }
    }
}
