/*
 * Edits the subject and text of payment-request e-mails. The first appearance loads them from the
 * setting service, Save writes both back and reports the outcome in a result popup, and a
 * test-e-mail screen can be opened. The header's right-hand "Save" text runs the same SaveCommand,
 * and the Saving flag turns that command off while a save is under way.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The payment-request e-mail settings: the subject and text that payment-link e-mails start
    /// from, saved to the settings store; a test e-mail shows how they read.
    /// </summary>
    public class SendPaymentRequestSettingsViewModel : BaseViewModel
    {
        private readonly ISettingService settingService;
        private bool loaded;

        public SendPaymentRequestSettingsViewModel(ISettingService settingService)
        {
            this.settingService = settingService;
            SaveCommand = new Command(async () => await Save(), () => !Saving);
            SendTestEmailCommand = new Command(async () => await OpenTestEmail());
        }

        private string _subject;
        public string Subject { get => _subject; set => SetProperty(ref _subject, value); }

        private string _content;
        public string Content { get => _content; set => SetProperty(ref _content, value); }

        private bool _saving;
        public bool Saving
        {
            get => _saving;
            set { if (SetProperty(ref _saving, value)) SaveCommand.ChangeCanExecute(); }
        }

        public Command SaveCommand { get; }
        public Command SendTestEmailCommand { get; }

        public override string RightText => "Save";
        public override Color RightTextColor => Colors.DefaultRed;
        public override EventHandler RightTextClick => (s, e) => SaveCommand.Execute(null);

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // The flag is set before the await, so the page reappearing while the first load still
            // runs does not start a second load. Later appearances keep whatever was edited.
            if (loaded) return;
            loaded = true;
            await Load();
        }

        public async Task Load()
        {
            try
            {
                var response = await settingService.LoadSendPaymentRequestManagement();
                // A failed response and missing data both fall back to the default record, so a
                // failed or empty answer still fills the fields.
                var data = response.IsSuccess && response.Data != null ? response.Data : GalnelorSendPaymentRequestManagementRecordData.GetDefaultData();
                Subject = data.Subject;
                Content = data.Content;
            }
            catch (Exception e)
            {
                LogError(e);
            }
        }

        public async Task Save()
        {
            Saving = true;
            try
            {
                // Exceptions are not caught here; only Saving is reset in finally, and the
                // exception travels on to whoever awaits Save.
                var response = await settingService.SaveSendPaymentRequestManagement(new GalnelorSendPaymentRequestManagementRecordData { Subject = Subject, Content = Content });
                if (response.IsSuccess)
                    await DisplaySuccessfullResultPopup("Settings saved");
                else
                    await DisplayErrorResultPopup(response.ErrorMessage?.Message ?? "An error occurred. Please contact customer support");
            }
            finally
            {
                Saving = false;
            }
        }

        private async Task OpenTestEmail()
        {
            // Nothing is pushed when the test-e-mail view model cannot be resolved.
            if (ResolveViewModel(out SendPaymentRequestTestEmailViewModel vm))
                await NavPage.PushProviderAsync(PageResolver.Resolve(vm));
        }
    }
}
