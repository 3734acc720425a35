using System;
using System.Globalization;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// How domain values read on the history screens: amounts in dollars, dates with the time.
    /// </summary>
    public static class DomainRuleEnforcer
    {
        static readonly CultureInfo Culture = CultureInfo.GetCultureInfo("en-US");

        public static string AmountRule(double amount)
            => (amount < 0 ? "-$" : "$") + Math.Abs(amount).ToString("N2", Culture);

        public static string DateTimeRule(DateTime dateTime)
            => dateTime.ToString("MM/dd/yyyy hh:mm tt", Culture);
    }

    /// <summary>
    /// How status texts are shown: upper case in the list, with the gateway's extra message in
    /// the details.
    /// </summary>
    public static class UIRuleEnforcer
    {
        public static string ApplyStatusTextDisplayRules(string statusText)
            => statusText?.ToUpperInvariant() ?? "";

        public static string CreateStatusDisplayValue(TransactionHistory transaction)
        {
            var text = TransactionHistoryLocalization.LocalizationStatus(transaction.Status);
            return string.IsNullOrWhiteSpace(transaction.StatusAdditionalMessage)
                ? text
                : text + " (" + transaction.StatusAdditionalMessage + ")";
        }
    }
}
