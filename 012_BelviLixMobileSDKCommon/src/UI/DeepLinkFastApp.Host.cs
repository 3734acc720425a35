using System.Threading.Tasks;
using Autofac;
using Xamarin.Forms;

namespace BelviLix.Mobile.SDK.Common.UI
{
    /// <summary>
    /// The fast link app's half the host and its interfaces call: the lifecycle hooks, the root
    /// screen, stopping a transaction, and the start page a checked link opens: the fast swipe
    /// screen, made in a scope of the fast link's module (DeepLinkFastModule's view models, the
    /// result screen over them).
    /// </summary>
    public partial class DeepLinkFastApp
    {
        private ILifetimeScope _deepLinkFastScope;
        public AppState AppState { get; } = new AppState();

        // Opened by a link for one transaction, the app keeps no session to check when it comes
        // back or leaves.
        public Task OnEnterForeground() => Task.CompletedTask;

        public Task OnEnterBackground() => Task.CompletedTask;

        public void UseRootScreen(Page pageToUse = null, bool usePageAsIs = false)
        {
            if (pageToUse == null)
            {
                SetStartPage();
                return;
            }

            MainPage = usePageAsIs ? pageToUse : new NavigationPage(pageToUse);
        }

        public Task StopTransactionAsync() => CardReaderManager.StopListeningTransactionAsync();

        /// <summary>
        /// The user's settings are read from the settings service when a screen first asks: a
        /// link opens the app without a sign-in to load them from at start.
        /// </summary>
        void SetStartPage()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                _deepLinkFastScope?.Dispose();
                _deepLinkFastScope = DIContainer.Instance.BeginLifetimeScope(DeepLinkFastModule.Tag, builder =>
                {
                    builder.RegisterModule(new DeepLinkFastModule());
                    builder.RegisterType<DeepLinkChargeAmountViewModel>();
                    builder.RegisterType<DeepLinkSignatureViewModel>();
                    builder.RegisterType<DeepLinkFastTransactionProcessedViewModel>();
                    builder.RegisterType<DeepLinkFastSwipeViewModel>();
                });
                var swipe = _deepLinkFastScope.Resolve<DeepLinkFastSwipeViewModel>();
                MainPage = CKNavigationPage.Create(PageResolver.Resolve(swipe));
            });
        }

        void TryAttachUserSettingsDataStoreOrLazy()
        {
        }
    }
}
