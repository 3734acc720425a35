using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// The error popup as IErrorPopup: shown as a modal page over the current screen; the task
    /// ends when the user dismisses it.
    /// </summary>
    public partial class CKPopup
    {
        private TaskCompletionSource<bool> closed;

        /// <summary>
        /// Raised after the popup has closed.
        /// </summary>
        public event ActionAfterClosePopupDelegate Dismissed;

        public Task DisplayAlert(string message, string buttonText) => DisplayAlert(message, buttonText, null);

        public async Task DisplayAlert(string message, string buttonText, ActionAfterClosePopupDelegate actionAfterClosePopup)
        {
            Message = message;
            ButtonText = buttonText;
            if (actionAfterClosePopup != null)
                ActionAfterPopupClosed = actionAfterClosePopup;

            closed = new TaskCompletionSource<bool>();
            await NavPage.PushProviderModalAsync(this);
            await closed.Task;
        }

        /// <summary>
        /// Closes the popup once; later calls while it is not showing do nothing.
        /// </summary>
        private async void ClosePopup(bool animated)
        {
            var showing = closed;
            if (showing == null)
                return;

            closed = null;
            await NavPage.PopProviderModalAsync(animated);
            var dismissed = Dismissed;
            if (dismissed != null)
                await dismissed();
            showing.TrySetResult(true);
        }
    }
}
