/*
 * Popup view model that prompts for an app update. When the popup appears it records the current
 * store version through the latest-version service. Its single command opens the store review page
 * where the plugin supports it and otherwise falls back to the bundle URL from the same service,
 * logging any exception instead of letting it escape.
 */
using System;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Mobile.Business.Prompts;
using Plugin.StoreReview;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class PromptNewVersionViewModel : PopupViewModel
	{
		private ILatestVersionService latestVersionService;
		private readonly Command _showAppStorePageCommand;

		public PromptNewVersionViewModel(ILatestVersionService latestVersionService)
		{
			this.latestVersionService = latestVersionService;
			_showAppStorePageCommand = new Command(ShowAppStorePage);
		}

		public Command ShowAppStorePageCommand => _showAppStorePageCommand;

		public override void OnAppearing()
		{
			try
			{
				// The version is saved before the base appearing logic runs.
				SaveAppStoreVersion();
				base.OnAppearing();
			}
			catch (Exception e) 
			{
				Logging.LogException(e, "Error in PromptNewVersionViewModel::OnAppearing");
			}
		}

		public async void SaveAppStoreVersion()
		{
			await latestVersionService.SaveAppStoreVersion();
		}

		public async void ShowAppStorePage()
		{
			try
			{
				// Comparing with true leaves the launcher fallback as the path for any value other
				// than true.
				if (CrossStoreReview.IsSupported == true)
				{
					CrossStoreReview.Current.OpenStoreReviewPage("APP_STORE_ID_PLACEHOLDER");
					// The prompt action is recorded only on the store-page path; the launcher
					// fallback leaves PopupPromptAction as it was.
					PopupPromptAction = NewVersionPromptAction.UpdateNewVersion;
				}
				else
				{
					var url = latestVersionService.GetBundleUrl();

					// A null URL makes the command do nothing, without an alert or a log entry.
					if (url != null)
						await Launcher.OpenAsync(url);
				}
			}
			catch (Exception e)
			{
				Logging.LogException(e, "Error in PromptNewVersionViewModel::ShowAppStorePage");
			}
		}
	}
}
