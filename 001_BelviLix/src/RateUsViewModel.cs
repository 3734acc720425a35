using System;
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace BelviLix
{
	/// <summary>
	/// Drives a rate-us popup that can switch to contact-us text through _isContactUs. YesCommand
	/// and ContactUsCommand both start the feedback flow, while NoCommand and ClosePopupCommand
	/// both call HandleClosePopup. The feedback service is looked up through DependencyService, and
	/// the result of the flow is reported with DialogService alerts.
	/// </summary>
	public class RateUsViewModel : BaseViewModel
	{
        private bool _isContactUs;

        /// <summary>
        /// The service is resolved anew on each access; it is not cached.
        /// </summary>
        IFeedbackService feedbackService => DependencyService.Resolve<IFeedbackService>();
        
		public RateUsViewModel()
        {
            YesCommand = new Command(() => HandleContactUs());
            NoCommand = new Command(() => HandleClosePopup());
            ClosePopupCommand = new Command(() => HandleClosePopup());
            ContactUsCommand = new Command(() => HandleContactUs());

            ShowAppReviewPopup();
        }

        /// <summary>
        /// Title, Message and TextBelowPopup are computed from the flag, so they are notified along
        /// with it.
        /// </summary>
        public bool IsContactUs
        {
            set
            {
                _isContactUs = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(Message));
                OnPropertyChanged(nameof(TextBelowPopup));
            }
        }
        
        public string Title => _isContactUs ? MobileResource.Settings_AppSettings_ContactUs_Popup_Header : MobileResource.Settings_AppSettings_RateUs_Popup_Header;

        public string Message => _isContactUs ? MobileResource.Settings_AppSettings_ContactUs_Popup_Message : MobileResource.Settings_AppSettings_RateUs_Popup_Message;

        /// <summary>
        /// In contact-us mode, the text below the popup comes from the empty resource.
        /// </summary>
        public string TextBelowPopup => _isContactUs ? MobileResource.Settings_AppSettings_Empty : MobileResource.Settings_AppSettings_ContactUs;

        public Command YesCommand { get; }

        public Command NoCommand { get; }

        public Command ClosePopupCommand { get; }
        
        public Command ContactUsCommand { get; }

        async void ShowAppReviewPopup()
        {
        }

        async void HandleClosePopup()
        {
        }

        /// <summary>
        /// The subject is the contact-us header only when the popup is not in contact-us mode;
        /// otherwise it is empty. Blank or whitespace feedback closes the popup without sending
        /// anything. Otherwise the email is sent and the popup is closed, and then a success or
        /// error alert is shown depending on the send result.
        /// </summary>
        async void HandleContactUs()
        {
            var subject = !_isContactUs ? MobileResource.Settings_AppSettings_ContactUs_Popup_Header : string.Empty;
            var feedback = await feedbackService.ShowFeedback(subject);

            if (string.IsNullOrWhiteSpace(feedback))
            {
                HandleClosePopup();
                return;
            }

            var result = await feedbackService.SendEmail(feedback);

            HandleClosePopup();

            if (result)
            {
                await DialogService.DisplayAlertAsync(MobileResource.Settings_AppSettings_ContactUs_Feedback,
                    MobileResource.Settings_AppSettings_ContactUs_Success_Message);
            }
            else
            {
                await DialogService.DisplayAlertAsync(MobileResource.Settings_AppSettings_ContactUs_Feedback,
                    MobileResource.Settings_AppSettings_ContactUs_Error_Message);
            }
        }
	}
}
