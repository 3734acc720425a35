/*
 * Collects recipients and edits a subject and text, which are loaded once from the payment-request
 * settings on first appearance, and then sends them with the link. Send checks the recipients and
 * fills in the template. It sends through the e-mail service and closes the page only on success.
 * The Sending flag disables the send command while a send runs, which blocks double sends.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// E-mails a payment link: the recipients, and the subject and text from the merchant's
    /// payment-request settings with the link added; sent from the signed-in user's address in the
    /// merchant's name.
    /// </summary>
    public class PaymentSiteEmailViewModel : BaseViewModel
    {
        private readonly IPrincipalService principalService;
        private readonly IUserService userService;
        private readonly ISettingService settingService;
        private readonly ISendEmailService sendEmailService;
        /// <summary>
        /// This changes only the success message shown after sending.
        /// </summary>
        protected bool isTestEmail;
        /// <summary>
        /// The flag keeps later appearances from reloading the template over the user's edits.
        /// </summary>
        private bool settingsLoaded;

        public PaymentSiteEmailViewModel(IPrincipalService principalService, IUserService userService, ISettingService settingService, ISendEmailService sendEmailService, Uri paymentLink)
        {
            this.principalService = principalService;
            this.userService = userService;
            this.settingService = settingService;
            this.sendEmailService = sendEmailService;
            PaymentLink = paymentLink;
            // The command can execute only while no send is running; Sending's setter makes it
            // re-check this.
            SendCommand = new Command(async () => await Send(), () => !Sending);
        }

        public Uri PaymentLink { get; }

        private string _toEmails;
        /// <summary>
        /// Changing the recipients clears the error text, but only when the value actually changes.
        /// </summary>
        public string ToEmails { get => _toEmails; set { if (SetProperty(ref _toEmails, value)) ToEmailsErrorText = null; } }

        private string _toEmailsErrorText;
        public string ToEmailsErrorText { get => _toEmailsErrorText; set => SetProperty(ref _toEmailsErrorText, value); }

        private string _subject;
        public string Subject { get => _subject; set => SetProperty(ref _subject, value); }

        private string _content;
        public string Content { get => _content; set => SetProperty(ref _content, value); }

        private bool _sending;
        public bool Sending
        {
            get => _sending;
            // ChangeCanExecute makes the bound button re-query the command, so it greys out during
            // a send.
            set { if (SetProperty(ref _sending, value)) SendCommand.ChangeCanExecute(); }
        }

        public Command SendCommand { get; }

        public override string LeftText => "Cancel";
        public override Color LeftTextColor => Colors.DefaultRed;
        public override EventHandler LeftTextClick => async (s, e) => await NavPage.PopProviderAsync();

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // The flag is set before the await, so an appearance during loading does not start a
            // second load.
            if (settingsLoaded) return;
            settingsLoaded = true;
            await LoadTemplate();
        }

        /// <summary>
        /// The saved subject and text, or the defaults when none are saved.
        /// </summary>
        public async Task LoadTemplate()
        {
            try
            {
                var response = await settingService.LoadSendPaymentRequestManagement();
                // A failed response or null data falls back to the defaults. An exception leaves
                // Subject and Content as they were.
                var data = response.IsSuccess && response.Data != null ? response.Data : GalnelorSendPaymentRequestManagementRecordData.GetDefaultData();
                Subject = data.Subject;
                Content = data.Content;
            }
            catch (Exception e)
            {
                LogError(e);
            }
        }

        public async Task Send()
        {
            // When parsing fails, the error text is set and nothing is sent; Sending is not
            // touched.
            if (!EmailExstension.TryParseToEmails(ToEmails, out List<string> toEmails))
            {
                ToEmailsErrorText = NewTransaction_ValidationMessages.Email;
                return;
            }

            Sending = true;
            try
            {
                var principal = await principalService.GetPrincipalAsync();
                // The only sender address is the persisted e-mail of the signed-in user.
                var fromEmails = new List<string> { userService.GetPersistedUserEmail() };
                // A null principal or company name gives an empty company text.
                var company = principal?.CompanyName ?? string.Empty;
                // The template's [link] and [company] take the link and the merchant's name; a text
                // without [link] gets the link at its end.
                var content = (Content ?? string.Empty).Replace("[company]", company);
                // For example, "Thanks" becomes "Thanks", a newline, and then the link.
                content = content.Contains("[link]") ? content.Replace("[link]", PaymentLink.AbsoluteUri) : content + "\n" + PaymentLink.AbsoluteUri;
                // The subject gets only [company]; a [link] in it is left as written.
                var subject = (Subject ?? string.Empty).Replace("[company]", company);
                var options = new CustomSendPaymentRequestEmailOptions(
                    new CustomSendPaymentRequestEmailTemplateParams(content, subject, toEmails, fromEmails, company));

                var response = await sendEmailService.SendEmail(options);
                if (response.IsSuccess)
                {
                    // The page closes only from the success popup's callback. On failure the page
                    // stays open, so the user can retry.
                    await DisplaySuccessfullResultPopup(isTestEmail ? "Test email sent" : "Payment request sent", null,
                        async () => await NavPage.PopProviderAsync());
                }
                else
                {
                    await DisplayErrorResultPopup(response.ErrorMessage?.Message ?? "An error occurred. Please contact customer support");
                }
            }
            catch (Exception e)
            {
                LogError(e);
                // Exceptions are logged and also shown to the user as a generic error.
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                // This runs even after an exception, so the send command becomes usable again.
                Sending = false;
            }
        }
    }
}
