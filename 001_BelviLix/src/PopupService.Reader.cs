using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The reader popups' stack (the fast link's card-reading view model): open one over the
    /// current page, take the top one away, wait for the top one to go.
    /// </summary>
    public static partial class PopupService
    {
        public static async void OpenNewPopup(Page popup)
        {
            PopupNavigation.PopupStack.Add(popup);
            await Application.Current.MainPage.Navigation.PushModalAsync(popup, false);
        }

        public static async void RemoveTopPopup()
        {
            var popup = PopupNavigation.PopupStack.LastOrDefault();
            if (popup == null)
                return;
            PopupNavigation.PopupStack.Remove(popup);
            if (Application.Current.MainPage.Navigation.ModalStack.Contains(popup))
                await popup.Navigation.PopModalAsync(false);
        }

        /// <summary>Done when the popup on top disappears (at once when none is open).</summary>
        public static Task WaitDevicePageDisappearAsync()
        {
            var popup = PopupNavigation.PopupStack.LastOrDefault();
            if (popup == null)
                return Task.CompletedTask;
            var disappeared = new TaskCompletionSource<bool>();
            popup.Disappearing += (_, __) => disappeared.TrySetResult(true);
            return disappeared.Task;
        }
    }
}
