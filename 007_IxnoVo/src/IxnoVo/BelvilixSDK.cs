using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using Foundation;
using System;
using UIKit;
using Xamarin.Forms;
using BelviLix.Domain.Args;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using BelviLix.Mobile.iOS.SDK;

namespace IxnoVo
{
    /// <summary>
    /// Wraps IxnoVo functionality into the objective-c compatible userinterface.
    /// </summary>
    [Register("BelvilixSDK")]
	public partial class BelvilixSDK : NSObject
	{
        /// <summary>
        /// Holds the controller that presented the SDK UI; it stays non-null while the UI is shown,
        /// and Show refuses to present again until an exit event clears it.
        /// </summary>
        internal static UIViewController clientTopViewController { get; set; } = null;
        /// <summary>
        /// Set by Utils.InternalShow; the SDK exit handler throws if it is still None.
        /// </summary>
        internal static SDKCloseActionToPerform closeAction  = SDKCloseActionToPerform.None;
        internal static ISDKLifecycle lifecycle;

        /// <summary>
        /// Initializes the SDK prior to transaction processing. This method
        /// should allow the SDK to be ready for the calling application in 
        /// the sense that no further method calls should be necessary in 
        /// order to process transactions.
        /// </summary>
        /// <param name="xSoftwareName">
        /// Calling application's software name.
        /// </param>
        /// <param name="xSoftwareVersion">
        /// Calling application's software version.
        /// </param>
        /// <param name="xVersion">
        /// Version value passed to the configurator.
        /// </param>
        [Export("initWithxSoftwareName:xSoftwareVersion:xVersion:")]
		public static void Init(string xSoftwareName, string xSoftwareVersion, string xVersion)
		{
            // A single hook instance is shared by both factory delegates, so both roles resolve to
            // the same object.
            var processOutOfScopehook = new ProcessOutOfScopeHook();

            // The device info provider is registered before Configurator.Init runs.
            DependencyService.Register<IDeviceInfoProvider, ObjectiveCSDKDeviceInfoProvider>();
            Configurator.Init(xSoftwareName, xSoftwareVersion, xVersion, () => new ObjectiveCSDKImageProvider(), () => processOutOfScopehook, () => processOutOfScopehook);
            lifecycle = SDKLifecycle.Instance();
            // Exit callbacks are registered here, so lifecycle is null and the lifecycle
            // forwarders below throw until Init has run.
            lifecycle.SetExitEvents(SDKLifecycle_OnExternalExitEvent, SDKLifecycle_OnSDKExitEvent);
        }

        /// <summary>
        /// Called by the calling application when it detects 
        /// it is in termination sequence.
        /// </summary>
        [Export("dealloc")]
        public static void Deinit()
        {
            Logger.Instance.LogMessage("BelvilixSDK - Deinit Calling 'dispose' on the sdk lifecycle object");
            // Disposes the lifecycle singleton, not the cached static field, and leaves the static
            // references as they are.
            var lifecycle = SDKLifecycle.Instance();
            lifecycle.Dispose();
        }

        /// <summary>
        /// Sets the principal key for this instance.
        /// </summary>
        /// <param name="principalKey">Principal key.</param>
        [Export("setPrincipalKey:")]
        public static void SetPrincipalKey(string principalKey)
        {
            SDKConfiguration.Instance.SetPrincipal(principalKey);
        }

        /// <summary>
        /// Handles the application will enter foreground notifications.
        /// The calling application should pass this method's associated
        /// selector when the Foundation notification occurs as String value
        /// `UIApplicationWillEnterForegroundNotification`
        /// </summary>
        [Export("applicationWillEnterForeground")]
        public static void BelvilixSDK_applicationWillEnterForeground()
        {
            Logger.Instance.LogMessage("Calling BelvilixSDK_applicationWillEnterForeground");
            lifecycle.OnResume();
        }


        /// <summary>
        /// Handles the application did enter background notifications.
        /// The calling application should pass this method's associated
        /// selector when the Foundation notification occurs as String value
        /// `UIApplicationDidEnterBackgroundNotification`
        /// </summary>
        [Export("applicationDidEnterBackground")]
        public static void BelvilixSDK_applicationDidEnterBackground()
        {
            Logger.Instance.LogMessage("Calling BelvilixSDK_applicationDidEnterBackground");
            lifecycle.OnSleep();
        }

        /// <summary>
        /// Handles the application did finish launching notifications.
        /// The calling application should pass this method's associated
        /// selector when the Foundation notification occurs as String value
        /// `UIApplicationDidFinishLauchingNotification`
        /// </summary>
        [Export("applicationDidFinishLaunching")]
        public static void BelvilixSDK_applicationDidFinishLaunching()
        {
            Logger.Instance.LogMessage("Calling BelvilixSDK_applicationDidFinishLaunching");
            lifecycle.OnStart();
        }

        internal static void Show(UIViewController sdkRootViewController)
        {
            Logger.Instance.LogMessage("Attempting to show root sdk view controller...");

            if (sdkRootViewController == null)
            {
                Logger.Instance.LogMessage("Can not present a null view controller, aborting...");
                return;
            }

            // Only one SDK UI can be presented at a time; a second request is logged and dropped.
            if (clientTopViewController != null)
            {
                Logger.Instance.LogMessage("Critical error - a view controller is already presented or in process of being presented, aborting... ");
                return;
            }     
            
            // InternalShow returns the presenting controller and sets how it must be closed later.
            clientTopViewController = Utils.InternalShow(sdkRootViewController, out closeAction);
            Logger.Instance.LogMessage($"SDK UI is shown - client view controller showing SDK UI has hashcode - {(clientTopViewController?.GetHashCode().ToString() ?? "unknown" )}");
        }

        /// <summary>
        /// External exit only clears state and dismisses nothing, on the assumption that the UI is
        /// already gone.
        /// </summary>
        internal static void SDKLifecycle_OnExternalExitEvent()
        {
            Logger.Instance.LogMessage("Invoked sdk lifecycle on exit cleanup; cleaning view model hook");
            closeAction = SDKCloseActionToPerform.None;
            Logger.Instance.LogMessage("Clearing client top most controller reference");
            clientTopViewController = null;
        }

        internal static void SDKLifecycle_OnSDKExitEvent()
        {
            Logger.Instance.LogMessage("Exiting SDK by dismissing presented view controller...");
            Logger.Instance.LogMessage($"Client root controller is:{(clientTopViewController != null ? " not" : " ")}null,it's hashcode is {clientTopViewController?.GetHashCode().ToString() ?? "unknown"}");

            // DismissViewController dereferences clientTopViewController without a null check;
            // other enum values fall through to cleanup without dismissing.
            switch (closeAction)
            {
                case SDKCloseActionToPerform.DismissViewController:
                    Logger.Instance.LogMessage("Performing DismissViewController action.");
                    clientTopViewController.DismissViewController(animated: true, completionHandler: null);
                    break;
                case SDKCloseActionToPerform.None:
                    Logger.Instance.LogMessage("CRITICAL - Close action was not set when the SDK UI was shown, aborting...");
                    throw new InvalidOperationException("Bad state");
            }

            // Clearing the reference allows Show to present the SDK UI again.
            CleanupExternalReferences();
        }

        /// <summary>
        /// Nil-ify SDK references held externally.
        /// </summary>
        internal static void CleanupExternalReferences()
        {
            Logger.Instance.LogMessage("Clearing client top most controller reference");
            clientTopViewController = null;
        }
    }


}
