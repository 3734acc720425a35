using System;
using System.Threading.Tasks;
using BelviLix;
using Xamarin.Forms;
using XSecurity = Xamarin.Essentials;

namespace BelviLix
{
	public class SuccessfulyCreateKeyViewModel : PopupViewModel
    {
        /// <summary>
        /// Optional callback that is awaited before the popup is dismissed; it may be null.
        /// </summary>
        private ActionAfterClosePopupDelegate actionAfterClosePopup;

        public SuccessfulyCreateKeyViewModel(string keyId, ActionAfterClosePopupDelegate actionAfterClosePopup)
        {
            KeyId = keyId;
            this.actionAfterClosePopup = actionAfterClosePopup;

            CopyCommand = new Command(HandleCopy);
        }

        #region [ Fields ]

        private string _keyId;

        #endregion

        #region [ Props ]

        public string KeyId
        {
            get => _keyId;
            set => this.SetProperty(ref _keyId, value, nameof(KeyId));
        }

        public Command CopyCommand { get; }

        #endregion

        #region [ Methods ]

        public override async Task HandleClosePopup()
        {
            // A null callback, or a callback that returns a null task, falls back to a completed
            // task, so the await still succeeds. The callback finishes before the modal is popped.
            await (actionAfterClosePopup?.Invoke() ?? Task.CompletedTask);
            await NavPage.PopProviderModalAsync(true);
        }
        #endregion

        #region [ On Tap ]

        private void HandleCopy(object obj)
        {
            // The clipboard write is sent to the main thread and not awaited, so the toast below
            // appears without waiting for the copy to finish.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // KeyId is read when the dispatched action runs, not when the command fires.
                await XSecurity.Clipboard.SetTextAsync(KeyId);
            });

            ToastProvider.ShowToast("Key Copied!", Colors.Gray1);
        }

        #endregion

    }
}
