using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Formats and validates credit card numbers.
    /// </summary>
    public class CreditCard
    {
        /// <summary>
        /// Space is the only separator that formatting adds and cleaning removes.
        /// </summary>
        public const char DigitsSeparator = ' ';
        const int ChunkSize = 4;
        const int MaxChunkNumber = 4;
        const int AmexCardLength = 15;
        const int DefaultCardLength = 16;


        /// <summary>
        /// Gets the card type based on the card number, if possible.
        /// </summary>
        /// <returns> CardType if parsed, otherwise null. </returns>
        /// <param name="cardNumber">Card number.</param>
        public static CardType? GetCardType(string cardNumber)
        {
            if (string.IsNullOrWhiteSpace(cardNumber))
            {
                return null;
            }

            //first try going from shortest to longest on the cardnumber as string. This will help limit  
            //enumeration through  large ranges of numbers, such as Discover when cardnumber like 6282831231212.
            if (cardNumber.Length < 5)
            {
                var numberString = cardNumber;
                var typeCheck = GetCardTypeLookup(numberString);
                if (typeCheck != null)
                {
                    return typeCheck;
                }
            }
            else
            {
                // Tries four, three, two, then one leading characters, so longer prefixes win:
                // "6011" gives Discover before "6" is tried.
                var cardNumberSubstring = cardNumber.Substring(0, 4); //start with largest and shorten from there
                while (!string.IsNullOrWhiteSpace(cardNumberSubstring))
                {
                    var typeCheck = GetCardTypeLookup(cardNumberSubstring);
                    if (typeCheck == null)
                    {
                        // When all prefixes fail the substring becomes empty and the loop ends.
                        cardNumberSubstring = cardNumberSubstring.Remove(cardNumberSubstring.Length - 1);
                        continue;
                    }

                    return typeCheck;
                }
            }

            return TryRanges(cardNumber);
        }

        /// <summary>
        /// Tries ranges in-between numbers. Only used to find  Discover card
        /// </summary>
        /// <returns>CardType for Discover if successful. Otherwise null.</returns>
        /// <param name="cardNumber">Card number.</param>
        public static CardType? TryRanges(string cardNumber)
        {
            // Prefixes here must be at least five characters; shorter inputs never reach Discover
            // via this path.
            if (string.IsNullOrWhiteSpace(cardNumber))
                return null;
            // Some discover cards can start with  numbers between 622212-622292599. More info  
            //https://github.com/braintree/credit-card-type/pull/75/files    
            if (!cardNumber.StartsWith("62212", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62222", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62232", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62242", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62252", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62262", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62272", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62282", StringComparison.InvariantCultureIgnoreCase) &&
                !cardNumber.StartsWith("62292", StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }



            // Numbers are compared as eight-digit values; the prefix test above is coarser than
            // these bounds.
            var lowerBound = 62212600;
            var upperBound = 62292599;

            string first8Digits;

            if (cardNumber.Length < 8)
            {
                //need to make it  at least 8 digits, append 0's to  the end
                first8Digits = $"{cardNumber}{new string('0', 8 - cardNumber.Length)}";
            }
            else
            {
                first8Digits = cardNumber.Substring(0, 8);
            }

            // Any non-digit in the first eight characters, such as a formatting space, makes this
            // return null.
            if (!int.TryParse(first8Digits, out var  asIntValue))
                return null;

            if (lowerBound <= asIntValue && asIntValue <= upperBound)
                return CardType.Discover;


            return null;
        }

        private static CardType? GetCardTypeLookup(string digits)
        {
            switch (digits)
            {
                // Visa: starts with 4
                case "4":
                    return CardType.Visa;
                // AMEX: starts with 34, 37
                case "34":
                case "37":
                    return CardType.Amex;
                // MasterCard: starts with 67, 51, 52, 53, 54, 55
                case "67":
                case "51":
                case "52":
                case "53":
                case "54":
                case "55":
                    return CardType.Mastercard;
                // Discover: starts with 36, 38, 39, 65
                case "36":
                case "38":
                case "39":
                case "65":
                    return CardType.Discover;
            }

            // NumberStyles.None rejects signs and spaces, so only plain digits reach the range
            // checks.
            if (!int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out var value))
                return null;

            // Three-digit ranges are checked only when exactly three digits were passed; the
            // caller shortens prefixes to supply them.
            if (digits.Length == 3)
            {
                // Discover: starts with 300-305, 624-626, 644-659
                if ((300 <= value && value <= 305) ||
                    (624 <= value && value <= 626) ||
                    (644 <= value && value <= 659))
                    return CardType.Discover;
            }
            else if (digits.Length == 4)
            {
                // MasterCard: starts with 2221-2720
                if (2221 <= value && value <= 2720)
                    return CardType.Mastercard;
                // Discover: starts 6282-6288, 6011, 3095
                if ((6282 <= value && value <= 6288) || 6011 == value || 3095 == value)
                    return CardType.Discover;
                // JCB: starts 3528 to 3589
                if (3528 <= value && value <= 3589)
                    return CardType.JCB;
            }

            return null;
        }

        /// <summary>
        /// Formats the credit card number.
        /// </summary>
        /// <returns>Formatted credit card number</returns>
        /// <param name="number">credit card number to be formatted.</param>
        public static string FormatCreditCardNumber(string number)
        {
            // Formatting expects unformatted digits; an unknown type returns the input unchanged.
            var cardType = GetCardType(number);
            if (cardType == null)
                return number;
            int groupCount;
            IEnumerable<int> indices;
            List<string> groups;
            var formatString = string.Empty;
            switch (cardType)
            {
                // Check for AmEx
                case CardType.Amex when number.Length < 5:
                    return number;
                // Amex is grouped 4-6-5; shorter input shows the groups reached so far, e.g.
                // "3712345" gives "3712 345".
                case CardType.Amex when number.Length < 11:
                {
                    var partOne = number.Substring(0, 4);
                    var partTwo = number.Substring(4, number.Length - 4);
                    return $"{partOne} {partTwo}";
                }
                case CardType.Amex:
                {
                    var partOne = number.Substring(0, 4);
                    var partTwo = number.Substring(4, 6);
                    // Everything after the tenth character goes in the last group, so over-long
                    // input is not cut.
                    var partThree = number.Substring(10, number.Length - 10);
                    return $"{partOne} {partTwo} {partThree}";
                }

                case CardType.Visa:
                case CardType.Mastercard:
                case CardType.Discover:
                case CardType.JCB:
                    // Other types use groups of four, at most four groups; e.g. 10 digits gives
                    // ceil(10/4) = 3 groups: 4, 4, 2.
                    groupCount = (int) Math.Ceiling(number.Length / (float) ChunkSize);
                    groupCount = Math.Min(MaxChunkNumber, groupCount);
                    indices = Enumerable.Range(0, groupCount);
                    groups = indices.Select((int i) =>
                    {
                        var thisLen = ChunkSize;
                        var thisEnd = number.Length - i * ChunkSize;
                        // The last group takes whatever remains when fewer than four characters
                        // are left.
                        if (thisEnd < ChunkSize) thisLen = thisEnd;
                        return number.Substring(i * ChunkSize, thisLen);
                    }).ToList();
                    
                    switch (groups.Count())
                    {
                        case 1:
                            formatString = "{0}";
                            break;
                        case 2:
                            formatString = "{0} {1}";
                            break;
                        case 3:
                            formatString = "{0} {1} {2}";
                            break;
                        case 4:
                            formatString = "{0} {1} {2} {3}";
                            break;
                    }

                    // With four groups, characters past the sixteenth are dropped from the output.
                    return string.Format(formatString, groups.ToArray());
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the credit card number.
        /// </summary>
        /// <returns><c>true</c>, if card number was validated, <c>false</c> otherwise.</returns>
        /// <param name="potentiallyFormatted">Card number to validate.</param>
        public static bool ValidateCardNumber(string potentiallyFormatted)
        {
            if (string.IsNullOrWhiteSpace(potentiallyFormatted))
                return false;

            var cleanedNumber = CleanFormattedCardNumber(potentiallyFormatted);

            // More than 12 characters and a passing Luhn check are both required; only spaces are
            // removed first.
            return cleanedNumber.Length > 12 && LuhnCheck(cleanedNumber);
        }

        private static bool LuhnCheck(string CardNumber)
        {
            int sum = 0;
            bool alt = false;
            char[] digits = CardNumber.ToCharArray();
            for (int i = digits.Length - 1; i >= 0; i--)
            {
                // Any character other than 0-9 fails the check.
                if (digits[i] < '0' || digits[i] > '9')
                {
                    return false;
                }

                int curDigit = (int) Char.GetNumericValue(digits[i]);
                if (alt)
                {
                    // Every second digit from the right is doubled and 9 taken off when over 9;
                    // e.g. 8 gives 16, then 7.
                    curDigit *= 2;
                    if (curDigit > 9)
                    {
                        curDigit -= 9;
                    }
                }

                sum += curDigit;
                alt = !alt;
            }

            return sum % 10 == 0;
        }

        /// <summary>
        /// Validates the formatted card number.
        /// </summary>
        /// <returns><c>true</c>, if formatted card number validated, <c>false</c> otherwise.</returns>
        /// <param name="cardNumber">Formatted card number. Example: 1234 5678 9010 2345</param>
        public static bool ValidateFormattedCardNumber(string cardNumber)
        {
            if (string.IsNullOrWhiteSpace(cardNumber))
                return false;

            var cardtype = GetCardType(cardNumber);
            if (cardtype == null)
                return false; //first check can  be done on  type

            // Type is read from the formatted input; only the separator is removed before the
            // length check.
            var numberWithoutSeparators = cardNumber.Trim().Replace(DigitsSeparator.ToString(), "");

            switch (cardtype)
            {
                case CardType.Amex:
                    // Amex must be exactly 15 digits, all other known types exactly 16.
                    return numberWithoutSeparators.Length == AmexCardLength;
                case CardType.Visa:
                case CardType.Mastercard:
                case CardType.Discover:
                case CardType.JCB:
                    return numberWithoutSeparators.Length == DefaultCardLength;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Cleans the formatted card number. Removes formatting
        /// </summary>
        /// <returns>A string that contains only digits without formatting</returns>
        /// <param name="formattedNumber">Formatted number.</param>
        public static string CleanFormattedCardNumber(string formattedNumber)
        {
            if (string.IsNullOrWhiteSpace(formattedNumber))
            {
                return string.Empty;
            }

            return formattedNumber.Replace(DigitsSeparator.ToString(), "");
        }

        /// <summary>
        /// Limits the length of card numbers to 16-15 chars, depending on card type
        /// </summary>
        /// <returns>A trimmed card number if <paramref name="cardNumber"/> length is > 15/16.</returns>
        /// <param name="cardNumber">A card number as string</param>
        /// <param name="hasTrimmed">
        /// <c>true</c> if card number has been trimmed(length > 15/16)
        /// </param>
        public static string LimitFormattedCreditCardNumber(string cardNumber, out bool hasTrimmed)
        {
            if (string.IsNullOrWhiteSpace(cardNumber))
            {
                hasTrimmed = false;
                return string.Empty;
            }

            var unformattedCardNumber = CleanFormattedCardNumber(cardNumber);
            // Strips every non-digit, not only spaces, before length limits apply.
            unformattedCardNumber = Regex.Replace(unformattedCardNumber, @"[^\d]", "");
            // The type comes from the original input, not the cleaned digits.
            var cardType = GetCardType(cardNumber);
            if (cardType == null)
            {
                hasTrimmed = false;
                return unformattedCardNumber;
            }

            var hasBeenTrimmed = false;
            switch (cardType)
            {
                case CardType.Amex:

                    if (unformattedCardNumber.Length > AmexCardLength)
                    {
                        hasBeenTrimmed = true;
                        unformattedCardNumber = unformattedCardNumber.Substring(0, AmexCardLength);
                    }

                    break;

                case CardType.Visa:

                case CardType.Mastercard:
                case CardType.Discover:
                case CardType.JCB:

                    // Over-long numbers are cut to 16, Amex to 15, and hasTrimmed reports it.
                    if (unformattedCardNumber.Length > DefaultCardLength)
                    {
                        hasBeenTrimmed = true;
                        unformattedCardNumber = unformattedCardNumber.Substring(0, DefaultCardLength);
                    }

                    break;
            }

            hasTrimmed = hasBeenTrimmed;
            return unformattedCardNumber;
        }
    }
}
