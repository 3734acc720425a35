/*
 * Warning screen shown ahead of the terms. Accept fetches the terms from the authentication
 * service, parses the first entry and navigates to TermsViewModel with that parsed data as view
 * data. A failed or empty fetch only logs the error. Decline asks for confirmation, then records
 * the skip in the setting service, refreshes authentication and goes to the main page.
 */
using System;
using System.Linq;
using System.Net;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
	public class WarningViewModel : BaseTermsViewModel
	{
		private readonly IAuthenticationService AuthenticationService;
		private readonly IHttpLoggerService HttpLoggerService;

		public WarningViewModel(
			IAuthenticationService authenticationService,
			IHttpLoggerService httpLoggerService)
		{
			AuthenticationService = authenticationService;
			HttpLoggerService = httpLoggerService;
		}

		/// <summary>
		/// While an accept is in progress the button reads "Accepting...", and the IsAccepting
		/// setter raises the notification that refreshes this label.
		/// </summary>
		public override string RightButtonText => IsNotAccepting ? "Accept" : "Accepting...";

		protected override async void HandleAccept()
		{
			try
			{
				IsAccepting = true;

				var getResult = await AuthenticationService.RetrieveTermsAndConditions();
				// Success with no entries is treated as failure and logged; when there are several
				// entries, only the first is parsed.
				if (getResult.IsSuccess && getResult.Data.Count() > 0)
				{
					var parsed = Resources.Text.ParseTermsJsonResponse(getResult.Data.First());

					// The parsed SPA value builds the acceptance object, and the configurator sets
					// the title and terms info on the target view model.
					await Page.NavigateTo<TermsViewModel>(new TermsAcceptance(parsed.SPA).WithViewData
					(t =>
					{
						t.Title = "Terms of Service";
						t.TermsInfo = parsed;
					}));
				}
				else HttpLoggerService.LogError(getResult.ErrorMessage?.Message);
			}
			catch (WebException ex)
			{
				await Page.AlertAsync("Please check your network connection", "Network problem.");
			}
			finally
			{
				IsAccepting = false;
			}
		}

		protected override async void HandleClose()
		{
			Page.Close();
		}

		protected override async void HandleDecline()
		{
			var skip = await Page.AlertAsync
			(
				Resources.Text.Text_Terms_Skip_Alert_Statement,
				Resources.Text.Text_Warning,
				Resources.Text.Text_Button_Cancel,
				Resources.Text.Text_Terms_Skip_Button_Stay);

			// A false alert result leaves the user on the warning screen with nothing recorded.
			if (skip == false)
				return;

			// The skip is recorded before the authentication refresh and navigation.
			DIContainer.Instance.Resolve<ISettingService>().SkipTerms();

			await AuthenticationService.GetAsync();
			await NavigationHelper.NavigateToMainPage();
		}
	}
}
