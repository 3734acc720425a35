// Stand-in for what Xamarin.Forms.Platform.iOS does with the running application's pages
// (FormsApplicationDelegate.LoadApplication, its Platform and the page renderers): each page it
// shows is marked platform-enabled and gets Appearing, each page it stops showing gets
// Disappearing (IPageController.SendAppearing/SendDisappearing), when the MainPage is set or
// replaced, a page is pushed or popped, or a page is shown and dismissed modally. A modal page
// with a background colour is presented over the full screen, and the pages under it stay
// shown; any other covers them. Alerts the pages send are kept, in the order
// sent, for the caller to answer (SetResult): nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static partial class Forms
    {
        public static List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

        static readonly HashSet<NavigationPage> watched = new HashSet<NavigationPage>();

        static void SubscribeToAlerts()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName, (_, alert) => Alerts.Add(alert));
        }

        /// <summary>
        /// Makes the application the running one and shows its MainPage, as the iOS host's
        /// AppDelegate does with LoadApplication.
        /// </summary>
        public static void LoadApplication(Application application)
        {
            Application.Current = application;
            application.PropertyChanging += (_, e) =>
            {
                if (e.PropertyName != nameof(Application.MainPage))
                    return;
                foreach (var modal in application.NavigationProxy.ModalStack.Reverse())
                    Hide(modal);
                Hide(application.MainPage);
            };
            application.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Show(application.MainPage);
            };
            application.ModalPushing += (_, e) =>
            {
                if (!(e.Modal.BackgroundColor.A > 0))
                    Hide(application.NavigationProxy.ModalStack.LastOrDefault() ?? application.MainPage);
            };
            application.ModalPushed += (_, e) => Show(e.Modal);
            application.ModalPopping += (_, e) =>
            {
                Hide(e.Modal);
                var stack = application.NavigationProxy.ModalStack;
                if (!(e.Modal.BackgroundColor.A > 0))
                    Show(stack.Count > 1 ? stack[stack.Count - 2] : application.MainPage);
            };
            Show(application.MainPage);
        }

        /// <summary>
        /// The page and the pages it shows: a flyout page's flyout and detail, a navigation
        /// page's current page.
        /// </summary>
        static IEnumerable<Page> Shown(Page page) => page switch
        {
            null => new Page[0],
            FlyoutPage flyout => new[] { page }.Concat(Shown(flyout.Flyout)).Concat(Shown(flyout.Detail)),
            IPageContainer<Page> container => new[] { page }.Concat(Shown(container.CurrentPage)),
            _ => new[] { page }
        };

        static void Show(Page page)
        {
            var pages = Shown(page).ToList();
            foreach (var shown in pages)
            {
                shown.IsPlatformEnabled = true;
                if (shown is NavigationPage navigation && watched.Add(navigation))
                    Watch(navigation);
            }
            foreach (var shown in pages)
                shown.SendAppearing();
        }

        static void Hide(Page page)
        {
            foreach (var shown in Shown(page).Reverse())
                shown.SendDisappearing();
        }

        /// <summary>
        /// A push covers the page on top and shows the new one; a pop takes the top page away
        /// and shows the one under it.
        /// </summary>
        static void Watch(NavigationPage navigation)
        {
            navigation.PushRequested += (_, e) =>
            {
                var stack = navigation.Navigation.NavigationStack;
                Hide(stack[stack.Count - 2]);
                Show(e.Page);
            };
            navigation.PopRequested += (_, e) =>
            {
                var stack = navigation.Navigation.NavigationStack;
                Hide(e.Page);
                Show(stack[stack.IndexOf(e.Page) - 1]);
            };
            navigation.PoppedToRoot += (_, e) =>
            {
                foreach (var popped in ((PoppedToRootEventArgs)e).PoppedPages.Reverse())
                    Hide(popped);
                Show(navigation.RootPage);
            };
        }
    }
}
