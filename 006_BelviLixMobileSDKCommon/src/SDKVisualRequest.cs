/*
 * Starts a transaction through the SDK's user interface rather than directly. ProcessOutOfScope
 * merges the caller's arguments with the transaction service's through ProvideInitialValues. It
 * then asks SDKUserInterfaceManager for a Xamarin.Forms page built from the command, those
 * arguments and the requested form visibility. The transaction service comes from DIContainer in
 * the constructor. On any exception no page is returned: the error is logged and the method
 * returns null.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System;
    using BelviLix.Common;
    using Domain.Services;
    using BelviLix.ExternalSDK;
    using Xamarin.Forms;
    using Domain.Args;

    public class SDKVisualRequest :
        SDKBaseRequest, ISDKVisualRequest
    {
        /// <summary>
        /// Fixed at construction and passed unchanged to the page builder.
        /// </summary>
        public NewTransactionFormVisibilityType FormVisibilityType { get; }

        public SDKVisualRequest(string xCommand,
                                ISDKTransactionArgs transactionArgs,
                                NewTransactionFormVisibilityType formVisibilityType,
                                ILogger logger)
            : base(xCommand, transactionArgs)
        {
            this.Logger = logger;
            TransactionService = DIContainer.Instance.Resolve<ITransactionService>();
            this.FormVisibilityType = formVisibilityType;
        }

        protected ILogger Logger { get; }
        private ITransactionService TransactionService { get; }

        public Page ProcessOutOfScope()
        {
            try
            {
                Logger.LogMessage("ProcessOutOfScope - begin");

                Logger.LogMessage("Mapping client arguments");
                ISDKTransactionArgs args = base.ProvideInitialValues(TransactionService);
                // The guard is given ArgumentException as its exception type, and whatever it
                // throws is caught below like any other failure.
                BelviLix.Data.Guard.ThrowIfNull<ArgumentException>(args, $"Internal error - passed in arguments are invalid. " +
                                                             $"This is an error in SDK. (missing or incorrect validation, or " +
                                                             $"something else)");

                // Serialized with the same settings the direct request uses for its argument log.
                Logger.LogMessage("Arguments - " +
                                  "\"Command\":" + xCommand + " - " +
                                  Newtonsoft.Json.JsonConvert.SerializeObject(
                                      args,
                                      Domain.SecureDataExtesnion.SecureDataJsonSerializerSettings));
                Logger.LogMessage("Creating a Xamarin Page object");

                var page = SDKUserInterfaceManager.Instance.CreateNewTransactionPageUserInterface(
                    xCommand,
                    args,
                    FormVisibilityType);

                Logger.LogMessage("Returning the Xamarin page");
                return page;
            }
            catch (Exception e)
            {
                var message = SDKErrors.GenerateSdkException(e).Message;

                Logger.LogMessage(message);
                Logger.LogError(e);
            }

            // Reached only after an exception, because the try block returns the page on success.
            Logger.LogMessage("ProcessOutOfScope - end");
            return null;
        }
    }
}
