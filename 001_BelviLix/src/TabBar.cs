/*
 * Builds the shared bottom tab bar and its floating action button. A XAML markup extension checks
 * that it is applied to a BindableContentView, hands that view its tab type and returns a
 * TabBarControlTemplate. TabBarViewModel holds four tabs split into left and right lists. It opens
 * root pages for Dashboard, Transactions and Customers, or the master page for More.
 * SetCurrentPage sets the current page, which decides tab selection and what the big red button
 * does: push a new-transaction page or open a popup whose two buttons push new-transaction or
 * new-customer pages.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using BelviLix.Domain.Models;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using BelviLix.Domain;
using BelviLix.Data;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix
{
    public class TabBarBackground : View { }

    public class TabBarControlTemplateProviderExtension : IMarkupExtension<TabBarControlTemplate>
    {
        public TabBarType TabBarTypeValue { get; set; }
        public TabBarControlTemplate ProvideValue(IServiceProvider serviceProvider)
        {
            // The checks run in order: the tab type must not be None, then the service provider,
            // its IProvideValueTarget and a BindableContentView target must all be present. Each
            // failure throws a different exception.
            if (TabBarTypeValue == TabBarType.None)
            {
                throw new ArgumentException(string.Format("{0} is not supported.", TabBarType.None));
            }

            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");

            IProvideValueTarget service = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            if (service == null)
            {
                throw new ArgumentException("serviceProvider does not provide an IProvideValueTarget");
            }
            BindableContentView contentView = service.TargetObject as BindableContentView;

            if (contentView == null)
            {
                throw new InvalidCastException("Target must be a BindableContentView or one of its' subclasses");
            }


            // The tab type is handed to the target view as a side effect; the returned template
            // itself carries no tab type.
            contentView.SetTabBarTypeValueFrom(this);

            return new TabBarControlTemplate();
        }

        /// <summary>
        /// The non-generic interface member forwards to the typed ProvideValue, so both calls make
        /// the same checks.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }

    public class TabBarViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the enum's default until SetCurrentPage is called. It drives IsFABVisible, tab
        /// selection, click filtering and the red button's action.
        /// </summary>
        TabBarType CurrentPage;

        private bool _executingLeftButton;
        public bool ExecutingLeftButton { get => _executingLeftButton; set => SetProperty(ref _executingLeftButton, value); }

        private bool _executingRightButton;
        public bool ExecutingRightButton { get => _executingRightButton; set => SetProperty(ref _executingRightButton, value); }
        public TabBarViewModel(IFeedbackService feedbackService)
        {
            FeedbackService = feedbackService;
            LeftSideItems = new ObservableCollectionFast<BindableTabBarItem>();
            RightSideItems = new ObservableCollectionFast<BindableTabBarItem>();
            TabBarItems = new ObservableCollectionFast<BindableTabBarItem>();
            // The three collections must exist before SetTabBarItems fills them.
            SetTabBarItems();

            BigRedButtonCommand = new Command(() => HandleBigRedButton());
            BigWhiteButtonCommand = new Command(() => ClosePopup());
            LeftButtonCommand = new Command(() => HandleLeftButton());
            RightButtonCommand = new Command(() => HandleRightButton());
        }

        ObservableCollectionFast<BindableTabBarItem> TabBarItems;
        public ObservableCollectionFast<BindableTabBarItem> LeftSideItems { get; }
        public ObservableCollectionFast<BindableTabBarItem> RightSideItems { get; }

        IFeedbackService FeedbackService { get; }
        public Command BigRedButtonCommand { get; }
        public Command BigWhiteButtonCommand { get; }
        public Command LeftButtonCommand { get; }
        public Command RightButtonCommand { get; }

        /// <summary>
        /// The floating button is hidden on the new-transaction, new-customer-transaction and
        /// new-customer pages.
        /// </summary>
        public bool IsFABVisible => CurrentPage != TabBarType.NewTransaction && CurrentPage != TabBarType.NewCustomerTransaction && CurrentPage != TabBarType.NewCustomer;

        private void SetTabBarItems()
        {
            TabBarItems.Clear();

            var item = new BindableTabBarItem(TabBarType.Dashboard, TabBarSide.Left, OnClick);
            TabBarItems.Add(item);

            var item2 = new BindableTabBarItem(TabBarType.Transactions, TabBarSide.Left, OnClick);
            TabBarItems.Add(item2);

            var item3 = new BindableTabBarItem(TabBarType.Customers, TabBarSide.Right, OnClick);
            TabBarItems.Add(item3);

            var item4 = new BindableTabBarItem(TabBarType.More, TabBarSide.Right, OnClick);
            TabBarItems.Add(item4);

            // Each side keeps the order in which its items were added: Dashboard then Transactions
            // on the left, Customers then More on the right.
            LeftSideItems.AddRange(TabBarItems.Where(e => e.Side == TabBarSide.Left));
            RightSideItems.AddRange(TabBarItems.Where(e => e.Side == TabBarSide.Right));
        }

        private void OnClick(TabBarType type)
        {
            // Clicking the tab that is already current does nothing, except More, which always
            // opens the master page again.
            if (type != TabBarType.More && type == CurrentPage) return;

            OpenPage(type);
            // OpenPage is async void and not awaited, so the refresh does not wait for the master
            // page in the More case to finish opening.
            RefreshItems();
        }

        private void RefreshItems()
        {
            // Both side lists are rebuilt from TabBarItems, which fills them again with the same
            // item objects.
            LeftSideItems.Clear();
            RightSideItems.Clear();
            LeftSideItems.AddRange(TabBarItems.Where(e => e.Side == TabBarSide.Left));
            RightSideItems.AddRange(TabBarItems.Where(e => e.Side == TabBarSide.Right));
        }

        private async void OpenPage(TabBarType type)
        {
            switch (type)
            {
                case TabBarType.None:
                    DisplayToast("un unknown tab"); break;
                case TabBarType.Dashboard:
                    // Each root tab first resets the resolver scope so its start view model is
                    // resolved in a fresh scope, then replaces the root screen with its page.
                    ViewModelResolver.ResetScope();
                    // Unlike the other tabs, this case does not check the boolean result, so the
                    // page is resolved from whatever the out parameter holds.
                    ViewModelResolver.ResolveStartViewModel(out DashboardViewModel viewModel);
                    var dashboardPage = PageResolver.Resolve(viewModel);
                    App.UseRootScreen(dashboardPage);
                    break;
                case TabBarType.Transactions:
                    ViewModelResolver.ResetScope();
                    if (ViewModelResolver.ResolveStartViewModel(out TransactionHistoryViewModel transactionHistoryViewModel))
                    {
                        var page = PageResolver.Resolve(transactionHistoryViewModel);
                        App.UseRootScreen(page);
                    }
                    break;
                case TabBarType.Customers:
                    ViewModelResolver.ResetScope();
                    if (ViewModelResolver.ResolveStartViewModel(out CustomersViewModel customersViewModel))
                    {
                        var page = PageResolver.Resolve(customersViewModel);
                        App.UseRootScreen(page);
                    }
                    break;
                case TabBarType.More:
                    await NavPage.ShowMasterPage();
                    break;
            }
        }

        public void SetCurrentPage(TabBarType type)
        {
            CurrentPage = type;
            // IsFABVisible is computed, so its change has to be raised here whenever CurrentPage
            // changes.
            RaisePropertyChanged(nameof(IsFABVisible));
            SelectTabBarItem(CurrentPage);
        }

        private void SelectTabBarItem(TabBarType type)
        {
            // One item is selected when the type matches a tab. A type with no tab, such as
            // NewCustomer, leaves all items deselected.
            foreach (var item in TabBarItems)
            {
                if (item.Type == type)
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }
            }
        }

        private async void HandleBigRedButton()
        {
            switch (CurrentPage)
            {

                case TabBarType.Transactions:
                    {
                        try
                        {
                            // Taps are ignored while a push is in progress and for 300 ms after
                            // it; break leaves the whole switch.
                            if (debounceNewTransaction) break;

                            debounceNewTransaction = true;
                            var page = GetNewTransactionPage();
                            await NavPage.PushProviderAsync(page);
                            await Task.Delay(300);
                            debounceNewTransaction = false;
                        }
                        catch (Exception ex)
                        {
                            // Any exception clears the flag so that later taps work again; the
                            // exception is otherwise swallowed.
                            debounceNewTransaction = false;
                        }
                        break;
                    }
                // The listed pages open the action popup; unlisted types, such as
                // NewCustomerTransaction, do nothing.
                case TabBarType.Dashboard:
                case TabBarType.Customers:
                case TabBarType.More:
                case TabBarType.NewTransaction:
                case TabBarType.NewCustomer:
                    OpenRedButtonActionPopup();
                    break;
            }
        }

        private Page GetNewTransactionPage()
        {
            if (ViewModelResolver.ResolveStartViewModel(out HomeViewModel viewModel))
            {
                return PageResolver.Resolve(viewModel);
            }

            // Reached only when the start view model cannot be resolved; if the guard call
            // returns, null is returned.
            Guard.ThrowInNonRelease<NotImplementedException>("Unsupported state?");

            return null;
        }

        private Page GetNewCustomerPage()
        {
            bool isRecurringBillingOpen = false;
            var scope = ViewModelResolver.GetCurrentScope();
            if (scope != null)
            {
                // A current scope tagged "recurring-schedule" makes the right-hand action open a
                // new recurring schedule instead of a new customer.
                isRecurringBillingOpen = scope.Tag.ToString() == "recurring-schedule";
            }

            if (isRecurringBillingOpen)
            {
                if (ViewModelResolver.ResolveStartViewModel(out NewReccuringScheduleViewModel newRecurringScheduleViewModel))
                {
                    return PageResolver.Resolve(newRecurringScheduleViewModel);
                }
            }
            else
            {
                if (ViewModelResolver.ResolveStartViewModel(out NewCustomerViewModel viewModel))
                {
                    return PageResolver.Resolve(viewModel);
                }
            }

            Guard.ThrowInNonRelease<NotImplementedException>("Unsupported state?");

            return null;
        }

        private async void OpenRedButtonActionPopup()
        {
            // Both flags are cleared before the popup opens, so an earlier button action cannot
            // leave the new popup's buttons and close action blocked.
            ExecutingLeftButton = false;
            ExecutingRightButton = false;
            var page = new RedButtonPopupView(this);
            await NavPage.PushProviderModalAsync(page, false);
        }
        private async void ClosePopup()
        {
            // The popup cannot be closed while either button's action is running.
            if (ExecutingRightButton || ExecutingLeftButton) return;
            await NavPage.PopProviderModalAsync(false);
        }

        bool debounceNewTransaction;
        public async void HandleLeftButton()
        {
            // Ignored while either action is running, or when the new-transaction page is already
            // current.
            if (ExecutingRightButton || ExecutingLeftButton || CurrentPage == TabBarType.NewTransaction) return;

            ExecutingLeftButton = true;
            await Task.Delay(10);
            var page = GetNewTransactionPage();
            // The popup modal is popped before the target page is pushed onto the navigation
            // stack.
            await NavPage.PopProviderModalAsync(true);
            await NavPage.PushProviderAsync(page);
            ExecutingLeftButton = true;
        }
        public async void HandleRightButton()
        {
            // Follows the same steps as HandleLeftButton, but for the new-customer or
            // recurring-schedule page that GetNewCustomerPage returns.
            if (ExecutingRightButton || ExecutingLeftButton || CurrentPage == TabBarType.NewCustomer) return;
            ExecutingRightButton = true;
            await Task.Delay(10);
            var page = GetNewCustomerPage();
            await NavPage.PopProviderModalAsync(true);
            await NavPage.PushProviderAsync(page);
            ExecutingRightButton = false;
        }
    }
}
