using System.Linq;
using System.Text.RegularExpressions;

namespace BelviLix.Common.Extensions
{
    /// <summary>
    /// The checks the receipt fields run on an address and a phone number.
    /// </summary>
    public static class StringValidationExtensions
    {
        public static bool IsValidEmailAddress(this string text) => !string.IsNullOrWhiteSpace(text) && Regex.IsMatch(text.Trim(), BelviLix.Constants.EmailRegex);

        /// <summary>
        /// Ten digits, whatever separators are typed between them.
        /// </summary>
        public static bool IsValidInvariantPhoneNumber_10Digits(this string text) => text != null && text.Count(char.IsDigit) == 10 && text.All(c => char.IsDigit(c) || " ()-.+".Contains(c));
    }
}

namespace BelviLix
{
    public static class CurrencyExtensions
    {
        /// <summary>
        /// An amount with its two decimals and the merchant's currency symbol.
        /// </summary>
        public static string ToCurrencyString(this double amount) =>
            DIContainer.Instance.Resolve<BelviLix.Domain.Services.ICurrencyService>().GetCurrencySymbol() + amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }
}
