/*
 * Adds per-command checks for direct requests on top of the shared checks in
 * SDKRequestBaseValidator. Reference-number commands need a valid reference number. Card-number
 * commands need a card number, an expiration date and a positive amount. GetValidation produces
 * the pass/fail flag and GetValidationErrors the matching messages, and both send each field to
 * SDKValidationHelper.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System.Collections.Generic;
    using BelviLix.Common;

    public class SDKDirectRequestValidator :
        SDKRequestBaseValidator<ISDKDirectRequest>
    {
        /// <summary>
        /// All the work happens in the base constructor, so creating this validator immediately
        /// sets IsValid and ValidationErrors on the request.
        /// </summary>
        public SDKDirectRequestValidator(ISDKDirectRequest request) :
            base(request)
        { }

        protected override bool GetValidation(ISDKDirectRequest request)
        {
            // Missing arguments fail here, and the base validator records the message for that
            // case.
            if (request.transactionArgs == null)
                return false;

            bool isOkay = true;
            // A command that is neither a reference-number nor a card-number command fails
            // validation but gets no message from this class.
            if (CommandTypeValidator.IsReferenceNumberCommand(request.xCommand) == true)
            {
                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.ReferenceNumber,
                    request.transactionArgs.ReferenceNumber);
            }
            else if (CommandTypeValidator.IsCardNumberCommand(request.xCommand) == true)
            {
                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.Cardnumber,
                    request.transactionArgs.CardNumber);

                // The overload is chosen by the static type of ExpirationDate. SDKValidationHelper
                // handles ExpirationDate in both its string and DateTime overloads.
                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.ExpirationDate,
                    request.transactionArgs.ExpirationDate);

                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.Amount,
                    request.transactionArgs.ChargeAmount);
            }
            else
                isOkay = false;

            return isOkay;
        }

        protected override void GetValidationErrors(
            ref ISDKDirectRequest request,
            ref List<string> errorBucket)
        {
            // Null arguments add nothing here, so that case carries only the base validator's
            // message.
            if (request.transactionArgs != null)
            {
                if (CommandTypeValidator.IsReferenceNumberCommand(request.xCommand) == true)
                {
                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.ReferenceNumber,
                        request.transactionArgs?.ReferenceNumber,
                        ref errorBucket);
                }
                else if (CommandTypeValidator.IsCardNumberCommand(request.xCommand) == true)
                {
                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.Cardnumber,
                        request.transactionArgs?.CardNumber,
                        ref errorBucket);

                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.ExpirationDate,
                        request.transactionArgs.ExpirationDate,
                        ref errorBucket);

                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.Amount,
                        request.transactionArgs.ChargeAmount,
                        ref errorBucket);
                }
            }
        }

    }
}
