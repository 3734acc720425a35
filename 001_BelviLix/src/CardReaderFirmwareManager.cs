/*
 * Listens for card reader pairing and passes each newly connected device to the firmware
 * configuration, which checks it for updates. SetupCardReaderEvents must be called before a
 * connection is reported, because it resolves the card reader service and attaches the handler.
 */
using BelviLix.Core.DependencyService;
using System;
using Xamarin.Forms;
using PairedCardReader = BelviLix.Core.DependencyService.PairedCardReader;

namespace BelviLix
{
    public class CardReaderFirmwareManager : ICardReaderFirmwareManager
    {
        
        ICardReaderService cardReaderService;
        IFirmwareConfig firmwareConfig;
        BelviLix.Core.DependencyService.PairedCardReader pairedDevice;

        public CardReaderFirmwareManager(IFirmwareConfig firmwareConfig)
        {
            this.firmwareConfig = firmwareConfig;
        }

        public void SetupCardReaderEvents()
        {
            cardReaderService = DependencyService.Get<ICardReaderService>();
            cardReaderService.AddPairedDeviceInformationHandler(OnCardReaderConnected);
        }

        private void OnCardReaderConnected(object sender, ConnectedEventArgs e)
        {
            // The update check runs on the main thread, and the event handler returns before that
            // check finishes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                pairedDevice = e.PairedDevice;
                await firmwareConfig.CheckDeviceForUpdatesAsync(pairedDevice);
            });
        }
    }
}
