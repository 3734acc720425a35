/*
 * A delete-confirmation popup for one device. The delete command calls DeviceManager.DeleteDevice,
 * and on success the device is removed from local storage and from the shared existingDevices
 * list. If that list held a device with that name, the settings page is rebuilt on the main
 * thread. Otherwise the refresh delegate runs and the page is popped. A failure shows an alert
 * with the returned message or a fallback text.
 */
using System;
using System.Collections.Generic;
using Domain.Models.PaymentEngine.GlobalPayments;
using Xamarin.Forms;
using BelviLix.Domain.Models.PaymentEngine;

namespace BelviLix
{
	public class DeviceDeleteViewModel : BaseViewModel
	{
		PEDevice device;
		IIPDeviceStorageService storageService;
		List<PEDevice> existingDevices;
		/// <summary>
		/// May be null; it is only called through a null-conditional invoke.
		/// </summary>
		RefreshDelegate refreshDelegate;

		public DeviceDeleteViewModel(PEDevice device, List<PEDevice> existingDevices, IIPDeviceStorageService storageService, RefreshDelegate refreshDelegate)
		{
			this.device = device;
			this.existingDevices = existingDevices;
			this.storageService = storageService;
			this.refreshDelegate = refreshDelegate;
			closePopupCommand = new Command(HandleClosePopup);
			deleteDeviceCommand = new Command(HandleDeviceDelete);
		}

        bool _deleting;
        /// <summary>
        /// Write-only flag for the view, set while the delete request is in flight.
        /// </summary>
        public bool Deleting
        {
            set
            {
                _deleting = value;
                OnPropertyChanged(nameof(Deleting));
            }
        }

        readonly Command closePopupCommand;
        public Command ClosePopupCommand { get { return closePopupCommand; } }
        readonly Command deleteDeviceCommand;
        public Command DeleteDeviceCommand { get { return deleteDeviceCommand; } }

        async void HandleClosePopup()
        {
            await this.Navigation.PopPopupAsync();
        }

        async void HandleDeviceDelete()
        {
            this.Deleting = true;
            // The device's own IsEcrLive value is passed along to choose how DeviceManager deletes
            // it.
            var response = await DeviceManager.DeleteDevice(device, device.IsEcrLive);
            HandleResult(response.success, response.result);
        }

        async void HandleResult(bool isSuccess, string errorMessage)
        {
            // Cleared before branching, so the busy state ends on both success and failure.
            this.Deleting = false;

            if (isSuccess)
            {
                await storageService.RemoveIPDevice(device.Name);
                // Matching is by name, and only the first device with that name is removed.
                var removedDevice = existingDevices.RemoveFirst(d => d.Name == device.Name);

                if (removedDevice != null)
                {
                    // The popup and the current page are both popped, then a fresh
                    // IPDeviceSettingsViewModel view is pushed, so the settings page is rebuilt.
                    GuiHelpers.OnMainThread(() =>
                    {
                        ResolveViewModel(out IPDeviceSettingsViewModel vm);
                        var view = PageResolver.Resolve(vm);
                        Navigation.PopPopupAsync();
                        Navigation.PopAsync();
                        NavPage.PushProviderAsync(view);
                    });
                }
                else
                {
                    refreshDelegate?.Invoke();
                    await this.Navigation.PopAsync();
                }
            }
            else
            {
                string message;
                if (string.IsNullOrEmpty(errorMessage) == false)
                    message = errorMessage;
                else
                    message = "There was a problem deleting device. Please try again.";

                // Shown here, since this is async void and no caller can catch an exception from it.
                await Application.Current.MainPage.DisplayAlert("Error", message, "OK");
            }
        }
    }
}
