using Xamarin.Forms;

namespace BelviLix
{
    public static class PageKeyboardExtensions
    {
        /// <summary>
        /// Closes the on-screen keyboard through the platform service.
        /// </summary>
        public static void HideKeyboard(this Page page)
        {
            DependencyService.Get<ICommonPlatformService>()?.CloseKeyboard();
        }
    }
}
