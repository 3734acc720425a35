using BelviLix.Common;
using BelviLix.Domain;

namespace BelviLix
{
    /// <summary>
    /// The reader's session (CardReader.Session, read by the swipe screens as Session): its
    /// connection state, whether it is bonded, busy with a transaction or ready for one, why it
    /// was dropped, and what the next transaction reports about the app and the reader.
    /// </summary>
    public class Session
    {
        private readonly IVP3300Manager _manager;

        public Session(IVP3300Manager manager) => _manager = manager;

        public CardReaderState4 CurrentState { get; set; } = CardReaderState4.Disconected;

        public bool IsBonded { get; set; }

        /// <summary>A transaction started on the reader and has no card data or cancel yet.</summary>
        public bool IsBusy { get; set; }

        public bool IsReady => CurrentState == CardReaderState4.Connected && !IsBusy;

        public bool IsConnecting3300 { get; set; }

        /// <summary>How the last transaction was taken.</summary>
        public TransactionMethodType OldMethod { get; set; } = TransactionMethodType.BluetoothDevice;

        public CakeDisconnectReason? BecauseDeepLinkConnectedToOtherDevice { get; set; }

        public string NativeErrorCode { get; set; }

        public DomainEnums.DeviceType DeviceType => _manager.DeviceType;

        public string PeripheralID => _manager.MaybeConnectedDevice?.Identifier;

        public bool? IsFirstTransactionForVersionOfApp { get; set; }

        public bool WasAppVersionReset { get; set; }

        public bool? WasRegisteredWithKickstarterForDeviceChange { get; set; }

        /// <summary>The next transaction asks for a signature again.</summary>
        public bool ReEnableSignature { get; set; }

        /// <summary>A new search: the last transaction's and the last drop's state go; the bond and the method stay.</summary>
        public void Reset()
        {
            IsBusy = false;
            IsConnecting3300 = false;
            NativeErrorCode = null;
            BecauseDeepLinkConnectedToOtherDevice = null;
        }
    }

    public enum CakeDisconnectReason
    {
        DeepLinkConnectedToOtherDevice
    }
}
