/*
 * Terms acceptance screen. On accept it loads the user settings, then upserts the terms acceptance
 * using that loaded data. On success it clears the RequireUpdatedTerms setting and then either
 * re-runs authentication and navigation from its result or dismisses the modal. A failure at
 * either step logs the error message and shows an "Unable to Sync" alert. IsAccepting stays true
 * for the whole sequence and is reset in the finally block. Decline shows a configured alert, and
 * close closes the hosting page.
 */
using System;
using System.Net;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class TermsViewModel : BaseTermsViewModel
	{
		private readonly ISettingService SettingLoader;
		private readonly ISettingLoaderService SettingLoaderService;
		private readonly IHttpLoggerService HttpLoggerService;

		public TermsViewModel(
			ISettingLoaderService settingLoaderService,
			ISettingService settingLoader,
			IHttpLoggerService httpLoggerService)
		{
			SettingLoader = settingLoader;
			SettingLoaderService = settingLoaderService;
			HttpLoggerService = httpLoggerService;
		}

		/// <summary>
		/// The label is fixed and does not switch while accepting, unlike the one in
		/// WarningViewModel.
		/// </summary>
		public override string RightButtonText => "Accept";

		protected override async void HandleAccept()
		{
			try
			{
				IsAccepting = true;

                var getResult = await SettingLoaderService.LoadUserSettings();
				// Returning here skips the upsert, but the finally block still resets IsAccepting.
				if (getResult.IsSuccess == false)
				{
					HttpLoggerService.LogError(getResult.ErrorMessage?.Message);
					await Page.AlertAsync(getResult.ErrorMessage?.Message, "Unable to Sync");
					return;
				}

				var setResult = await SettingLoaderService.UpsertTermsAndConditions(getResult.Data);
				switch (setResult.IsSuccess)
				{
					case true:
						// The flag is cleared before any navigation, so later screens no longer
						// see the terms as outstanding.
						SettingLoader.RequireUpdatedTerms = false;
						if (ShowFinishedInitializing)
						{
							var authService = DIContainer.Instance.Resolve<BelviLix.Domain.Services.IAuthenticationService>();
							var response = await authService.GetAsync();
							await NavigationHelper.HandleAsync(response, true);
							// The DismissTerms handler is detached from AuthResponseRetrieved only
							// after navigation has been handled.
							authService.AuthResponseRetrieved -= DismissTerms;
							// The early return skips the break, but the finally block still clears
							// IsAccepting.
							return;
						}
						else
							DismissModal();
						break;
					case false:
						HttpLoggerService.LogError(setResult.ErrorMessage?.Message);
						await Page.AlertAsync(setResult.ErrorMessage?.Message, "Unable to Sync");
						break;
				}
			}
			catch (WebException ex)
			{
				await Page.AlertAsync("Please check your network connection", "Network problem.");
			}
			catch (Exception e)
			{
				// Only the original message is carried into the logged exception, not the original
				// type or stack trace.
				LogError(new TermsAcceptFailureException(e.Message));
				await Page.AlertAsync(e.Message);

			}
			finally
			{
				IsAccepting = false;
			}
		}

		protected override async void HandleClose()
		{
			Page?.Close();
		}

		protected override async void HandleDecline()
		{
			var alert = FormHelper.GetAlert();

            // The alert's result is not used, so this handler changes no state whichever button is
            // chosen.
            await Page.AlertAsync
			(
            alert.Text,   
            alert.Title,
            alert.Negative,
			alert.Positive
			);
		}
	}
}
