using System;
using BelviLix.Common;
using BelviLix.ExternalSDK;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// The SDK's lifecycle (registered as ISDKLifecycle by ExternalSDK.DIContainerConfigurator):
    /// keeps the host's exit actions and runs them when the SDK user interface closes, either from
    /// inside (OnSDKExit, called by SDKUserInterfaceManager.CloseSDKUserInterface) or from outside
    /// (OnExternalExit).
    /// </summary>
    public class SDKLifecycle : ISDKLifecycle
    {
        private Action externalExit;
        private Action sdkExit;

        private ILogger Logger { get; }

        public SDKLifecycle(ILogger logger)
        {
            Logger = logger;
        }

        /// <summary>
        /// The single instance the container holds.
        /// </summary>
        public static ISDKLifecycle Instance() => DIContainer.Instance.Resolve<ISDKLifecycle>();

        public void SetExitEvents(Action externalExit, Action sdkExit)
        {
            this.externalExit = externalExit;
            this.sdkExit = sdkExit;
        }

        public void OnExternalExit()
        {
            Logger.LogMessage("SDKLifecycle - OnExternalExit");
            SDKUserInterfaceManager.Instance.OnSDKUserInterfaceClosed();
            externalExit?.Invoke();
        }

        public void OnSDKExit()
        {
            Logger.LogMessage("SDKLifecycle - OnSDKExit");
            SDKUserInterfaceManager.Instance.OnSDKUserInterfaceClosed();
            sdkExit?.Invoke();
        }

        public void OnResume() => Logger.LogMessage("SDKLifecycle - OnResume");

        public void OnStart() => Logger.LogMessage("SDKLifecycle - OnStart");

        public void OnSleep() => Logger.LogMessage("SDKLifecycle - OnSleep");

        public void Dispose()
        {
            externalExit = null;
            sdkExit = null;
        }
    }
}
