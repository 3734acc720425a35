using Autofac;
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Domain;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.PlatformConfiguration.TizenSpecific;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BelviLix.Mobile.Common.SDK
{
    public class CustomUIManagerBLE : CustomUIManager, ICustomUIManagerBLE, ICustomUIManagerBLEAndroid, ICustomUIManagerBLEiOS, IDisposable
    {
        private HashSet<IBluetoothScannedDevice> scannedDevices;
        private CancellationTokenSource startScanCTS;
        private string currentConnectToDeviceName;
        private Boolean scanSubscribed = false;

        public CustomUIManagerBLE(IIDTechBluetoothManager vp3300BluetoothManager, IIDTechBluetoothService vp3300BluetoothService, IVP3300BluetoothScanner vp3300BluetoothScanner, IVP3300LibTypeProvider vp3300LibTypeProvider, ILogger logger, ITransactionService transactionService, ISDKTransactionCallback sdkTransactionCallback, ISDKCardReaderCallback sdkCardReaderCallback, ISDKBluetoothScanCallback bluetoothScanCallback)
            : base(vp3300BluetoothManager, vp3300LibTypeProvider, logger, transactionService, sdkTransactionCallback, sdkCardReaderCallback)
        {
            VP3300_Bluetooth_Manager = vp3300BluetoothManager;
            VP3300_Bluetooth_Service = vp3300BluetoothService;
            VP3300_Bluetooth_Scanner = vp3300BluetoothScanner;
            VP3300_LibTypeProvider = vp3300LibTypeProvider;
            Logger = logger;
            TransactionService = transactionService;
            SdkTransactionCallback = sdkTransactionCallback;
            SdkCardReaderCallback = sdkCardReaderCallback;
            BluetoothScanCallback = bluetoothScanCallback;
        }

        public static void Register(ref ContainerBuilder builder)
        {
            builder.Register<BelviLix.Common.ICustomUIManagerBLE>(c => new CustomUIManagerBLE(
                c.Resolve<BelviLix.Common.IIDTechBluetoothManager>(),
                c.Resolve<BelviLix.Common.IIDTechBluetoothService>(),
                c.Resolve<BelviLix.Common.IVP3300BluetoothScanner>(),
                c.Resolve<BelviLix.Common.IVP3300LibTypeProvider>(),
                c.Resolve<BelviLix.Common.ILogger>(),
                c.Resolve<BelviLix.Domain.Services.ITransactionService>(),
                c.Resolve<BelviLix.Common.ISDKTransactionCallback>(),
                c.Resolve<BelviLix.Common.ISDKCardReaderCallback>(),
                c.Resolve<BelviLix.Common.ISDKBluetoothScanCallback>())).InstancePerLifetimeScope();
#if ANDROID
            builder.Register<BelviLix.Common.ICustomUIManagerBLEAndroid>(c => new CustomUIManagerBLE(
                c.Resolve<BelviLix.Common.IIDTechBluetoothManager>(),
                c.Resolve<BelviLix.Common.IIDTechBluetoothService>(),
                c.Resolve<BelviLix.Common.IVP3300BluetoothScanner>(),
                c.Resolve<BelviLix.Common.IVP3300LibTypeProvider>(),
                c.Resolve<BelviLix.Common.ILogger>(),
                c.Resolve<BelviLix.Domain.Services.ITransactionService>(),
                c.Resolve<BelviLix.Common.ISDKTransactionCallback>(),
                c.Resolve<BelviLix.Common.ISDKCardReaderCallback>(),
                c.Resolve<BelviLix.Common.ISDKBluetoothScanCallback>())).InstancePerLifetimeScope();
#else
            builder.Register<BelviLix.Common.ICustomUIManagerBLEiOS>(c => new CustomUIManagerBLE(
                c.Resolve<BelviLix.Common.IIDTechBluetoothManager>(),
                c.Resolve<BelviLix.Common.IIDTechBluetoothService>(),
                c.Resolve<BelviLix.Common.IVP3300BluetoothScanner>(),
                c.Resolve<BelviLix.Common.IVP3300LibTypeProvider>(),
                c.Resolve<BelviLix.Common.ILogger>(),
                c.Resolve<BelviLix.Domain.Services.ITransactionService>(),
                c.Resolve<BelviLix.Common.ISDKTransactionCallback>(),
                c.Resolve<BelviLix.Common.ISDKCardReaderCallback>(),
                c.Resolve<BelviLix.Common.ISDKBluetoothScanCallback>())).InstancePerLifetimeScope();
#endif
        }
        protected override string LogCustomTag { get => $"SDK_UICube->";  }
        private IIDTechBluetoothManager VP3300_Bluetooth_Manager { get; }
        private IIDTechBluetoothService VP3300_Bluetooth_Service { get; }
        private IVP3300BluetoothScanner VP3300_Bluetooth_Scanner { get; set; }
        private IVP3300LibTypeProvider VP3300_LibTypeProvider { get; }
        private ILogger Logger { get; }
        private ITransactionService TransactionService { get; }
        private ISDKTransactionCallback SdkTransactionCallback { get; }
        private ISDKCardReaderCallback SdkCardReaderCallback { get; }
        private ISDKBluetoothScanCallback BluetoothScanCallback { get; }
        private HashSet<IBluetoothScannedDevice> CreateScannedDevices => new HashSet<IBluetoothScannedDevice>(new BluetoothDeviceDiscoveryComparer());


        public void Dispose()
        {
        }

        protected override void SubscribeVP3300Manager(bool subscribe)
        {
#if __ANDROID__
            if (scanSubscribed == subscribe) return;
            scanSubscribed = subscribe;

            IBelviLixSDKAndroid sdkAndroid = ((IIBelviLixSDKAndroid)VP3300_Bluetooth_Service).SDKAndroid;
            if (subscribe)
            {
                sdkAndroid.OnRequestBluetoothPermissions += AndroidSdkIdTechManagerOnRequestBluetoothBluetoothPermissions;
            }
            else
            {
                sdkAndroid.OnRequestBluetoothPermissions -= AndroidSdkIdTechManagerOnRequestBluetoothBluetoothPermissions;
            }
#endif
        }

        private void AndroidSdkIdTechManagerOnRequestBluetoothBluetoothPermissions(bool allGranted)
        {
            VP3300_Bluetooth_Scanner?.OnBluetoothPermissionsUpdated(!allGranted);
        }

        private void IOSSDK_IDTechManager_OnBluetoothOnAndReady()
        {
        }

        public void StopScanning()
        {
            VP3300_Bluetooth_Manager.StopScanning();
        }

        private void OnBluetoothScanStarted()
        {
            scannedDevices = CreateScannedDevices;

            if (VP3300_Bluetooth_Scanner != null) VP3300_Bluetooth_Scanner.OnBluetoothScanStarted(10000);
        }

        public async void StartScanning(Int32 timeout)
        {
            try
            {
                startScanCTS = new CancellationTokenSource(timeout);

                OnBluetoothScanStarted();

                await VP3300_Bluetooth_Manager.BluetoothScanner.StartScan(VP3300_LibTypeProvider.VP3300_TYPE, startScanCTS.Token);
            }
            catch (TimeoutException timeoutEx)
            {
                Logger.LogError(timeoutEx.Message);
                SdkCardReaderCallback.OnAppMessageReceived(IDTechManagerMessage.ConnectionTimeoutMessage);
            }
            catch (OperationCanceledException canceledException)
            {
                Logger.LogError(canceledException.Message);
            }
        }

        private void OnBluetoothDisabled()
        {
            VP3300_Bluetooth_Scanner?.OnBluetoothDisabled();
        }

        private void BluetoothScanner_OnBluetoothPermissionsNotGranted()
        {
            VP3300_Bluetooth_Scanner?.OnBluetoothPermissionsUpdated(true);
        }

        private void OnScannedDevice(IBluetoothScannedDevice incomingDevice)
        {
            //If new device is empty, then abort:
            if ((incomingDevice == null) || String.IsNullOrWhiteSpace(incomingDevice.Name) || String.IsNullOrWhiteSpace(incomingDevice.Address)) return;

            //Only scan uuids, addresses. Not device names...
            if ((string.IsNullOrWhiteSpace(currentConnectToDeviceName) ||
                    (!currentConnectToDeviceName.StartsWith("IDTECH-VP3300", StringComparison.CurrentCultureIgnoreCase))) &&
                ((string.IsNullOrWhiteSpace((incomingDevice as VP3300Class)?.id) ||
                        (currentConnectToDeviceName != (incomingDevice as VP3300Class)?.id.ToString())) &&
                    ((string.IsNullOrWhiteSpace(incomingDevice.Name) || (incomingDevice.Address != currentConnectToDeviceName)))))
            {
                return;
            }

            scannedDevices.Add(incomingDevice);

            if (VP3300_Bluetooth_Scanner != null) VP3300_Bluetooth_Scanner.OnBluetoothNewDeviceScanned(incomingDevice);
        }

        public async void ConnectWithUUID(string uuid)
        {
            var guid = Guid.NewGuid();
            var now = DateTimeOffset.Now;
            var elapsed = TimeSpan.Zero;
            Logger.LogPerformanceBegin($"ConnectWithUUID Connection {now}", guid, now, elapsed);
           
            currentConnectToDeviceName = uuid;
            SdkCardReaderCallback.OnAppMessageReceived(IDTechManagerMessage.ConnectingMessage);
            try
            {
                await VP3300_Bluetooth_Manager.ConnectWithUUID(VP3300_LibTypeProvider.VP3300_TYPE, uuid);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
                SdkCardReaderCallback.OnAppMessageReceived(IDTechManagerMessage.ConnectionTimeoutMessage);
            }
          
            elapsed = DateTimeOffset.Now - now;
            Logger.LogPerformanceEnd($"ConnectWithUUID Connection", guid, now, elapsed);

        }

        public void ConnectWithAddress(string address)
        {
            currentConnectToDeviceName = address;
            VP3300_Bluetooth_Manager.ConnectWithAddress(VP3300_LibTypeProvider.VP3300_TYPE, address);
        }

        public void ConnectWithName(string name)
        {
            currentConnectToDeviceName = name;
            VP3300_Bluetooth_Manager.ConnectWithDeviceName(VP3300_LibTypeProvider.VP3300_TYPE, name);
        }

        private void OnBluetoothScanMessage(string message)
        {
        }

        private void OnBluetoothScanStopped()
        {
        }
    }
}
