using System.Globalization;
using Autofac;
using BelviLix.AppObject;
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// App-wide state of the card-reader pairing: the message shown while the reader is being
    /// located (set by the fast link's kickstarter); and what the SDK's default app reaches
    /// app-wide: alerts, the user's settings, the US culture.
    /// </summary>
    public static class BelviLixApp
    {
        public static string IVP3300Manager_Pairing_Message { get; set; }

        /// <summary>True while a swipe screen exists (AbstractVP3300ViewModel: one at a time).</summary>
        public static bool Instance { get; set; }

        /// <summary>The amount the swipe screen charges, as last entered.</summary>
        public static double Amount { get; set; }

        /// <summary>The nav bar hides its reader icon while a card's transaction runs.</summary>
        public static bool NavBarHideIcon { get; set; }

        /// <summary>Alerts on the running application's page.</summary>
        public static IDisplayAlertProvider PageService { get; } = new BelvilixApplicationDisplayAlertProvider();

        /// <summary>True when the app runs on a desktop (no per-page navigation analytics there).</summary>
        public static bool IsDesktop => Device.Idiom == TargetIdiom.Desktop;

        /// <summary>The signed-in user's settings, as the settings loader reads them.</summary>
        public static ISettingLoaderService UserService => DIContainer.Instance.Resolve<ISettingLoaderService>();

        /// <summary>The US culture with two-decimal dollar amounts, set by the SDK's default app at start.</summary>
        public static CultureInfo usCulture { get; set; }
    }
}
