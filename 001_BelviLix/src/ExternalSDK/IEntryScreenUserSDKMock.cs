/*
 * Implements IEntryScreenUser with screen methods that only assign a local flag and change no
 * screen. Each object gets its own AppState.
 */
namespace BelviLix.ExternalSDK
{
    using Xamarin.Forms;

    public class IEntryScreenUserSDKMock : IEntryScreenUser
    {
        public IEntryScreenUserSDKMock()
            : base()
        {

        }

        public AppState AppState { get; } = new AppState();

        public void UseLoginScreen()
        {
            var breakpoint = true;
        }

        public void UseRootScreen(Page pageToUse, bool usePageAsIs = false)
        {
            var breakpoint = true;
        }
    }
}
