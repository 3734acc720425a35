/*
 * Drives a screen that sets up MFA through a code the user copies out and then confirms. Load
 * fetches the MFA settings into localMFASettings and, when neither software MFA is on nor the
 * phone is verified, requests a secret code into CodeToSetUp. The computed visibility flags read
 * localMFASettings together with the EnableSoftwareMFA toggle. Confirming a code or saving first
 * calls ClearPhoneNumberOnAmazonAsync, then writes the settings, shows a success popup and resets
 * and reloads through RefreshDataAfterSuccessfulyUpdatedMFA. An expired refresh token opens a
 * password popup that is handed InternalLoadSecretCode as its callback.
 */
using Acr.UserDialogs;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class SetupMFAViewModel : BaseViewModel
    {
        private readonly IAuthenticationService authenticationService;
        private readonly ISettingService settingService;
        /// <summary>
        /// Last settings returned by a successful load; null until then and again during a refresh,
        /// and the computed flags below treat null as "not enabled".
        /// </summary>
        private GalnelorMFASettingsRecordData localMFASettings;
        /// <summary>
        /// Starts true and is cleared on the first OnAppearing, so only that first appearance
        /// triggers Load; later reloads come from RefreshDataAfterSuccessfulyUpdatedMFA.
        /// </summary>
        private bool shouldLoadDataOnAppearing;
        public SetupMFAViewModel(IAuthenticationService authenticationService,
                                 ISettingService settingService)
        {
            this.authenticationService = authenticationService;
            this.settingService = settingService;
            shouldLoadDataOnAppearing = true;
            // Starts as loading so the screen shows progress before OnAppearing has run Load.
            Loading = true;
            CopyCodeToSetUpCommand = new Command(HandleCopyCodeToSetUp);
            OpenCodeToSetUpTooltipClickCommand = new Command(HandleOpenCodeToSetUpTooltip);
            // CanConfirmCode gates this command; the CodeToSetUp and ExecutingConfirmCode setters
            // call ChangeCanExecute so the gate is checked again when either changes.
            ConfirmCodeCommand = new Command(async () => await HandleConfirmCode(), CanConfirmCode);
            ClosePopupCommand = new Command(HandleClosePopup);
            EnableSoftwareMFAToggleCommand = new Command(HandleEnableSoftwareMFAToggle);
            SaveCommand = new Command(HandleSave);
        }

        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;
        public override System.EventHandler LeftTextClick => new System.EventHandler(Handle_CancelClick);
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override System.EventHandler LeftIconClick => new System.EventHandler(Handle_CancelClick);

        private bool _enableSoftwareMFA;
        public bool EnableSoftwareMFA
        {
            get { return _enableSoftwareMFA; }
            set
            {
                SetProperty(ref _enableSoftwareMFA, value);
                // The fields' visibility depends on this toggle, so bindings must be told it
                // changed too.
                RaisePropertyChanged(nameof(IsSoftwareMFAFieldsVisible));
            }
        }

        private string _codeToSetUp;
        public string CodeToSetUp
        {
            get { return _codeToSetUp; }
            set
            {
                SetProperty(ref _codeToSetUp, value);
                // With no code, confirming is disabled, so the command's CanExecute must be
                // re-read on every change.
                ConfirmCodeCommand?.ChangeCanExecute();
            }
        }

        private string _confirmationCode;
        public string ConfirmationCode
        {
            get { return _confirmationCode; }
            set { SetProperty(ref _confirmationCode, value); }
        }

        private string _confirmCodeErrorMessage;
        public string ConfirmCodeErrorMessage
        {
            get { return _confirmCodeErrorMessage; }
            set
            {
                SetProperty(ref _confirmCodeErrorMessage, value);
                RaisePropertyChanged(nameof(IsConfirmCodeErrorMessageVisible));
            }
        }

        public bool IsConfirmCodeErrorMessageVisible => !string.IsNullOrWhiteSpace(ConfirmCodeErrorMessage);

        private bool _loading;
        public bool Loading
        {
            get { return _loading; }
            set { SetProperty(ref _loading, value); }
        }

        private bool _executingConfirmCode;
        public bool ExecutingConfirmCode
        {
            get { return _executingConfirmCode; }
            set
            {
                SetProperty(ref _executingConfirmCode, value);
                ConfirmCodeCommand?.ChangeCanExecute();
            }
        }

        /// <summary>
        /// True only when loaded settings say software MFA is on; null settings give false.
        /// </summary>
        public bool IsSoftwareMFASetted => localMFASettings?.EnableSoftwareMfa ?? false;

        /// <summary>
        /// Setup fields show only while the user has the toggle on and the server does not yet have
        /// software MFA on; e.g. loaded false and toggle true gives visible, loaded true gives
        /// hidden whatever the toggle.
        /// </summary>
        public bool IsSoftwareMFAFieldsVisible => !(localMFASettings?.EnableSoftwareMfa ?? false) && EnableSoftwareMFA;

        /// <summary>
        /// Comparing with == false makes null settings give false, so Save stays hidden until
        /// settings load and report software MFA off.
        /// </summary>
        public bool IsSaveButtonVisible => localMFASettings?.EnableSoftwareMfa == false;

        private bool _saving;
        public bool Saving
        {
            get { return _saving; }
            set { SetProperty(ref _saving, value); }
        }

        public Command CopyCodeToSetUpCommand { get; }
        public Command OpenCodeToSetUpTooltipClickCommand { get; }
        public Command ConfirmCodeCommand { get; }
        public Command ClosePopupCommand { get; }
        public Command EnableSoftwareMFAToggleCommand { get; }
        public Command SaveCommand { get; }

        public async override void OnAppearing()
        {
            base.OnAppearing();

            if (shouldLoadDataOnAppearing)
            {
                // because we do not want to reload data on each screen focus
                shouldLoadDataOnAppearing = false;
                await Load();
            }
        }

        private async Task Load()
        {
            try
            {
                Loading = true;

                await LoadMFASettings();

                // A secret code is fetched only when the user has neither software MFA nor a
                // verified phone. If the settings response failed, localMFASettings is null here;
                // the exception goes to the catch below and no code is fetched.
                if (!localMFASettings.EnableSoftwareMfa
                    && !localMFASettings.PhoneNumberVerified)
                {
                    await InternalLoadSecretCode();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                Loading = false;
            }
        }

        private async Task LoadMFASettings()
        {
            // The service call runs on a pool thread and its result is awaited.
            var response = await Task.Run(async () =>
            {
                return await settingService.LoadMFASettings();
            });

            // On an unsuccessful response nothing is assigned and the view keeps its previous
            // values.
            if (response.IsSuccess)
            {
                localMFASettings = response.Data;
                // Syncs the toggle to the server value; its setter also raises the fields'
                // visibility.
                EnableSoftwareMFA = localMFASettings.EnableSoftwareMfa;
                RaisePropertyChanged(nameof(IsSoftwareMFASetted));
                RaisePropertyChanged(nameof(IsSaveButtonVisible));
                RaisePropertyChanged(nameof(IsSoftwareMFAFieldsVisible));
            }
        }

        /// <summary>
        /// Shared by Load, LoadSecretCode and the password popup callback; it does not touch
        /// Loading, so each caller manages that flag.
        /// </summary>
        private async Task InternalLoadSecretCode()
        {
            var response = await Task.Run(async () =>
            {
                return await authenticationService.GetSecretCodeAsync();
            });

            if (response.IsSuccess)
            {
                CodeToSetUp = response.Data;
            }
            else
            {
                // Turning the toggle off hides the setup fields. A null code makes CanConfirmCode
                // false.
                EnableSoftwareMFA = false;
                CodeToSetUp = null;

                var ex = response?.ErrorMessage?.Error;

                // Only an expired refresh token leads to the password prompt; any other failure
                // shows a generic alert.
                if (ex is RefreshTokenIsExpiredException)
                {
                    await OpenConfirmPasswordPopup();
                }
                else
                {
                    await DisplayAlert("Setup MFA",
                        "An error occurred. Please contact customer support",
                        "Done");
                }
            }
        }

        private async Task OpenConfirmPasswordPopup()
        {
            // The user service is resolved from the container because this view model does not
            // receive it in its constructor.
            var userService = DIContainer.Instance.Resolve<IUserService>();

            var vm = new MFALoginConfirmationViewModel(
                authenticationService,
                userService,
                "To continue setting up MFA, please enter your password.",
                InternalLoadSecretCode);

            var popupPage = new MFALoginConfirmationPopupPage(vm);
            await NavPage.PushProviderModalAsync(popupPage);
        }

        private async Task LoadSecretCode()
        {
            // Fetches only while the fields are shown and no code is held, so turning the toggle
            // off and on again reuses an already loaded code.
            if (IsSoftwareMFAFieldsVisible
                && string.IsNullOrEmpty(CodeToSetUp))
            {
                try
                {
                    Loading = true;

                    await InternalLoadSecretCode();
                }
                catch (Exception ex)
                {
                    LogError(ex);
                }
                finally
                {
                    Loading = false;
                }
            }
        }

        private void HandleCopyCodeToSetUp()
        {
            try
            {
                // The clipboard write is queued on the main thread and not awaited. The toast
                // shows right away, and the catch covers only exceptions raised while queueing.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Clipboard.SetTextAsync(CodeToSetUp);
                });

                ToastProvider.ShowToast("Copied", Colors.Gray1);
            }
            catch (Exception ex)
            {
                LogError(ex);
                ToastProvider.ShowToast("Copy failed", Colors.Gray1);
            }
        }

        private async Task HandleConfirmCode()
        {
            try
            {
                // Disables the confirm command for the duration and clears any earlier error.
                ExecutingConfirmCode = true;
                ConfirmCodeErrorMessage = "";

                if (string.IsNullOrWhiteSpace(ConfirmationCode))
                {
                    ConfirmCodeErrorMessage = "Please enter the code to verify";
                    // Returning still runs finally, which resets ExecutingConfirmCode.
                    return;
                }

                var response = await Task.Run(async () =>
                {
                    return await authenticationService.VerifySoftwareMFAAsync(ConfirmationCode);
                });

                if (response.IsSuccess)
                {
                    // NOTE:
                    // To prevent the sending of phone number verification messages
                    await Task.Run(async () =>
                    {
                        return await authenticationService.ClearPhoneNumberOnAmazonAsync();
                    });

                    // Marks software MFA on and phone verification off before saving. The result
                    // of the phone clearing call is not checked; only exceptions from it reach the
                    // catch.
                    var settings = localMFASettings;
                    settings.EnableSoftwareMfa = true;
                    settings.PhoneNumberVerified = false;
                    // SaveMFASettings logs and rethrows its errors, so the success popup below
                    // is shown only when the save succeeds.
                    await SaveMFASettings(settings);

                    await DisplaySuccessfullResultPopup("Multi Factor Authentication Settings updated");
                    
                    // Not awaited; it resets the fields and reloads settings in the background.
                    RefreshDataAfterSuccessfulyUpdatedMFA();
                }
                else
                {
                    // An unsuccessful verification response is reported as a mismatch under the
                    // code field.
                    ConfirmCodeErrorMessage = "Code mismatch";
                }

            }
            catch (Exception ex)
            {
                LogError(ex);
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                ExecutingConfirmCode = false;
            }
        }

        private bool CanConfirmCode()
        {
            // Example: a loaded code and no confirmation running gives true; an empty code or a
            // running confirmation gives false.
            return !string.IsNullOrWhiteSpace(CodeToSetUp)
                && !ExecutingConfirmCode;
        }

        private async void HandleOpenCodeToSetUpTooltip()
        {
            var page = new SetupMFAPopupMessage(this);
            await NavPage.PushProviderModalAsync(page);
        }

        private async void HandleClosePopup()
        {
            await NavPage.PopProviderModalAsync();
        }

        private async void HandleEnableSoftwareMFAToggle()
        {
            // Toggling is ignored while a confirmation or save is running, so the flag cannot
            // change under those operations.
            if (ExecutingConfirmCode || Saving)
                return;
            EnableSoftwareMFA = !EnableSoftwareMFA;
            RaisePropertyChanged(nameof(IsSoftwareMFAFieldsVisible));
            await LoadSecretCode();
        }

        /// <summary>
        /// Turns an unsuccessful response into an exception, logs it and rethrows, so
        /// HandleConfirmCode and HandleSave reach their error popups and log it a second time.
        /// </summary>
        private async Task SaveMFASettings(GalnelorMFASettingsRecordData settings)
        {
            try
            {
                var response = await Task.Run(async () =>
                {
                    return await settingService.SaveMFASettings(settings);
                });
                if (!response.IsSuccess)
                    throw new Exception("Saving MFA settings failed");
            }
            catch (Exception ex)
            {
                LogError(ex);
                throw;
            }
        }

        private async void HandleSave()
        {
            try
            {
                // Saving with the toggle on is refused unless the server already has software MFA
                // on; turning it on must go through HandleConfirmCode. E.g. loaded off and toggle
                // on shows the error and saves nothing.
                if (EnableSoftwareMFA && !IsSoftwareMFASetted)
                {
                    ConfirmCodeErrorMessage = "Please enter the code to verify";
                    return;
                }

                Saving = true;

                // NOTE:
                // To prevent the sending of phone number verification messages
                await Task.Run(async () =>
                {
                    return await authenticationService.ClearPhoneNumberOnAmazonAsync();
                });

                var settings = localMFASettings;
                // After the guard above, a true here means software MFA was already on, so this
                // path keeps it on or turns it off.
                settings.EnableSoftwareMfa = EnableSoftwareMFA;
                await SaveMFASettings(settings);
                await DisplaySuccessfullResultPopup("Multi Factor Authentication Settings updated");

                RefreshDataAfterSuccessfulyUpdatedMFA();
            }
            catch (Exception ex)
            {
                LogError(ex);
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                Saving = false;
            }
        }

        private async void RefreshDataAfterSuccessfulyUpdatedMFA()
        {
            // Clearing everything, including localMFASettings, makes the computed flags read false
            // until Load fills them again.
            EnableSoftwareMFA = false;
            CodeToSetUp = "";
            ConfirmationCode = "";
            localMFASettings = null;

            await Load();
        }
    }
}
