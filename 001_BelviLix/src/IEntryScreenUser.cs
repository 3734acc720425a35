using Xamarin.Forms;

namespace BelviLix
{
    public interface IEntryScreenUser
    {
        void UseLoginScreen();
        /// <summary>
        /// When usePageAsIs is true, the page is used without further wrapping.
        /// </summary>
        void UseRootScreen(Page pageToUse = null, bool usePageAsIs = false);

        AppState AppState { get; }

        /// <summary>The app's container (the swipe screens resolve the reader from it).</summary>
        DIContainer Container => DIContainer.Instance;

        /// <summary>The app's build settings.</summary>
        AppSettings Settings => new AppSettings();
    }
}
