using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;

namespace BelviLix
{
    /// <summary>
    /// Navigation for screens that change where the app stands: the sign-in page (the landing page
    /// of a signed-out app) or the root screen (the main page; the app has no separate team
    /// performance page, so its holders land there too).
    /// </summary>
    public static class NavigationHelper
    {
        static IEntryScreenUser App => DIContainer.Instance.Resolve<IEntryScreenUser>();

        /// <summary>Whether the nav bar's back may leave the screen; the custom date filter holds it while a picker is open.</summary>
        public static bool IsBackEnable { get; set; } = true;

        /// <summary>
        /// The sign-in page; the app keeps no stack under it, so clearing is always the case.
        /// </summary>
        public static Task NavigateToSignInPageAsync(bool clearStack)
        {
            App.UseLoginScreen();
            return Task.CompletedTask;
        }

        public static Task NavigateToLandingPageAsync() => NavigateToSignInPageAsync(true);

        public static Task NavigateToMainPage()
        {
            App.UseRootScreen();
            return Task.CompletedTask;
        }

        public static Task NavigateToTeamPerformancePageAsync() => NavigateToMainPage();

        /// <summary>
        /// Onward from a renewed session: the main page while the user is signed in, else the sign-in page.
        /// </summary>
        static INavigationPage NavPage => DIContainer.Instance.Resolve<INavigationPage>();

        /// <summary>
        /// Closes the screen shown modally on top.
        /// </summary>
        public static async Task PopModal()
        {
            await NavPage.PopProviderModalAsync();
            ModalPopped?.Invoke();
        }

        /// <summary>
        /// Shows a view modally: the view model given under NAVIGATIONPARAMETERS_DATABINDING_CONTEXT_KEY, on the page the app shows it with.
        /// </summary>
        public static Task GoToModal(ViewName view, IDictionary<string, object> parameters) =>
            NavPage.PushProviderModalAsync(DIContainer.Instance.Resolve<IPageResolver>().Resolve((BaseViewModel)parameters[Constants.NAVIGATIONPARAMETERS_DATABINDING_CONTEXT_KEY]));

        static event Action ModalPopped;

        /// <summary>
        /// Runs the action each time PopModal closes a modal screen.
        /// </summary>
        public static void RegisterOnPopModal(Action onPopModal) => ModalPopped += onPopModal;

        /// <summary>
        /// Closes the modal screen on top and shows the view in its place: the view model the
        /// parameters give, else the screen under it.
        /// </summary>
        public static async Task GoToTopModal(ViewName view, IDictionary<string, object> parameters)
        {
            await NavPage.PopProviderModalAsync();
            if (parameters.ContainsKey(Constants.NAVIGATIONPARAMETERS_DATABINDING_CONTEXT_KEY))
                await GoToModal(view, parameters);
        }

        public static Task HandleAsync(bool signedIn, bool clearStack) => signedIn ? NavigateToMainPage() : NavigateToSignInPageAsync(clearStack);
    }
}
