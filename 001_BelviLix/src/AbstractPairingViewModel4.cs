/*
 * Base view model for pairing a first Bluetooth device through an injected bond service. A host
 * wires in behavior by assigning the write-only delegate properties. Subclasses react to each
 * stage of the service by implementing the FirstDeviceFinder_ hooks: scan start, permission
 * results, disabled or unauthorized Bluetooth, bond start and a paired device. Message and
 * FailureMessage are bindable text that only this class can change. StartSearchAndBond calls
 * StartSearch unless a subclass overrides it.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;

using BelviLix.Common;

namespace BelviLix
{
    public abstract partial class AbstractPairingViewModel4 : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor and readonly afterwards; derived classes drive scanning
        /// through it.
        /// </summary>
        protected readonly IFirstDeviceBondService FirstDeviceFinder;

        /// <summary>
        /// Callbacks supplied from outside through the write-only properties below; nothing outside
        /// the class can read them back.
        /// </summary>
        private DeviceFoundAndPairedDelegate _devicePairedDelegate;
        private CurrentDeviceSupplierDelegate _currentDeviceSupplierDlgt;
        private ClosePopupDelegate _maybeClosePopupDelegate;
        private ShowPairingFailureDelegate _showFailureDelegate;
        private ShowPairingDelegate _showPairingDelegate;
        private OpenSettingsDelegate _openSettingsDelegate;
        private string      _message;
        private string      _failureMessage;
        private Command _pairingCancelCommand;
        private Command _tryAgain;

        protected abstract void FirstDeviceFinder_OnBluetoothScanStarted();
        protected abstract void FirstDeviceFinder_OnBluetoothPermissionsNotGranted();
        /// <summary>
        /// Virtual with an empty body, unlike its abstract neighbours, so subclasses may leave bond
        /// start unhandled.
        /// </summary>
        protected virtual void FirstDeviceFinder_OnBondStarted(IBluetoothScannedDevice deviceToBond) { }
        protected abstract void FirstDeviceFinder_OnBluetoothDisabled();
        protected abstract void FirstDeviceFinder_OnBluetoothUnauthorized();
        protected abstract void FirstDeviceFinder_OnPairedDevice(IBluetoothScannedDevice pairedDevice);
        protected abstract void FirstDeviceFinder_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e);
        protected abstract void HandlePairingCancel();
        /// <summary>
        /// The default flow only searches; DefaultPairingViewModel4 replaces it and starts scanning
        /// through the bond service instead, so StartSearch is then not called.
        /// </summary>
        public virtual void StartSearchAndBond() => StartSearch();

        public DeviceFoundAndPairedDelegate DevicePairedDelegate
        {
            set => _devicePairedDelegate = value;
        }
        public CurrentDeviceSupplierDelegate CurrentDeviceSupplierDelegate
        {
            set => _currentDeviceSupplierDlgt = value;
        }
        public ClosePopupDelegate MaybeClosePopupDelegate
        {
            set => _maybeClosePopupDelegate = value;
        }
        public ShowPairingFailureDelegate MaybeShowPairingFailureDelegate
        {
            set => _showFailureDelegate = value;
        }
        public ShowPairingDelegate MaybeShowPairingDelegate
        {
            set => _showPairingDelegate = value;
        }
        public OpenSettingsDelegate OpenSettingsDelegate
        {
            set => _openSettingsDelegate = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractPairingViewModel4(IFirstDeviceBondService bondService)
        {
            FirstDeviceFinder = bondService;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnManagedDispose()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeToBluetoothScanning(bool subscribe)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetMessageAndShow(string message)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFailureMessageAndShow(string message)
        {
        }

        public string Message
        {
            get => _message;
            // The private setter keeps changes inside this class, and nameof keeps the name passed
            // to SetProperty in step with the property.
            private set => SetProperty(ref _message, value, nameof(Message));
        }

        public string FailureMessage
        {
            get => _failureMessage;
            private set => SetProperty(ref _failureMessage, value, nameof(FailureMessage));
        }

        public Command PairingCancelCommand { [MethodImpl(MethodImplOptions.NoInlining)]
            get; }
        public Command TryAgainCommand { [MethodImpl(MethodImplOptions.NoInlining)]
            get; }
    }
}
