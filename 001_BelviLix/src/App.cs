using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Mobile.SDK.Common;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The Xamarin.Forms application. It starts on the log-in screen, or on the root screen when a
    /// stored session is still valid, and swaps between the two.
    /// </summary>
    public class App : Application, IApp
    {
        private readonly Lazy<IEntryScreenResolver> entryScreenResolver;
        private readonly IPageResolver pageResolver;
        private readonly ICardReaderManager cardReaderManager;
        private readonly ILogger logger;

        public App(Lazy<IEntryScreenResolver> entryScreenResolver, IPageResolver pageResolver, ICardReaderManager cardReaderManager, ILogger logger)
        {
            this.entryScreenResolver = entryScreenResolver;
            this.pageResolver = pageResolver;
            this.cardReaderManager = cardReaderManager;
            this.logger = logger;

            DependencyService.Register<INavigationService, NavigationService>();

            if (HasValidSession())
            {
                // The root screen's view model may reach the navigation page while it is built, as it
                // finds the log-in page's after a log-in.
                MainPage = CKNavigationPage.Create(new TransparentPage());
                UseRootScreen();
            }
            else
                UseLoginScreen();
        }

        public AppState AppState { get; } = new AppState();

        private static IAuthenticationService AuthenticationService => DIContainer.Instance.Resolve<IAuthenticationService>();

        private bool HasValidSession()
        {
            try
            {
                // Resolved here: the app is built inside a container resolve, which another thread must not wait on.
                var authenticationService = AuthenticationService;
                return Task.Run(() => authenticationService.IsTokensValid()).Result;
            }
            catch (Exception ex)
            {
                logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Drops the current view model scope and the card reader's connection, and shows the log-in
        /// screen in a navigation page of its own, so the account screens can be pushed over it.
        /// </summary>
        public void UseLoginScreen()
        {
            DIContainer.Instance.Resolve<ViewModelResolver>().ResetScope();
            cardReaderManager.TearDown();
            MainPage = CKNavigationPage.Create(entryScreenResolver.Value.ResolveLoginScreen());
        }

        /// <summary>
        /// Shows the page as the root screen: in a navigation page under the side menu, or as it is
        /// when usePageAsIs. Without a page the first screen is resolved.
        /// </summary>
        public void UseRootScreen(Page pageToUse = null, bool usePageAsIs = false)
        {
            if (pageToUse == null)
            {
                DIContainer.Instance.Resolve<ViewModelResolver>().ResetScope();
                pageToUse = entryScreenResolver.Value.ResolveRootScreen();
            }

            if (usePageAsIs)
            {
                MainPage = pageToUse;
                return;
            }

            var menu = new SideMenuMasterPage(_SideMenuDIResolver.ResolveMainViewModel());
            MainPage = new CKMasterDetailsPage(menu, CKNavigationPage.Create(pageToUse));
        }

        /// <summary>
        /// Stops the user from touching the screens while work that must not be interrupted runs.
        /// </summary>
        public void BlockApplicationUI()
        {
            if (MainPage != null)
                MainPage.InputTransparent = true;
        }

        public void UnBlockApplicationUI()
        {
            if (MainPage != null)
                MainPage.InputTransparent = false;
        }

        /// <summary>
        /// Back in the foreground with an expired session, the user signs in again, unless the
        /// page showing asks to keep its state (the log-in and account pages).
        /// </summary>
        public async Task OnEnterForeground()
        {
            var currentPage = await DependencyService.Get<INavigationService>().GetCurrentBindablePageAsync();
            if (currentPage?.SkipTokenClearOnEnterForeground ?? false)
                return;

            if (!await AuthenticationService.IsTokensValid())
            {
                await AuthenticationService.ClearUserTokensAsync();
                UseLoginScreen();
            }
        }

        public Task OnEnterBackground() => Task.CompletedTask;

        /// <summary>
        /// A deep link opens its transaction screen, or the deep-link error page when a required
        /// parameter is missing.
        /// </summary>
        public void OpenAppLinkRequestReceived(Uri uri)
        {
            logger.LogMessage("App link received: " + uri);
            var parameters = DeepLinkHelper.ConvertArgsFromQuery(DeepLinkHelper.DecodeQueryParams(uri.Query));
            var page = DeepLinkHelper.ValidateDeepLinkParameters(parameters, out string message)
                ? DeepLinkHelper.ResolveDeepLinkScreen(parameters, pageResolver)
                : DeepLinkHelper.ResolveDeepLinkErrorScreen(message, pageResolver);
            UseRootScreen(page, false);
        }
    }
}
