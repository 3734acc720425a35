/*
 * Translates between command types, TransactionProcessType values, display labels and setting
 * strings, and tests for reference-number types. ConvertToTransactionProcessTypes maps an array
 * one element at a time through ConvertToTransactionProcessType, so a single unsupported command
 * makes the whole conversion throw. The string round trip is not symmetric.
 * ConvertTransactionTypeFromString returns None for unknown text. ToSettingString throws for
 * Capture, Void, Refund and other unlisted types, and maps None to an empty string, which converts
 * back to None.
 */
using System.Linq;
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public static class TransactionProcessTypeExtensions
    {
        public static TransactionProcessType[] ConvertToTransactionProcessTypes(
            this CommandType[] commands)
        {
            // Select is deferred until ToArray runs, so an unsupported command throws here and no
            // partial array is returned.
            return commands
                .Select
                    (c => 
                        ConvertToTransactionProcessType(c)
                    )
                .ToArray();
        }

        /// <summary>
        /// Converts the command type to <see cref="TransactionProcessType"/>
        /// </summary>
        /// <returns>The command type to <see cref="TransactionProcessType"/> value.</returns>
        /// <param name="cmnd">Cmnd.</param>
        public static TransactionProcessType ConvertToTransactionProcessType(this CommandType cmnd)
        {
            // The keyed refund (cc:credit) maps to Credit, not to TransactionProcessType.Refund,
            // which is kept for reference-number operations.
            switch (cmnd)
            {
            case CommandType.None:
                return TransactionProcessType.None;
            // Sale becomes Charge; these are the only cases where the names differ between the two
            // enums.
            case CommandType.Sale: 
                return TransactionProcessType.Charge;
            case CommandType.Credit: 
                return TransactionProcessType.Credit;
            case CommandType.AuthOnly: 
                return TransactionProcessType.AuthOnly;
            case CommandType.GiftRedeem: 
                return TransactionProcessType.GiftRedeem;
            case CommandType.GiftIssue: 
                return TransactionProcessType.GiftIssue;
            case CommandType.Capture:
                return TransactionProcessType.Capture;
            default:
                // Any command not listed above throws NotSupportedException, with the command
                // named in the message.
                throw new System.NotSupportedException($"Unsupported command type - {cmnd}");
            }
        }

        /// <summary>
        /// Returns the display label for a type. Credit is shown as "Refund", while Refund itself,
        /// None, Void and every other unlisted type throw NotSupportedException.
        /// </summary>
        public static string Localization(TransactionProcessType type)
        {
            switch (type)
            {
                case TransactionProcessType.Charge:
                    return "Charge";
                case TransactionProcessType.Credit:
                    return "Refund";
                case TransactionProcessType.AuthOnly:
                    return "Auth Only";
                case TransactionProcessType.GiftRedeem:
                    return "Gift: Redeem";
                case TransactionProcessType.GiftIssue:
                    return "Gift: Issue";
                case TransactionProcessType.Capture:
                    return "Capture";
                case TransactionProcessType.Refund:
                    // Refund throws explicitly here; the other unlisted types reach the throw
                    // after the switch.
                    throw new System.NotSupportedException();
            }

            // Reached by None, Void and any type without a case, because the switch has no
            // default.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Converts the transaction type from string to <see cref="TransactionProcessType"/> value.
        /// </summary>
        /// <returns>The transaction type from string.</returns>
        /// <param name="value">Value.</param>
        public static TransactionProcessType ConvertTransactionTypeFromString(string value)
        {
            // Matching is exact and case-sensitive: "Sale", "gift: issue" and null all fall to the
            // default and return None.
            switch (value)
            {
                case "sale":
                    return TransactionProcessType.Charge;
                case "authonly":
                    return TransactionProcessType.AuthOnly;
                case "credit":
                    return TransactionProcessType.Credit;
                case "gift:issue":
                    return TransactionProcessType.GiftIssue;
                case "gift:redeem":
                    return TransactionProcessType.GiftRedeem;
                default:
                    return TransactionProcessType.None;
            }
        }

        /// <summary>
        /// Converts the transaction type into string
        /// </summary>
        /// <returns>The setting string.</returns>
        /// <param name="type">Type.</param>
        /// <exception cref="System.NotImplementedException">If case is not implemented.</exception>
        public static string ToSettingString(TransactionProcessType type)
        {
            switch (type)
            {
                case TransactionProcessType.None:
                    // None maps to an empty string, which ConvertTransactionTypeFromString turns
                    // back into None.
                    return string.Empty;
                case TransactionProcessType.Charge:
                    return "sale";
                case TransactionProcessType.Credit:
                    return "credit";
                case TransactionProcessType.AuthOnly:
                    return "authonly";
                case TransactionProcessType.GiftRedeem:
                    return "gift:redeem";
                case TransactionProcessType.GiftIssue:
                    return "gift:issue";
                default:
                    // Capture, Void, Refund and GiftBalance land here, so a setting can only hold
                    // the five listed types or None.
                    throw new System.NotImplementedException("Unsuporrted transaction setting type");
            }
        }

        /// <summary>
        /// Same set as NewTransactionHelper.IsReferenceNumberOnlyTransactionType but kept
        /// separately, so the two must change together to stay equal.
        /// </summary>
        public static bool IsReferenceNumberProcessType(this TransactionProcessType type)
        {
            return (
                type == TransactionProcessType.Capture ||
                type == TransactionProcessType.Void ||
                type == TransactionProcessType.Refund
            );
        }
    }
}
