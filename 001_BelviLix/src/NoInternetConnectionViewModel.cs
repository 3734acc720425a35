/*
 * Drives a banner shown while the device has no internet connection and the keyboard is closed.
 * The connectivity service's change event and every KeyboardOpen set raise a change for
 * ShowNoInternetConnectionBanner, and OnManagedDispose unsubscribes from that service.
 */
using BelviLix.Mobile.Data;

namespace BelviLix
{
    public class NoInternetConnectionViewModel : BaseViewModel
    {
        private readonly IInternetConnectivityService internetConnectivityService;

        public bool ShowNoInternetConnectionBanner
        {
            get
            {
                // A null service counts as connected, so the banner stays hidden.
                return !(internetConnectivityService?.HasInternetConnection ?? true) && !KeyboardOpen;
            }
        }

        private bool _keyboardOpen;
        public bool KeyboardOpen
        {
            get => _keyboardOpen;
            set
            {
                SetProperty(ref _keyboardOpen, value);
                // Raised on every set, even when KeyboardOpen did not change, since the result of
                // SetProperty is ignored.
                RaisePropertyChanged(nameof(ShowNoInternetConnectionBanner));
            }
        }


        public NoInternetConnectionViewModel(IInternetConnectivityService internetConnectivityService)
        {
            this.internetConnectivityService = internetConnectivityService;
            this.internetConnectivityService.OnInternetConnectionChanged += InternetConnectivityService_OnInternetConnectionChanged;
            RaisePropertyChanged(nameof(ShowNoInternetConnectionBanner));
        }

        private void InternetConnectivityService_OnInternetConnectionChanged()
        {
            RaisePropertyChanged(nameof(ShowNoInternetConnectionBanner));
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            internetConnectivityService.OnInternetConnectionChanged -= InternetConnectivityService_OnInternetConnectionChanged;
        }
    }
}
