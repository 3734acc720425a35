/*
 * Drives the SDK's custom UI end to end against the VP3300ReaderStandIn reader: scan, connect, a
 * swiped charge, a cancelled charge, disconnect, then a connect to an unknown name. Scan results
 * come back as NSNotificationCenter notifications, reader progress as strings in
 * VendorCardReaderCallback, and the charge outcome through SdkTests.VendorCallback, and the test
 * polls each of these with WaitFor. The reader is registered before Configurator.Init, and Init
 * and SetPrincipalKey run before CustomUI() is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Mobile.iOS.SDK;
using BelviLix.Mobile.iOS.SDK.ExternalSDK;
using Foundation;
using IxnoVo;
using UIKit;
using VP3300Reader;
using Xamarin.Forms;
using Xunit;
using static BelviLix.Tests.App.AppSteps;

namespace BelviLix.Tests.SDK
{
    /// <summary>
    /// Job S5: a vendor app's own screens drive the card reader through the SDK's custom UI
    /// (BelvilixSDK.CustomUI(), 006 CustomUIManager) after Configurator.Init; the reader is the
    /// VP3300 stand-in, registered as the platform registers its reader library.
    /// </summary>
    [Collection("SDK")]
    public class CustomUITests
    {
        /// <summary>
        /// Records each reader callback as a short word; OnMessage records the message text itself,
        /// so Heard can match VP3300ManagerMessage constants such as Stopped.
        /// </summary>
        internal class VendorCardReaderCallback : ISDKCardReaderCallback
        {
            public readonly List<string> Events = new List<string>();
            /// <summary>
            /// Add and Heard lock the list so the test's polling never reads it while a callback
            /// writes it.
            /// </summary>
            void Add(string e) { lock (Events) Events.Add(e); }
            public bool Heard(string e) { lock (Events) return Events.Contains(e); }
            public void OnCardReaderConnected() => Add("connected");
            public void OnCardReaderConnecting() => Add("connecting");
            public void OnCardReaderDisconnected() => Add("disconnected");
            public void OnCardReaderTransactionStarted() => Add("started");
            public void OnCardReaderTransactionCancelled() => Add("cancelled");
            public void OnCardReaderConnectingTimeout() => Add("timeout");
            public void OnCardReadError(ISDKCardReadError _event) => Add("error");
            public void OnMessage(VP3300ManagerMessage message) => Add(message.message);
        }

        internal class VendorImageProvider : IOSSDKImageProvider
        {
            /// <summary>
            /// Returns null for every filename; the test draws no screens, so no image is needed.
            /// </summary>
            public UIImage ProvideImage(string filename) => null;
        }

        /// <summary>
        /// The swiped track whose card number the approval must mask to end in 1111.
        /// </summary>
        const string Track = "%B4111111111111111^HOLDER/TEST^3012101?;4111111111111111=3012101?";

        [Fact]
        public async Task VendorScansConnectsChargesASwipeCancelsAndDisconnects()
        {
            // Reading Url runs ServerStandIn's static initialisation before the SDK is configured.
            _ = BelviLix.Tests.Core.ServerStandIn.Url;
            var reader = new VP3300ReaderStandIn();
            reader.Place("VP3300 BT-5001");
            // One object is registered under both interfaces, so the scan and the connection reach
            // the same reader that Swipe and IsConnected report on.
            DependencyService.RegisterSingleton<IVP3300BluetoothDirectService>(reader);
            DependencyService.RegisterSingleton<IVP3300BluetoothScanner>(reader);
            var transactions = new SdkTests.VendorCallback();
            var readerEvents = new VendorCardReaderCallback();
            // The factories return the test's own instances, so the assertions see the callbacks
            // the SDK calls.
            Configurator.Init("CustomUITests", "1.0.0", "5.0.0", () => new VendorImageProvider(), () => transactions, () => readerEvents);
            BelvilixSDK.SetPrincipalKey("seedkey_1");
            var found = new List<string>();
            // The using declaration removes the observer when the test ends; each notification
            // carries the scanned device in UserInfo.Value.
            using var observer = NSNotificationCenter.DefaultCenter.AddObserver(new NSString(BelvilixSDKCustomUI.ScannedDeviceCallbackTag),
                n => found.Add(((BelvilixSDKCustomUIScannedDevice)((NotificationEventArgs)n.Object).UserInfo.Value).Name));
            var ui = BelvilixSDK.CustomUI();

            ui.StartScanning(300);
            Assert.True(await WaitFor(() => found.Contains("VP3300 BT-5001")));
            ui.ConnectWithName("VP3300 BT-5001");
            Assert.True(await WaitFor(() => readerEvents.Heard("connected")));

            ui.StartTransaction(new TransactionParameters { ChargeAmount = 4.25 });
            Assert.True(await WaitFor(() => readerEvents.Heard("started")));
            reader.Swipe(Track);
            // Waits for either outcome, so a failed charge is reported by the next assertion
            // instead of as a timeout.
            Assert.True(await WaitFor(() => transactions.Transaction != null || transactions.Error != null));
            Assert.Null(transactions.Error);
            Assert.Equal("A", transactions.Transaction.Result);
            Assert.EndsWith("1111", transactions.Transaction.MaskedCardNumber);

            // Clears the first round's result and events, so the cancelled round's checks see only
            // what happens after this point.
            transactions.Transaction = null;
            readerEvents.Events.Clear();
            ui.StartTransaction(new TransactionParameters { ChargeAmount = 9 });
            Assert.True(await WaitFor(() => readerEvents.Heard("started")));
            ui.CancelTransaction();
            Assert.True(await WaitFor(() => readerEvents.Heard(VP3300ManagerMessage.Stopped)));
            // A swipe after cancelling must produce neither a transaction nor an error within 1.5
            // seconds.
            reader.Swipe(Track);
            await Task.Delay(1500);
            Assert.Null(transactions.Transaction);
            Assert.Null(transactions.Error);

            ui.DisconnectFromCurrentDevice();
            Assert.True(await WaitFor(() => readerEvents.Heard("disconnected")));
            Assert.False(reader.IsConnected);

            new BelvilixSDKCustomUIBLE().ConnectWithName("VP3300 BT-9999"); // the vendor's BLE wrapper reaches the same reader layer
            // An unknown name ends in DeviceNotFoundOrOTA, and the reader stays disconnected.
            Assert.True(await WaitFor(() => readerEvents.Heard(VP3300ManagerMessage.DeviceNotFoundOrOTA)));
            Assert.False(reader.IsConnected);
            ui.Destroy();
        }
    }
}
