/*
 * Holds a page payload that carries one reload flag fixed at construction, and a view model that
 * reuses the whole add-terminal flow. The only change is the fixed text shown when saving despite
 * an incorrect IP.
 */
using BelviLix.Common;
using BelviLix.Domain.Models.PaymentEngine;
using System.Collections.Generic;

namespace BelviLix
{
    public class PayloadForIPDeviceSettingsPageFromPreviousPage
    {
        private bool shouldReloadDevices;

        public bool ShouldReloadDevices { get => shouldReloadDevices; private set => shouldReloadDevices = value; }

        public PayloadForIPDeviceSettingsPageFromPreviousPage(bool shouldReloadDevices)
        {
            ShouldReloadDevices = shouldReloadDevices;
        }
    }

    public class SelectDeviceViewModel : NewDeviceViewModel
    {
        public SelectDeviceViewModel(PEDevice device, List<PEDevice> existingDevices,
            IIPDeviceStorageService storageService, IPaymentEngine paymentEngine)
            : base(device, existingDevices, storageService, paymentEngine)
        {
        }

        /// <summary>
        /// Fixed text that does not use the name, although Name changes still notify this property.
        /// </summary>
        public override string SaveAnywayMessageText => $"It IP-address is not correct, but the device was selected from the list, you won't be able to use the device with Krocs.";
    }
}
