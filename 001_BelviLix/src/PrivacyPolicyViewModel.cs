/*
 * Backs the privacy policy page: back navigation through both the left text and the left icon,
 * plus three commands that hand off to the platform launcher. Two commands open a mail composer
 * for one of two resource-defined addresses, and the third opens the personal data inquiry form in
 * the external browser.
 */
using System;
using System.Runtime.CompilerServices;
using BelviLix.Common;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class PrivacyPolicyViewModel : BaseViewModel
	{
		/// <summary>
		/// A public field rather than a property, so assigning it raises no change notification,
		/// but the command lambda reads it only when invoked, so a new value takes effect on the
		/// next tap.
		/// </summary>
		public string PersonalDataInquiryFormURL = "https://www.company.example/wp-content/uploads/2020/07/personal-data-inquiry-form.html";
		private readonly Command _openInfoBelvilixMailCommand;
		private readonly Command _openLegalBelvilixMailCommand;
		private readonly Command _openPersonalDataInquiryFormUrlCommand;

		public PrivacyPolicyViewModel(IViewCoordinatesFetchService viewCoordinatesFetcher)
		{
			Title = Resources.Text.PageTitle_PrivacyPolicy;
			// The lambdas read the mail properties at execution time, so each tap uses the current
			// resource value.
			_openInfoBelvilixMailCommand = new Command(() => HandleOpenEmail(InfoBelvilixMail));
			_openLegalBelvilixMailCommand = new Command(() => HandleOpenEmail(LegalBelvilixMail));
			_openPersonalDataInquiryFormUrlCommand = new Command(() => HandleOpenUriInExternalBrowser(PersonalDataInquiryFormURL));
		}

		public override string LeftText => Resources.Text.Text_Back;
		public override EventHandler LeftTextClick => (x, y) => GoBackAsync();
		public override string LeftIcon => Resources.Icons.GalnelorIcon_LeftArrow;
		public override EventHandler LeftIconClick => (x, y) => GoBackAsync();
		public string InfoBelvilixMail => Resources.Text.Text_Privacy_Info_Card_Know_Der_Vorstand_Mail;
		public string LegalBelvilixMail => Resources.Text.Text_Privacy_Info_Card_Know_Datenschutzbeauftragte_mail;
		public Command OpenInfoBelvilixMailCommand => _openInfoBelvilixMailCommand;
		public Command OpenLegalBelvilixMailCommand => _openLegalBelvilixMailCommand;
		public Command OpenPersonalDataInquiryFormUrlCommand => _openPersonalDataInquiryFormUrlCommand;

		private async void HandleOpenEmail(string email)
		{
			// Prefixing the mailto: scheme makes the launcher open a mail composer addressed to
			// the given value instead of a web page.
			await Launcher.OpenAsync($"mailto:{email}");
		}

		private async void HandleOpenUriInExternalBrowser(string url)
		{
			// The Uri constructor throws UriFormatException for a string that is not a valid
			// absolute URI, before the launcher is called.
			await Launcher.OpenAsync(new Uri(url));
		}
	}
}
