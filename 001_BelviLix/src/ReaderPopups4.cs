using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The fast link's reader popups (DeepLinkFastCardReadingViewModel4), each shown as its text:
    /// the card reading (the reader's name and state), the pairing request (its header), and the
    /// notice that Bluetooth permission was refused.
    /// </summary>
    public abstract class ReaderPopup4 : ContentPage
    {
        protected ReaderPopup4()
        {
            BackgroundColor = Color.White;
        }

        protected void ShowText(params string[] lines)
            => Content = new StackLayout
            {
                Margin = 25,
                VerticalOptions = LayoutOptions.Center,
                Children = { new Label { Text = string.Join("\n", lines.Where(line => !string.IsNullOrEmpty(line))), HorizontalTextAlignment = TextAlignment.Center } }
            };
    }

    /// <summary>A reader known to the phone (its name and identifier; the popup lists none of them).</summary>
    public class BluetoothDeviceCardReaderPair
    {
        public BluetoothDeviceCardReaderPair(string name, string identifier)
        {
        }
    }

    public class PopupCardReading4 : ReaderPopup4
    {
        public PopupCardReading4(string id, List<BluetoothDeviceCardReaderPair> readers, CardReaderState4 state, List<Page> popupStack, Func<Task> closePopup,
            string maybeDeviceName = null, IBluetoothScannedDevice withPairingProcessResult = null)
        {
            ShowText(withPairingProcessResult?.Name ?? maybeDeviceName, state.ToString());
        }
    }

    public class PairingRequest4 : ReaderPopup4
    {
        public PairingRequest4(string id, Action<IBluetoothScannedDevice> onPaired, string preferenceKey, string headerMessage = null)
        {
            ShowText(headerMessage);
        }
    }

    public class PopupCardReaderPermissionRequestDenied4 : ReaderPopup4
    {
        public PopupCardReaderPermissionRequestDenied4(string id, List<Page> popupStack, Func<Task> closePopup, Action<string, string, Action> showAlert)
        {
            ShowText(AavPreferencesService.DefaultBluetoothPermissionErrorMessage);
        }
    }
}
