using Xamarin.Forms;

namespace BelviLix
{

    /// <summary>
    /// Gives the page to show at start, depending on whether the user is logged in.
    /// </summary>
    public interface IEntryScreenResolver
    {
        Page ResolveLoginScreen();
        Page ResolveRootScreen();
    }
}
