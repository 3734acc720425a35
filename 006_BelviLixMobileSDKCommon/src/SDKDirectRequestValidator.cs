namespace BelviLix.Mobile.SDK.Common
{
    using System.Collections.Generic;
    using BelviLix.Common;

    /// <summary>
    /// Adds per-kind field checks to the shared checks: a reference number, or a card number with
    /// expiry and amount.
    /// </summary>
    public class SDKDirectRequestValidator :
        SDKRequestBaseValidator<ISDKDirectRequest>
    {
        public SDKDirectRequestValidator(ISDKDirectRequest request) :
            base(request)
        { }

        /// <summary>
        /// Any request that is neither a reference-number nor a card-number request is invalid.
        /// </summary>
        protected override bool GetValidation(ISDKDirectRequest request)
        {
            if (request.transactionArgs == null)
                return false;

            bool isOkay = true;
            if (request.IsReferenceNumberRequest() == true)
            {
                // Each check uses &=, so every check runs and any single failure leaves the result
                // false.
                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.ReferenceNumber,
                    request.transactionArgs.ReferenceNumber);
            }
            else if (request.IsCardNumberRequest() == true)
            {
                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.CardNumber,
                    request.transactionArgs.CardNumber);

                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.ExpirationDate,
                    request.transactionArgs.ExpirationDate);

                isOkay &= SDKValidationHelper.Validate(
                    DataPiece.ChargeAmount,
                    request.transactionArgs.ChargeAmount);
            }
            else
                isOkay = false;

            return isOkay;
        }

        /// <summary>
        /// Adds no message when the arguments are null, since the base validator already reports
        /// that.
        /// </summary>
        protected override void GetValidationErrors(
            ref ISDKDirectRequest request,
            ref List<string> errorBucket)
        {
            if (request.transactionArgs != null)
            {
                if (request.IsReferenceNumberRequest() == true)
                {
                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.ReferenceNumber,
                        request.transactionArgs?.ReferenceNumber,
                        ref errorBucket);
                }
                else if (request.IsCardNumberRequest() == true)
                {
                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.CardNumber,
                        request.transactionArgs?.CardNumber,
                        ref errorBucket);

                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.ExpirationDate,
                        request.transactionArgs.ExpirationDate,
                        ref errorBucket);

                    SDKValidationHelper.SetValidationErrors(
                        DataPiece.ChargeAmount,
                        request.transactionArgs.ChargeAmount,
                        ref errorBucket);
                }
            }
        }

    }
}
