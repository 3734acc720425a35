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
/// (through BelvilixSDK, which presents the page), and its lifecycle: the host going to the background and terminating
/// reach ISDKOutOfScopeUILifecycle, whose SDK exit dismisses the page shown.
/// </summary>
public partial class BelvilixSDKUI
{
    /// <summary>Starts the SDK with the vendor app's software name and versions (BelvilixSDK.Init) and observes the host app.</summary>
    [Export("initWithxSoftwareName:xSoftwareVersion:xVersion:")]
    public BelvilixSDKUI(string xSoftwareName, string xSoftwareVersion, string xVersion)
    {
        BelvilixSDK.Init(xSoftwareName, xSoftwareVersion, xVersion);
        lifecycle = DIContainer.Instance.Resolve<ISDKOutOfScopeUILifecycle>();
        lifecycle.SetExitEvents(() => Logger.Instance.LogMessage("BelvilixSDKUI - the host app exits"), CloseShownInterface);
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

    /// <summary>Dismisses the page this interface shows and lets BelvilixSDK show another.</summary>
    private void CloseShownInterface()
    {
        topViewController?.DismissViewController(animated: true, completionHandler: null);
        topViewController = null;
        BelvilixSDK.CleanupExternalReferences();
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
