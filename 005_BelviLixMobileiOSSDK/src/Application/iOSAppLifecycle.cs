using System;
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK.Application
{
    /// <summary>
    /// The app's ISDKLifecycle (the SDK's is 006 SDKLifecycle). The app runs on its own, with no
    /// host to hand back to: an exit from inside (Back and Cancel on a screen, through
    /// SDKUserInterfaceManager.CloseSDKUserInterface) leaves the screen shown for the one under
    /// it, and a page's disappearance (BindablePage) ends nothing, so the view model scope the
    /// next screen uses stays; the app's navigation changes scopes itself.
    /// </summary>
    public class iOSAppLifecycle : ISDKLifecycle
    {
        public void SetExitEvents(Action externalExit, Action sdkExit)
        {
        }

        public void OnExternalExit()
        {
        }

        public async void OnSDKExit() => await DIContainer.Instance.Resolve<INavigationPage>().PopProviderAsync();

        public void OnResume()
        {
        }

        public void OnStart()
        {
        }

        public void OnSleep()
        {
        }

        public void Dispose()
        {
        }
    }
}
