/*
 * Drives a bottom tab bar that swaps shown content among the Transactions, Customers and Recurring
 * tabs. The host first calls GetAndSetInitialContent with a callback. That call stores the
 * callback and opens Customers at once. Each tab command then routes to
 * NavBarTemplate_OnNavItemClick. That method builds the tab's page, hands the page's Content to
 * the callback, records the tab and raises the page's appearing logic. A change of CurrentPageType
 * re-raises the three Selected flags, so bound tab highlights follow.
 */
using System;
using Acr.UserDialogs;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public class BottomNavViewModel : BaseViewModel, IBindablePageContentHandler
    {
        #region Variables

        /// <summary>
        /// Must be set by GetAndSetInitialContent before any tab click is handled, since the click
        /// handler invokes it without a null check.
        /// </summary>
        private Action<View> OnNewContent;

        /// <summary>
        /// Starts at Default so the very first tab request is never treated as a repeat of the
        /// shown tab.
        /// </summary>
        private TabItemType _currentPageType = TabItemType.Default;

        #endregion

        #region Constructor

        public BottomNavViewModel() { }

        #endregion

        #region Properties

        BindablePage CurrentPage { get; set; }

        TabItemType CurrentPageType
        {
            get { return _currentPageType; }
            set
            {
                // Re-raises the three Selected flags only when SetProperty reports the value was
                // set.
                if (SetProperty(ref _currentPageType, value))
                    NotifyPropertiesOnTypeChange();
            }
        }

        #endregion

        #region IBindablePageContentHandler

        public void GetAndSetInitialContent(Action<View> viewModel_OnNewContent)
        {
            OnNewContent = viewModel_OnNewContent;
            // Customers, not Transactions, is the first tab shown.
            NavBarTemplate_OnNavItemClick(TabItemType.Customers);
        }

        #endregion

        #region Public Methods

        public void NavBarTemplate_OnNavItemClick(TabItemType type)
        {
            // Skips a click on the tab already shown. For example, with Customers showing,
            // clicking Customers returns here, while clicking Transactions goes on.
            if (CurrentPageType != TabItemType.Default && CurrentPageType == type)
                return;

            Page pageToResolve;
            object vm = null;
            switch (type)
            {
                // Default, or any value not listed, falls through to the Transactions tab.
                default:
                case TabItemType.Transactions:
                    ResolveViewModel(out TransactionHistoryViewModel t); 
                    pageToResolve = PageResolver.Resolve(t);
                        vm = t;
                    break;

                case TabItemType.Customers:
                    ResolveViewModel(out CustomersViewModel c);
                    pageToResolve = PageResolver.Resolve(c);
                        vm = c;
                    break;

                case TabItemType.Recurring:
                    // This page is created directly rather than through ResolveViewModel and
                    // PageResolver, so vm stays null for this tab.
                    pageToResolve = new Modules._Shared._test.testRecurring();
                    break;
            }

            // The cast expects every page built above to be a BindablePage; any other page type
            // throws here.
            CurrentPage = (BindablePage)pageToResolve;
            // Only the Content is passed to the host below, so it is given the page's binding
            // context to bind to the same view model.
            CurrentPage.Content.BindingContext = pageToResolve.BindingContext;

            // Take the picked tab's content, update the view
            OnNewContent.Invoke(CurrentPage.Content);

            // Set after the content swap, so the Selected flags change once the new content is in
            // place.
            CurrentPageType = type;

            // Only the page's Content is displayed, so the page's appearing logic is raised
            // explicitly here.
            CurrentPage.SendOnAppearing(this);
        }

        #endregion

        #region Private Methods

        void NotifyPropertiesOnTypeChange()
        {
            RaisePropertyChanged(nameof(TransactionsSelected));
            RaisePropertyChanged(nameof(CustomersSelected));
            RaisePropertyChanged(nameof(RecurringSelected));
        }

        #endregion

        #region Properties

        public bool TransactionsSelected => CurrentPageType == TabItemType.Transactions;

        public bool CustomersSelected => CurrentPageType == TabItemType.Customers;

        public bool RecurringSelected => CurrentPageType == TabItemType.Recurring;

        #endregion

        #region Commands

        private Command _transactionsCommand;
        /// <summary>
        /// Built on first access and cached; this pattern repeats for each tab command below.
        /// </summary>
        public Command TransactionsClickedCommand => _transactionsCommand
                                                     ?? (_transactionsCommand = new Command(() => NavBarTemplate_OnNavItemClick(TabItemType.Transactions)));

        private Command _customersCommand;
        public Command CustomersClickedCommand => _customersCommand
                                                  ?? (_customersCommand = new Command(() => NavBarTemplate_OnNavItemClick(TabItemType.Customers)));

        private Command _recurringCommand;
        public Command RecurringClickedCommand => _recurringCommand
                     ?? (_recurringCommand = new Command(() => NavBarTemplate_OnNavItemClick(TabItemType.Recurring)));

        #endregion

        #region Nested

        /// <summary>
        /// Default means no tab has been shown yet.
        /// </summary>
        public enum TabItemType
        {
            Default = 0,
            Transactions = 1,
            Customers = 2,
            Recurring = 3
        }

        #endregion
    }
}
