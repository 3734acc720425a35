/*
 * Provides a lazily created singleton that receives reader device callbacks from the VP3300IOSSDK
 * binding through TBDIDTDeviceCallback2. Among the callbacks, only device attach and detach change
 * state: they record or clear the connected device name, and the rest have empty bodies. A static
 * service reference is set by SetupDynamic and cleared by DestroyDynamic.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using VP3300IOSSDK;

namespace BelviLix.Mobile.iOS.SDK
{
    public class Hook : TBDIDTDeviceCallback2
    {
        /// <summary>
        /// Holds the one instance handed out by Instance; it is null until that property is first
        /// read.
        /// </summary>
        private static Hook _instance;

        /// <summary>
        /// Static, so it is shared across instances; it is written only through the private
        /// write-only SettingsOnce property.
        /// </summary>
        private static BRAMETOSettings2 settingsOnce;

        /// <summary>
        /// Static service reference. SetupDynamic sets it and DestroyDynamic resets it to null.
        /// </summary>
        private static IVP3300BluetoothDirectService MyDelegate;
        /// <summary>
        /// The name of the last attached device; it is null before any attach and again after a
        /// detach.
        /// </summary>
        private string connectedDeviceName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Hook()
        {
        }

        /// <summary>
        /// The constructor is private, so this property is the only way to obtain a Hook. The first
        /// read creates the instance, and later reads return the same one.
        /// </summary>
        public static Hook Instance { [MethodImpl(MethodImplOptions.NoInlining)] get => _instance ?? (_instance = new Hook()); }

        private static BRAMETOSettings2 SettingsOnce { [MethodImpl(MethodImplOptions.NoInlining)] set => settingsOnce = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupDynamic(IVP3300BluetoothDirectService myDelegate)
        {
            MyDelegate = myDelegate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DestroyDynamic()
        {
            MyDelegate = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOConnect_OnAttachDeviceName(string deviceName)
        {
            // A later attach overwrites the name without a detach in between.
            this.connectedDeviceName = deviceName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOConnect_OnDetachDeviceName()
        {
            // Clearing the name leaves no device recorded as attached.
            this.connectedDeviceName = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOConnect_OnBluetoothReady()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETODevice_ConnectError(ResponseCodes2 code)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETODevice_OnConnectionResponse2(BRAMETOConnectionState2 state)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOTransaction_didEmvCardRead(BRAMETOEmvData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOTransaction_didMsrCardRead(BRAMETOMsrData data)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOTransaction_didTransactionStart2()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOTransaction_OnTransactionStartError(ResponseCodes2 responseCode)

        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOTransaction_OnTransactionStop()

        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BRAMETOTransaction_OnTransactionStopError(ResponseCodes2 responseCode)
        {
        }
    }
}
