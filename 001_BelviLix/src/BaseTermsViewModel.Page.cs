using System.Threading.Tasks;

namespace BelviLix
{
	public abstract partial class BaseTermsViewModel
	{
		TermsScreen _page;

		/// <summary>
		/// The terms screen as its view models speak to it, over the app's navigation and alerts.
		/// </summary>
		protected TermsScreen Page => _page ?? (_page = new TermsScreen(this));

		protected class TermsScreen
		{
			readonly BaseTermsViewModel owner;

			public TermsScreen(BaseTermsViewModel owner) => this.owner = owner;

			/// <summary>
			/// One button (accept), or two when cancel is given; true when accept is chosen.
			/// </summary>
			public async Task<bool> AlertAsync(string message, string title = null, string accept = "Ok", string cancel = null)
			{
				if (cancel == null)
				{
					await owner.DisplayAlert(title, message, accept);
					return true;
				}
				return await owner.DisplayAlert(title, message, accept, cancel);
			}

			/// <summary>
			/// Pushes the screen of T, resolved in the current scope, with the acceptance's view data.
			/// </summary>
			public async Task NavigateTo<T>(TermsAcceptance acceptance) where T : BaseViewModel
			{
				owner.ResolveViewModel(out T viewModel);
				acceptance.ApplyTo(viewModel as TermsViewModel);
				await owner.NavPage.PushProviderAsync(owner.PageResolver.Resolve(viewModel));
			}

			public Task Close() => owner.GoBackAsync();
		}
	}
}
