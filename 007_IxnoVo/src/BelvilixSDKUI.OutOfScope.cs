using Autofac;
using BelviLix;
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;

/// <summary>
/// The other half of BelvilixSDKUI: the SDK's start for its own user interface, the out-of-scope requests it makes and shows
/// (through BelvilixSDK, which presents and dismisses the page), and its lifecycle: the host going to the background and
/// terminating reach ISDKOutOfScopeUILifecycle.
/// </summary>
public partial class BelvilixSDKUI
{
    /// <summary>Starts the SDK with the vendor app's software name and versions (BelvilixSDK.Init) and observes the host app.</summary>
    [Export("initWithxSoftwareName:xSoftwareVersion:xVersion:")]
    public BelvilixSDKUI(string xSoftwareName, string xSoftwareVersion, string xVersion)
    {
        BelvilixSDK.Init(xSoftwareName, xSoftwareVersion, xVersion);
        lifecycle = DIContainer.Instance.Resolve<ISDKOutOfScopeUILifecycle>();
        lifecycle.SetExitEvents(() => { BelvilixSDK.SDKLifecycle_OnExternalExitEvent(); topViewController = null; },
                                () => { BelvilixSDK.SDKLifecycle_OnSDKExitEvent(); topViewController = null; });
        didEnterBackgroundObserver = NSNotificationCenter.DefaultCenter.AddObserver(UIApplication.DidEnterBackgroundNotification, _ => lifecycle.OnSleep());
        willTerminateObserver = NSNotificationCenter.DefaultCenter.AddObserver(UIApplication.WillTerminateNotification, _ => lifecycle.OnExternalExit());
    }

    /// <summary>An out-of-scope request, made and validated as PaymentTransactionRequest.CreateOutOfScopeCardReaderRequest makes it.</summary>
    [Export("createRequestWithxCommand:transactionParameters:")]
    public PaymentTransactionRequestUI CreateRequest(string xCommand, TransactionParameters transactionParameters)
        => new PaymentTransactionRequestUI(this, ExternalSDKRequestObjectProvider.Instance.ProvideOutOfScopeRequest(xCommand, transactionParameters));

    /// <summary>Presents the request's page over the host's top controller (BelvilixSDK.Show) and keeps that controller.</summary>
    internal void Show(UIViewController sdkRootViewController)
    {
        BelvilixSDK.Show(sdkRootViewController);
        clientTopViewController = BelvilixSDK.clientTopViewController;
    }

    /// <summary>Stops observing the host app and ends the interface's lifecycle.</summary>
    private void DestroyOutOfScope()
    {
        NSNotificationCenter.DefaultCenter.RemoveObserver(DidEnterBackgroundObserver);
        NSNotificationCenter.DefaultCenter.RemoveObserver(WillTerminateObserver);
        lifecycle.Dispose();
        topViewController = null;
    }
}
