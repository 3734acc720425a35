using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using Foundation;

/// <summary>The other half of BelvilixSDKDirect: the SDK's start for direct (in-scope) requests and their making, as BelvilixSDK's.</summary>
public partial class BelvilixSDKDirect
{
    /// <summary>Starts the SDK with the vendor app's software name and versions (BelvilixSDK.Init).</summary>
    [Export("initWithxSoftwareName:xSoftwareVersion:xVersion:")]
    public BelvilixSDKDirect(string xSoftwareName, string xSoftwareVersion, string xVersion)
    {
        BelvilixSDK.Init(xSoftwareName, xSoftwareVersion, xVersion);
    }

    /// <summary>A direct request, made and validated as PaymentTransactionRequest.CreateInScopeRequest makes it.</summary>
    [Export("createRequestWithxCommand:transactionParameters:")]
    public PaymentTransactionRequestDirect CreateRequest(string xCommand, TransactionParameters transactionParameters)
        => new PaymentTransactionRequestDirect(ExternalSDKRequestObjectProvider.Instance.ProvideInScope(xCommand, transactionParameters));

    /// <summary>Ends the SDK's lifecycle (BelvilixSDK.Deinit).</summary>
    private void DestroyDirect()
    {
        BelvilixSDK.Deinit();
    }
}
