/*
 * Single-value checks used by the validators. Each returns true when the value is bad, not when it
 * is good.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System;
    using BelviLix.Common;

    public static class SDKValidationPredicates
    {
        public static bool xCardNum_InvalidString(string xCardNum)
            => string.IsNullOrWhiteSpace(xCardNum);

        public static bool xRefNum_InvalidString(string xRefNum)
            => string.IsNullOrWhiteSpace(xRefNum);

        /// <summary>
        /// Parses with the current culture's number format and returns true when parsing fails.
        /// </summary>
        public static bool xRefNUm_NotDoubleNumber(string xRefNum)
        {
            double xRefNumNumber;
            return double.TryParse(xRefNum, out xRefNumNumber) == false;
        }

        public static bool xExpPredicate_InvalidString(string xExp)
            => string.IsNullOrWhiteSpace(xExp);

        /// <summary>
        /// Throws on null, so callers run xExpPredicate_InvalidString first.
        /// </summary>
        public static bool xExpPredicate_WrongLength(string xExp)
            => xExp.Length != 4;

        public static bool xExpPredicate_NotAllDigits(string xExp)
        {
            int expInt;
            // Any string that parses as an int passes, for example "0220", which gives 220.
            return int.TryParse(xExp, out expInt) == false;
        }

        public static bool xExpPredicate_NotDefaultValue(DateTime xExp)
            => xExp == default(DateTime);

        public static bool xAmountPredicate_LessOrEqualZero(double xAmount)
            => xAmount <= 0.00d;

        public static bool xCommandPredicate_InvalidCommand(string xCommand)
            => Commands.ValidateCommand(xCommand) == false;

        /// <summary>
        /// SDKDirectRequest.ProcessInScope uses the same call to reject a command before it
        /// executes.
        /// </summary>
        public static bool xCommandPredicate_UnsupportedCommand(string xCommand)
            => SupportedCommands.IsCommandSupportedByExternalSDK(xCommand) == false;
    }
}
