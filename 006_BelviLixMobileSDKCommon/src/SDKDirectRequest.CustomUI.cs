namespace BelviLix.Mobile.SDK.Common
{
    using BelviLix.Common;
    using BelviLix.Mobile.SDK.Common.External;
    using BelviLix.Mobile.SDK.Common.ExternalSDK;
    using Domain.Args;
    using Domain.Services;

    /// <summary>
    /// The custom UI's direct request (CustomUIManager.StartTransaction): a sale of the vendor's
    /// args whose card the reader reads; its handler gives the command that starts the reader.
    /// </summary>
    public partial class SDKDirectRequest : External.IExternalSDKDirectRequest
    {
        public SDKDirectRequest(ITransactionService service, IBaseTransactionArgs transactionArgs)
            : base(Commands.CCSale, transactionArgs as ISDKTransactionArgs)
        {
            this.Service = service;
        }

        public ISDKDirectRequestHandler DirectRequestHandler => SDKDirectRequestHandler.Create(Service, this, Logger);
    }
}
