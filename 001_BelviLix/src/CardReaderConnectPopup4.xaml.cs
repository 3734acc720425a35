/*
 * Popup page for connecting a card reader, bound to AbstractCardReadingViewModel4, whose
 * OpenSettings handler sends the user to device settings. On Android it first waits out the popup
 * animation and checks location-when-in-use permission. If permission is granted, it opens reader
 * settings through the view model or through a native service, depending on the selected reader
 * kind. Without permission it shows a confirmation inside the view model's busy action, which
 * either requests the permission or opens the app settings page. Other platforms go straight to
 * the app settings page.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Common;
using Autofac;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static BelviLix.Common.ConstantManager;
using AbsoluteLayout = Xamarin.Forms.AbsoluteLayout;
using CommonTooltip = CBA.Core.Common.CommonTooltip;
using ConstantManager = BelviLix.Common.ConstantManager;
using Image = Xamarin.Forms.Image;
using LabelXam = Xamarin.Forms.Label;
using PermissionStatus = Xamarin.Essentials.PermissionStatus;
using Picker = Xamarin.Forms.Picker;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class CardReaderConnectPopup4 : BindablePopupPage<AbstractCardReadingViewModel4>
    {
        private async void OpenSettings(object sender, EventArgs e)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    {
                        // Waits the animation duration plus 99 ms before checking permissions.
                        await Task.Delay(ViewExtensionsASync.ANIMATION_DURING + 99);
                        
                        var isGranted = false;
                        var isDenied = false;
                        var result = PermissionStatus.Unknown;

                        // Because result was just set to Unknown, this condition is always true
                        // and the status is always checked.
                        if (result == PermissionStatus.Unknown)
                        {
                            result = await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.LocationWhenInUse>();
                        }

                        isGranted = result == PermissionStatus.Granted;
                        // Restricted counts as denied. Other non-granted statuses, such as Unknown
                        // or Disabled, leave both flags false and lead to the settings-page path
                        // below.
                        isDenied = result == PermissionStatus.Denied || result == PermissionStatus.Restricted;

                        if (isGranted)
                        {
                            // Only a BleVP3300 reader opens its settings through the view model.
                            // Any other kind refreshes that command's CanExecute state and hands
                            // off to the native service.
                            if (ViewModel.SelectedCardReaderDevice.Kind == DeviceKindEnum.BleVP3300)
                            {
                                await ViewModel.OpenVP3300SettingsAsync();
                            }
                            else
                            {
                                ViewModel.OpenVP3300SettingsCommand.ChangeCanExecute();
                                DependencyService.Get<IMissingDrawableService>().OnOpenSettings();
                            }
                        }
                        else
                        {
                            await ViewModel.ExecuteBusyActionAsync(async () =>
                            {
                                // All three texts follow one rule: a denied status while
                                // IsNotAndroidAtLeastVersion23 is false uses the rationale
                                // wording. Otherwise they use the granted-button wording and the
                                // keyboard cancel label.
                                var btnMgs = isDenied && !ViewModel.IsNotAndroidAtLeastVersion23
                                    ? LocalizationManager.LocationPermissionRuntimeBeforRationaleMessage
                                    : LocalizationManager.LocationPermissionRuntimeBeforMessage;
                                var btnConfirm = isDenied && !ViewModel.IsNotAndroidAtLeastVersion23
                                        ? LocalizationManager.LocationPermissionRuntimeBeforRequestButton
                                        : LocalizationManager.LocationPermissionRuntimeGrantedButton;
                                var btnCancel = isDenied && !ViewModel.IsNotAndroidAtLeastVersion23
                                    ? LocalizationManager.LocationPermissionRuntimeBeforCancelButton
                                    : LocalizationManager.ConfirmationSoftwareKeyboardCancelButtonLabel;

                                // The alert is non-blocking and forced to page scope. If the user
                                // cancels, nothing further happens.
                                if (await DependencyService.Get<INativeMessageHandler>().CKConfirmAsync(new ConfirmConfig()
                                {
                                    Message = btnMgs,
                                    OkText = btnConfirm,
                                    CancelText = btnCancel,
                                    IsBlockingAlert = false
                                }, CancellationAlertSourceForceType.Page))
                                {
                                    // A denied or restricted status requests the permission again.
                                    // Any other status opens the app settings instead.
                                    if (isDenied)
                                    {
                                        await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.LocationWhenInUse>();
                                    }
                                    else
                                    {
                                        AppInfo.ShowSettingsUI();
                                    }
                                }
                            });
                        }
                    }
                    break;
                // Non-Android platforms skip the permission check and open app settings directly.
                default:
                    AppInfo.ShowSettingsUI();
                    break;
            }
        }
    }
}
