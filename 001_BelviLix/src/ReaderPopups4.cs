using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The fast link's reader popups (DeepLinkFastCardReadingViewModel4): the card reading with the
    /// readers known and the reader's state, the pairing request with the readers nearby, and the
    /// notice that Bluetooth permission was refused. Each is opened on the popup stack it is given
    /// and closes through the close it is given.
    /// </summary>
    public abstract class ReaderPopup4 : ContentPage
    {
        protected ReaderPopup4(string id, List<Page> popupStack, Func<Task> closePopup)
        {
            Id = id;
            PopupStack = popupStack;
            ClosePopup = closePopup;
            BackgroundColor = Color.White;
        }

        public new string Id { get; }
        protected List<Page> PopupStack { get; }
        protected Func<Task> ClosePopup { get; }

        protected void ShowText(params string[] lines)
            => Content = new StackLayout
            {
                Margin = 25,
                VerticalOptions = LayoutOptions.Center,
                Children = { new Label { Text = string.Join("\n", lines.Where(line => !string.IsNullOrEmpty(line))), HorizontalTextAlignment = TextAlignment.Center } }
            };
    }

    /// <summary>A reader known to the phone: its name and identifier.</summary>
    public class BluetoothDeviceCardReaderPair
    {
        public BluetoothDeviceCardReaderPair(string name, string identifier)
        {
            Name = name;
            Identifier = identifier;
        }

        public string Name { get; }
        public string Identifier { get; }
    }

    public class PopupCardReading4 : ReaderPopup4
    {
        public PopupCardReading4(string id, List<BluetoothDeviceCardReaderPair> readers, CardReaderState4 state, List<Page> popupStack, Func<Task> closePopup,
            string maybeDeviceName = null, IBluetoothScannedDevice withPairingProcessResult = null)
            : base(id, popupStack, closePopup)
        {
            Readers = readers;
            State = state;
            DeviceName = withPairingProcessResult?.Name ?? maybeDeviceName;
            ShowText(DeviceName, State.ToString());
        }

        public List<BluetoothDeviceCardReaderPair> Readers { get; }
        public CardReaderState4 State { get; }
        public string DeviceName { get; }
    }

    public class PairingRequest4 : ReaderPopup4
    {
        /// <summary>The reader paired goes to onPaired; it is kept under preferenceKey.</summary>
        public PairingRequest4(string id, Action<IBluetoothScannedDevice> onPaired, string preferenceKey, string headerMessage = null)
            : base(id, PopupService.PopupNavigation.PopupStack, null)
        {
            OnPaired = onPaired;
            PreferenceKey = preferenceKey;
            ShowText(headerMessage);
        }

        public Action<IBluetoothScannedDevice> OnPaired { get; }
        public string PreferenceKey { get; }
    }

    public class PopupCardReaderPermissionRequestDenied4 : ReaderPopup4
    {
        public PopupCardReaderPermissionRequestDenied4(string id, List<Page> popupStack, Func<Task> closePopup, Action<string, string, Action> showAlert)
            : base(id, popupStack, closePopup)
        {
            ShowAlert = showAlert;
            ShowText(AavPreferencesService.DefaultBluetoothPermissionErrorMessage);
        }

        public Action<string, string, Action> ShowAlert { get; }
    }
}
