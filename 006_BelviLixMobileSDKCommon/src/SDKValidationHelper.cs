/*
 * Maps a DataPiece and a typed value to the matching SDKValidationPredicates checks, in two forms:
 * Validate returns pass or fail, and SetValidationErrors appends a readable message to a shared
 * list. The string, double and DateTime overloads each accept only certain pieces and throw
 * NotImplementedException for any other. A new DataPiece or value type therefore needs a case in
 * both the Validate and SetValidationErrors overloads. Both forms check in the same order, so a
 * value that fails Validate gets exactly one message, for the first check it fails.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System;
    using System.Collections.Generic;
    using BelviLix.Mobile.SDK.Common;

    public static class SDKValidationHelper
    {
        /// <summary>
        /// Returns true only when the value passes every check listed for its piece.
        /// </summary>
        public static bool Validate(BelviLix.Common.DataPiece piece, string value)
        {
            switch (piece)
            {
                case BelviLix.Common.DataPiece.ReferenceNumber:
                    // The && order matters: the blank check runs first, and the parse check runs
                    // only on a non-blank value. For example, "12345" passes and "12A" fails the
                    // parse.
                    return
                        SDKValidationPredicates.xRefNum_InvalidString(value) == false &&
                        SDKValidationPredicates.xRefNUm_NotDoubleNumber(value) == false;
                case BelviLix.Common.DataPiece.Cardnumber:
                    return
                        SDKValidationPredicates.xCardNum_InvalidString(value) == false;
                case BelviLix.Common.DataPiece.ExpirationDate:
                    // The blank check must come first, because the length check reads value.Length
                    // and would throw on null. For example, "0220" passes all three checks,
                    // "02/20" fails on length, and "ab12" fails the digit check.
                    return
                        SDKValidationPredicates.xExpPredicate_InvalidString(value) == false &&
                        SDKValidationPredicates.xExpPredicate_WrongLength(value) == false &&
                        SDKValidationPredicates.xExpPredicate_NotAllDigits(value) == false;

            }
            // Reached for any piece without a case here, such as Amount passed as a string.
            throw new System.NotImplementedException("SDKValidationHelper - Validate - " +
                                                     $"not implemented 'string' data piece {piece}");
        }

        public static bool Validate(BelviLix.Common.DataPiece piece, double value)
        {
            switch (piece)
            {
                // An amount of 0 or -5 fails, and 0.01 passes.
                case BelviLix.Common.DataPiece.Amount:
                    return
                        SDKValidationPredicates.xAmountPredicate_LessOrEqualZero(value) == false;
            }
            throw new System.NotImplementedException("SDKValidationHelper - Validate - " +
                                                     $"not implemented 'double' data piece {piece}");
        }

        public static bool Validate(BelviLix.Common.DataPiece piece, DateTime value)
        {
            switch (piece)
            {
                // Fails only for an unset value equal to default(DateTime). Any other date passes.
                case BelviLix.Common.DataPiece.ExpirationDate:
                    return
                        SDKValidationPredicates.xExpPredicate_NotDefaultValue(value) == false;
            }
            throw new System.NotImplementedException("SDKValidationHelper - Validate - " +
                                                     $"not implemented 'DateTime' data piece {piece}");
        }

        /// <summary>
        /// Appends at most one message per call, following the else-if chain. For pieces it does
        /// not handle, it throws instead of silently adding nothing.
        /// </summary>
        public static void SetValidationErrors(BelviLix.Common.DataPiece piece,
                                               string value,
                                               ref List<string> errorBucket)
        {
            switch (piece)
            {
                case BelviLix.Common.DataPiece.ReferenceNumber:
                    // Messages stop at the first failure, so a blank reference number never also
                    // reports a parse error.
                    if (SDKValidationPredicates.xRefNum_InvalidString(value))
                        errorBucket.Add("Reference number field is invalid (null, empty or pure whitespace)");
                    else if (SDKValidationPredicates.xRefNUm_NotDoubleNumber(value))
                        errorBucket.Add("Reference number provided value is not a parsable double number value");
                    break;
                case BelviLix.Common.DataPiece.Cardnumber:
                    if (SDKValidationPredicates.xCardNum_InvalidString(value))
                        errorBucket.Add("Card number value is null, empty or pure whitespace.");
                    break;
                case BelviLix.Common.DataPiece.ExpirationDate:
                    // Uses the same order as Validate: a null value reports only the blank
                    // message, which keeps the length check from reading a null string.
                    if (SDKValidationPredicates.xExpPredicate_InvalidString(value))
                        errorBucket.Add("Expiration date field is invalid (null, empty or pure whitespace)");
                    else if (SDKValidationPredicates.xExpPredicate_WrongLength(value))
                        errorBucket.Add("Expiration date parameter should be 4 characters long. " +
                                        "Expecting 4 digit characters where first 2 digits are months, and second 2 digits year " +
                                        "(2/2020 should be passed in as 0220)");

                    else if (SDKValidationPredicates.xExpPredicate_NotAllDigits(value))
                        errorBucket.Add("Unable to parse an integer number out of the expiration date value. " +
                                        "Expecting a string with 4 digit characters.");
                    break;
                default:
                    throw new NotImplementedException("SDKValidationHelper - SetValidationErrors - " +
                                                      $"'string' overload - data piece {piece} implementation missing");
            }
        }

        public static void SetValidationErrors(BelviLix.Common.DataPiece piece,
                                               double value,
                                               ref List<string> errorBucket)
        {
            switch (piece)
            {
                case BelviLix.Common.DataPiece.Amount:
                    // For example, 0 appends the message and 12.50 appends nothing.
                    if (SDKValidationPredicates.xAmountPredicate_LessOrEqualZero(value))
                        errorBucket.Add("Provided amount is negative or equal to zero");
                    break;
                default:
                    throw new NotImplementedException("SDKValidationHelper - SetValidationErrors - " +
                                                      $"'double' overload - data piece {piece} implementation missing");
            }
        }

        public static void SetValidationErrors(BelviLix.Common.DataPiece piece,
                                               DateTime value,
                                               ref List<string> errorBucket)
        {
            switch (piece)
            {
                case BelviLix.Common.DataPiece.ExpirationDate:
                    // Adds the MMYY message only when the date is default(DateTime).
                    if (SDKValidationPredicates.xExpPredicate_NotDefaultValue(value))
                        errorBucket.Add("Expiration date is invalid. It must be in MMYY format.");
                    break;
                default:
                    throw new NotImplementedException("SDKValidationHelper - SetValidationErrors - " +
                                                      $"'double' overload - data piece {piece} implementation missing");
            }
        }
    }
}
