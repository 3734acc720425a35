/*
 * Mirrors the manager's reading state into State, whose setter also raises change notifications
 * for IsConnected and IsScanning and then OnStateChange. StartScanningCommand, also reachable
 * through OpenCardReaderConnectFlow, either asks for Bluetooth permission or starts a search.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The card reader's state as the new-transaction screens show it (nav bar icon, reader form),
    /// followed from ICardReaderManager's events; scanning starts the Bluetooth search.
    /// </summary>
    public class CardReadingViewModel : BaseViewModel
    {
        private readonly ICardReaderManager cardReaderManager;

        public CardReadingViewModel(ICardReaderManager cardReaderManager)
        {
            this.cardReaderManager = cardReaderManager;
            StartScanningCommand = new Command(async () => await StartScanning());

            // The manager raises OnScanEvent and then OnConnected for the same change, so State is
            // often written twice with one value.
            cardReaderManager.OnScanEvent += s => State = s;
            cardReaderManager.OnConnected += () => State = CardReadingState.Connected;
            cardReaderManager.OnConnecting += () => State = CardReadingState.ScanSettingUp;
            cardReaderManager.OnTransactionStarting += () => State = CardReadingState.StartingTransaction;
            cardReaderManager.OnTransactionStart += () => State = CardReadingState.TransactionStarted;
            cardReaderManager.OnDevicePairingError += s => State = s;
            cardReaderManager.OnLoading += () => State = CardReadingState.Loading;
        }

        public event Action<CardReadingState> OnStateChange;

        private CardReadingState _state;
        public CardReadingState State
        {
            get => _state;
            set
            {
                // The derived flags and OnStateChange follow only when SetProperty reports a
                // change.
                if (SetProperty(ref _state, value))
                {
                    RaisePropertyChanged(nameof(IsConnected));
                    RaisePropertyChanged(nameof(IsScanning));
                    OnStateChange?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Transaction states count as connected, so the command does not search again
        /// mid-transaction.
        /// </summary>
        public bool IsConnected => State == CardReadingState.Connected || State == CardReadingState.TransactionStarted || State == CardReadingState.StartingTransaction;

        public bool IsScanning => State == CardReadingState.Scanning || State == CardReadingState.ScanSettingUp || State == CardReadingState.ScanAuto;

        public Command StartScanningCommand { get; }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Catches up with a state set before this view model subscribed, since the manager
            // raises OnScanEvent only on a change.
            State = cardReaderManager.GetCurrentCardReadingState();
        }

        private async Task StartScanning()
        {
            if (IsConnected) return;
            if (!cardReaderManager.PermissionsGranted(ReaderConnectionType.Bluetooth))
            {
                // Returns without scanning; once permission is granted the command has to run
                // again.
                cardReaderManager.RequestPermissions(ReaderConnectionType.Bluetooth);
                return;
            }
            await cardReaderManager.StartScanning(ReaderConnectionType.Bluetooth);
        }

        public void OpenCardReaderConnectFlow(object sender, EventArgs e)
        {
            // Has an event-handler signature so a view can attach it straight to a tap or click
            // event.
            StartScanningCommand.Execute(null);
        }
    }
}
