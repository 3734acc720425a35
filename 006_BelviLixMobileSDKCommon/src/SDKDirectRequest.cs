/*
 * Executes a transaction directly against the transaction service, with no UI, and returns the
 * transaction data from the service result. ProcessInScope first checks that the external SDK
 * supports the command and converts the command to a command type. It then merges the caller's
 * arguments through ProvideInitialValues and calls either a card-number or a reference-number
 * service method chosen by SDKServiceMethodProvider. The service is resolved from DIContainer
 * once, in the constructor. An unsupported command or any exception yields null instead of
 * throwing, and ExternalSDKResponseObjectManager turns that null into an error response.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System;
    using BelviLix.Common;
    using Domain.Args;

    public partial class SDKDirectRequest :
        SDKBaseRequest, ISDKDirectRequest
    {
        private Domain.Services.ITransactionService Service { get; }
        private ILogger Logger { get; }

        public SDKDirectRequest(string xCommand,
                                ISDKTransactionArgs transactionArgs,
                                ILogger logger)
            : base(xCommand, transactionArgs)
        {
            this.Logger = logger;

            // Resolved once for each request instance, and every later call on this object uses
            // it.
            this.Service = DIContainer.Instance.Resolve<Domain.Services.ITransactionService>();
        }

        public ITransaction ProcessInScope()
        {
            Logger.LogMessage("SDKDirectRequest - ProcessInScope - begin");

            Domain.ServiceResult<Domain.Models.Transaction> result = null;

            try
            {
                //*** is supported request? 
                var commandIsNotSupported =
                    !SupportedCommands.IsCommandSupportedByExternalSDK(xCommand);

                // Returning null here skips the argument logging and the service call entirely.
                if (commandIsNotSupported == true)
                {
                    Logger.LogMessage($"SDKDirectRequest - ProcessInScope - unsupported command '{xCommand}'");
                    return null;
                }

                var commandType = BelviLix.Common.Commands.ConvertToType(xCommand);
                Logger.LogMessage($"{nameof(SDKDirectRequest)} - ProcessInScope - converted command {commandType}");

                var args = base.ProvideInitialValues(Service);
                // Logs the merged arguments as JSON, using the SecureDataJsonSerializerSettings
                // from Domain.SecureDataExtesnion.
                Logger.LogMessage("Arguments - " +
                                  "\"Command\":" + xCommand + " - " +
                                  Newtonsoft.Json.JsonConvert.SerializeObject(
                                      args,
                                      Domain.SecureDataExtesnion.SecureDataJsonSerializerSettings));

                //*** card number or reference number ?
                var isCardNumber = CommandTypeValidator.IsCardNumberCommand(commandType);
                if (isCardNumber == true)
                {
                    // The as cast yields null when the merged args do not implement this
                    // interface, and the service method then receives that null.
                    var cardNumberArgs = args as ICardNumberTransactionArgs;
                    var serviceMethodInstance = SDKServiceMethodProvider
                        .ProvideCardNumberServiceMethodFor(commandType, Service);

                    result = serviceMethodInstance
                        .Invoke(cardNumberArgs);
                }
                else if (CommandTypeValidator.IsReferenceNumberCommand(commandType) == true)
                {
                    var referenceNumberArgs = args as IReferenceNumberTransactionArgs;
                    var serviceMethodInstance= SDKServiceMethodProvider
                        .ProvideReferenceNumberServiceMethodFor(commandType, Service);

                    result = serviceMethodInstance.Invoke(referenceNumberArgs);
                }
                else
                    throw new NotSupportedException("SDKDirectRequest - ProcessInScope - is neither " +
                                                    "card number nor reference num request. " +
                                                    "Unable to determine which service method to execute.");

                Logger.LogMessage("Result - " +
                                  ((result != null) ? "not null" : "null"));

                // Logs "False" when there is no result at all.
                Logger.LogMessage("Success - " +
                                  (result?.IsSuccess.ToString() ?? false.ToString()));

                Logger.LogMessage("Error message - " +
                                  result?.ErrorMessage?.Message);

                Logger.LogMessage("Returning whatever the service gave back:");
                // A null result throws here, and the catch below then makes the method return
                // null.
                return result.Data;
            }
            catch (Exception e)
            {
                // The catch only logs the exception, and the method then falls through to return
                // null.
                Logger.LogMessage("Process in scope - exception");
                Logger.LogMessage("Message: " + e.Message);
                Logger.LogMessage("Stack trace: " + e.StackTrace);
                Logger.LogMessage("Entire exception chain: " + SDKErrors.GenerateSdkException(e).Message);
            }

            return null;
        }
    }
}
