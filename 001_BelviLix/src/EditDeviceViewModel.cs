using BelviLix.Domain.Models.PaymentEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Net;
using Domain.Models.PaymentEngine.GlobalPayments;
using Xamarin.Forms;

namespace BelviLix
{
	/// <summary>
	/// Reuses the add-device view model but saves changes to an existing device, and reports
	/// IsNewDevice as false.
	/// </summary>
	public class EditDeviceViewModel : NewDeviceViewModel
	{
        public EditDeviceViewModel(PEDevice device, List<PEDevice> existingDevices,
            IIPDeviceStorageService storageService, IPaymentEngine paymentEngine)
            : base(device, existingDevices, storageService, paymentEngine)
        {
        }

        public override bool IsNewDevice { get; } = false;

        /// <summary>
        /// Every failure below ends as an exception whose message is shown in an alert. StopSaving
        /// runs in finally on every exit, including the early return and the path that never calls
        /// StartSaving.
        /// </summary>
        internal async override void HandleSave()
        {
            try
            {
                if (await this.IsEcrLive)
                {
                    StartSaving();
                    // Points at the same device object, so the field changes below are made on the
                    // device held by this view model.
                    var editedDevice = device;

                    // The address is passed through IPExtension.RemovePort, and the port is stored
                    // separately as text in Port.
                    var ipAddr = IPExtension.RemovePort(IPAddress);

                    editedDevice.IPAddress = ipAddr;
                    editedDevice.Port = Port.ToString();

                    // Nothing is saved unless the device answers with the new address and port.
                    var isOnline = await DeviceManager.CheckIfDeviceIsOnline(editedDevice);
                    if (isOnline)
                    {
                        // The lookup runs before Name is assigned, so it finds the entry by the
                        // device's name before the edit.
                        var existingDevice = existingDevices.FirstOrDefault(d => d.Name == editedDevice.Name);
                        if (existingDevice == null)
                            throw new PEDeviceException("Invalid Device");
                        editedDevice.Name = Name;

                        // A device token must be obtained before storage is updated; if that
                        // fails, its result text becomes the alert message.
                        var (tokenSuccess, result) = await DeviceTokenService.Obtain(editedDevice);
                        if (tokenSuccess)
                        {
                            if (await storageService.UpdateIPDevice(editedDevice))
                            {
                                existingDevices.ReplaceFirst(d => d.Name == editedDevice.Name, editedDevice);
                                // On a rename, the entry under the old name is dropped from the
                                // list and from storage, so only the new name remains.
                                if (existingDevice.Name != Name)
                                {
                                    existingDevices.RemoveFirst(d => d.Name == existingDevice.Name);
                                    existingDevices.ReplaceFirst(d => d.Name == editedDevice.Name, editedDevice);
                                    await storageService.RemoveIPDevice(existingDevice.Name);
                                }
                                // The refresh delegate runs before navigation, and the live path
                                // returns to the root page.
                                InvokeRefreshDelegate(DeviceOperation.edit);
                                await Navigation.PopToRootAsync();
                            }
                            else
                            {
                                throw new PEDeviceException("Unable to update existing device");
                            }
                        }
                        else
                        {
                            throw new PEDeviceException(result);
                        }

                    }
                    else
                    {
                        throw new PEDeviceException("Failed to connect with provided settings");
                    }
                }
                else
                {
                    // When not live, the device is updated through DeviceManager in non-live mode
                    // with ecrId, and only the current page is popped.
                    var success = await DeviceManager.UpdateDevice(device, ecrId, forLiveMode: false);
                    if (success)
                    {
                        InvokeRefreshDelegate(DeviceOperation.edit);
                        await Navigation.PopAsync();
                        return;
                    }

                    throw new PEDeviceException("Unable to update device");
                }

            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                StopSaving();
            }
        }
	}
}
