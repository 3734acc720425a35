using System;
using System.Globalization;
using BelviLix.Common;

namespace BelviLix.DeepLinkFast
{
    /// <summary>
    /// Checks the fast deep link's parameters before DeepLinkFastApp starts its flow: the gateway
    /// key, the amount and the redirect URL are required; a reader named in the link must be a
    /// VP3300 (DeepLinkVP3300's name format).
    /// </summary>
    public static class ErrorParametrsValidator
    {
        public enum ValideDeepLinkFastResult
        {
            All_parameters_are_correct,
            The_link_has_no_parameters,
            apiKey_is_missing,
            amount_token_is_missing_or_not_a_positive_amount,
            success_url_is_missing_or_not_an_absolute_URL,
            bluetoothName_is_not_a_VP3300_name
        }

        private const string VP3300NamePrefix = "IDTECH-VP3300-";

        public static ValideDeepLinkFastResult Validate(DeepLinkFastParseResult args)
        {
            if (args == null || args.ValidateResult != DeepLinkFastParseResult.ValidateResultType.Success || args.QueryParams.Count == 0)
                return ValideDeepLinkFastResult.The_link_has_no_parameters;

            string Value(string key) => args.QueryParams.TryGetValue(key, out var value) ? value : null;

            if (string.IsNullOrWhiteSpace(Value("apiKey")))
                return ValideDeepLinkFastResult.apiKey_is_missing;

            if (!decimal.TryParse(Value("amount_token"), NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
                return ValideDeepLinkFastResult.amount_token_is_missing_or_not_a_positive_amount;

            if (!Uri.TryCreate(Value("success_url"), UriKind.Absolute, out _))
                return ValideDeepLinkFastResult.success_url_is_missing_or_not_an_absolute_URL;

            var name = Value("bluetoothName");
            if (name != null && !(name.StartsWith(VP3300NamePrefix) && int.TryParse(name.Substring(VP3300NamePrefix.Length), out _)))
                return ValideDeepLinkFastResult.bluetoothName_is_not_a_VP3300_name;

            return ValideDeepLinkFastResult.All_parameters_are_correct;
        }
    }
}

namespace BelviLix
{
    /// <summary>
    /// The message the fast deep link's error screen shows for a refused link.
    /// </summary>
    public static class DeeplinkErrorToString
    {
        public static string Process(DeepLinkFast.ErrorParametrsValidator.ValideDeepLinkFastResult result)
        {
            var message = result.ToString().Replace('_', ' ') + ".";
            if (result == DeepLinkFast.ErrorParametrsValidator.ValideDeepLinkFastResult.bluetoothName_is_not_a_VP3300_name)
                message += " Expected: " + DeepLinkVP3300.ValidationValueExpectedFormat;
            return message;
        }
    }
}
