/*
 * App navigation page contract: push and pop pages and modal popups, pop back to a view model
 * type, query the stacks, show or hide the master page, and update the nav bar.
 */
using BelviLix.ExternalSDK;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
	public interface INavigationPage
        : INavigableViewModelPage,
          INavigablePage,
          INavigationEventProvider
	{
		bool IsPushingProvider { get; }
        bool WillPop { get; }
        bool IsLastPageOnStack(Type pageType);
        bool IsLastPopupPageOnModalStack(Type pageType);

        NavigationStyle NavStyle { get; }

        /// <summary>
        /// Returns an INavigationPageUpdater; chain its setters and finish with EndUpdate.
        /// </summary>
        INavigationPageUpdater StartUpdate();

        void Clear();
        void Reset();
        void SetState(INavigableViewModel viewModel, bool notify = true);

        Task PushProviderAsync(Page page);
        /// <summary>
        /// Can pass a payload to the page below and run an action after the pop.
        /// </summary>
        Task PopProviderAsync(object payloadForPreviousPage = null, Action afterPopAction = null);
		Task PushProviderModalAsync(Page popupPage, bool animated = true);
        Task PopProviderModalAsync(bool animated = true);
		Task<bool> PopToProviderAsync<T>() where T : BaseViewModel;


        CKMasterDetailsPage MasterDetailsPage { get; }
        Task ShowMasterPage();
        Task HideMasterPage();
    }
}
