/*
 * Validates a visual request in two passes that share state. GetValidation records three verdicts
 * in nullable fields and returns their AND, and GetValidationErrors reads those fields to turn
 * each failed verdict into a message. GetValidation must therefore run first on the same request,
 * or the .Value reads throw InvalidOperationException.
 */
using BelviLix.Common;
using BelviLix.Domain.Args;
using System.Collections.Generic;

namespace BelviLix.Mobile.SDK.Common
{
    public class SDKVisualRequestValidator : SDKRequestBaseValidator<ISDKVisualRequest>
    {
        bool? isCardReaderCommand;
        bool? isFormVisibilityTypeValid;
        bool? isAmountValid;

        public SDKVisualRequestValidator(ISDKVisualRequest request) : base(request) { }

        protected override bool GetValidation(ISDKVisualRequest request)
        {
            switch (request.FormVisibilityType)
            {
                // A card-reader-only form only passes when the command can be processed with a
                // card reader.
                case NewTransactionFormVisibilityType.CardReaderFormOnly:
                    isFormVisibilityTypeValid = true;

                    isCardReaderCommand = CommandTypeValidator.IsCardNumberCommand(request.xCommand);
                    break;

                // These two form types take the same path as CardReaderFormOnly, so a manual-only
                // form also needs a card-number command.
                case NewTransactionFormVisibilityType.BothManualAndCardReader:
                case NewTransactionFormVisibilityType.ManualFormOnly:
                    isFormVisibilityTypeValid = true;

                    isCardReaderCommand = CommandTypeValidator.IsCardNumberCommand(request.xCommand);
                    break;

                // None or any unlisted value fails both the type and the command check, whatever
                // the command is.
                case NewTransactionFormVisibilityType.None:
                default:
                    isCardReaderCommand = false;
                    isFormVisibilityTypeValid = false;
                    break;
            }


            // A null transactionArgs fails the request before isAmountValid is set; the error pass
            // checks for null again before reading it.
            if (request.transactionArgs == null)
            {
                return false;
            }
            else 
            {
                
                if(CommandTypeValidator.IsAmountRequiredCommand(request.xCommand))
                {
                    isAmountValid = SDKValidationHelper.Validate(DataPiece.Amount, request.transactionArgs.ChargeAmount);
                }
                else 
                {
                    isAmountValid = true;
                }

                // For example, BothManualAndCardReader with a card-number command that needs no
                // amount gives true && true && true, so the request is valid.
                return isFormVisibilityTypeValid.Value && isCardReaderCommand.Value && isAmountValid.Value;
            }
        }

        protected override void GetValidationErrors(ref ISDKVisualRequest request, ref List<string> errorBucket)
        {
            if (!isFormVisibilityTypeValid.Value)
                errorBucket.Add($"Form visibility type {request.FormVisibilityType} is invalid!");

            if (!isCardReaderCommand.Value)
                errorBucket.Add($"Command {request.xCommand} is not a command that can be processed with a card reader. Specify one of the following commands to process with a card reader: {SupportedCommands.GetSDKCardNumberSupportedCommandsAsCSV()}");

            if (request.transactionArgs != null)
            {
                if (!isAmountValid.Value)
                    SDKValidationHelper.SetValidationErrors(DataPiece.Amount, request.transactionArgs.ChargeAmount, ref errorBucket);
            }
        }
    }
}
