/*
 * Drives the customers list. It fetches pages of customers through ICustomerService using the
 * current filter bubbles, wraps them as BindableCustomer rows, and keeps the result count,
 * reference number and empty-state flags in step with the list. On a load or refresh, a first page
 * of 10 replaces the list; later pages are appended behind a placeholder row, using the next token
 * from the last response. Reloads come from an appearing that asks for one, removing a filter
 * bubble, clearing filters, deleting a customer, and a DBA change from the side menu dropdown. The
 * nav bar shows the selected company on the left with a dropdown popup, and a filter icon with a
 * count badge on the right.
 */
using BelviLix.Data;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class CustomersViewModel : BaseViewModel
    {
        #region Fields

        ObservableCollectionFast<BindableCustomer> _customers;
        /// <summary>
        /// Read by ResultsFoundVisible. It is false until that property's first read and true after
        /// it.
        /// </summary>
        bool fakeInitial = false;
        string _refNum;
        bool _isRefreshing;
        bool _hasMore;
        Command _clearFiltersCommand;
        Command _refreshCommand;
        double _numOfResults;
        bool _isLoadingMore;
        /// <summary>
        /// Set while LoadCustomers runs, so RefreshCommand returns without loading. A refresh
        /// started through RefreshCommand does not set this flag itself.
        /// </summary>
        bool debounceRefresh = false;
        /// <summary>
        /// Holds the last successful response, whose NextToken is sent when loading the next page.
        /// It stays null until the first load succeeds.
        /// </summary>
        CustomersResponse lastRequest = null;

        /// <summary>
        /// Layer between the bindable item remove and the fact the filter option were changed
        /// </summary>
        int? appliedFiltersCount;

        private readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;
        /// <summary>
        /// Makes sure the DBA change handler is attached only on the first OnAppearing, even though
        /// OnAppearing runs every time the page shows.
        /// </summary>
        bool OnDBAChangedBoundOnce = false;

        #endregion Fields

        #region Props

        public CustomersViewModel(
            CustomerFilterBubblesViewModel _bubblesViewModel,
            ICustomerService _customerService,
            SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel)
        {
            CustomerService = _customerService;
            BubblesViewModel = _bubblesViewModel;
            this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
            // Every change to the list recomputes NumOfResults and raises NoData.
            Customers.CollectionChanged += Customers_CollectionChanged;
            
        }

        #region Nav bar left => Towns to handle client company & dba

        public override string LeftText => this.sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;

        public override Color LeftTextColor => Colors.Gray1;

        public override bool LeftTextAllCaps => false;

        /// <summary>
        /// A new handler is created on each read. Both the left text and the left icon open the
        /// same DBA popup.
        /// </summary>
        public override EventHandler LeftTextClick => new EventHandler(Handle_DBADropdownClick);

        public override string LeftIcon => Images.ArrowDown;

        public override Color LeftIconColor => Colors.DefaultRed;

        public override EventHandler LeftIconClick => new EventHandler(Handle_DBADropdownClick);

        void Handle_DBADropdownClick(object sender, EventArgs e)
        {
            var dba = new DBADropdownPopupPage(this.sideMenuDBADropdownViewModel);
            // The push is not awaited, so the click handler returns right away.
            NavPage.PushProviderModalAsync(dba, true);
        }

        #endregion        


        void Customers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The load-more placeholder is left out of the count: ten rows plus a placeholder give
            // 10.
            NumOfResults = Customers?.Count(t => !t.IsLoadMore) ?? 0;

            RaisePropertyChanged(nameof(NoData));
        }

        public ObservableCollectionFast<BindableCustomer> Customers
        {
            get { return _customers ?? (_customers = new ObservableCollectionFast<BindableCustomer>()); }
        }

        public CustomerFilterBubblesViewModel BubblesViewModel { get; }

        /// <summary>
        /// Returns false on its first read. After that it is hidden while IsRefreshing is true and
        /// shown otherwise.
        /// </summary>
        public bool ResultsFoundVisible
        {
            get
            {
                if (!fakeInitial)
                {
                    fakeInitial = true;
                    return false;
                }
                else if (IsRefreshing) return false;
                else return true;
            }
        }

        public string ResultsFound 
        {
            get
            {
                // Only a count of exactly 1 takes the singular: 1 gives "1 Result" and 0 gives "0
                // Results". With RefNum "abc", a count of 3 gives "3 Results (#abc)".
                var text = string.Format("{0} Result{1}", NumOfResults, NumOfResults != 1 ? "s" : "");
                if (!string.IsNullOrEmpty(RefNum))
                {
                    text = text + " (#" + RefNum + ")";
                }
                return text;
            }
        }

        public string RefNum
        {
            get { return _refNum; }
            set
            {
                // ResultsFound is raised on every set, even when the value did not change.
                SetProperty(ref _refNum, value);
                RaisePropertyChanged(nameof(ResultsFound));
            }
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                if(SetProperty(ref _isRefreshing, value))
                {
                    RaisePropertyChanged(nameof(ResultsFoundVisible));
                    RaisePropertyChanged(nameof(NoData));
                }
            }
        }

        public bool HasMore
        {
            get { return _hasMore; }
            set
            {
                SetProperty(ref _hasMore, value);
            }
        }

        bool fakeNoData = true;
        /// <summary>
        /// Returns false on its first read. After that it is true only when not refreshing and the
        /// list is empty. The count includes the placeholder, so a list holding only the
        /// placeholder is not treated as empty.
        /// </summary>
        public bool NoData
        {
            get
            {
                if (fakeNoData)
                {
                    fakeNoData = false;
                    return false;
                }
                else if (IsRefreshing) return false;
                else if (Customers != null && Customers.Count > 0) return false;
                else return true;
            }
        }

        public Command ClearFiltersCommand
        {
            get { return _clearFiltersCommand ?? (_clearFiltersCommand = new Command(HandleClearFilters)); }
        }

        public Command RefreshCommand
        {
            get { return _refreshCommand ?? (_refreshCommand = new Command(HandleRefresh)); }
        }

        async void HandleRefresh()
        {
            if (debounceRefresh)
            {
                LogMessage("Debouncing refresh...");
                return;
            }

            LogMessage("Executing handle refresh...");
            await InternalLoadCustomers();
        }

        async void HandleClearFilters()
        {
            // Emptying the bubbles also empties the filter that ProduceHistoryFilter builds for
            // the reload.
            BubblesViewModel.Bubbles.Clear();
            await LoadCustomers();
        }

        double NumOfResults
        {
            get { return _numOfResults; }
            set
            {
                if(SetProperty(ref _numOfResults, value))
                {
                    RaisePropertyChanged(nameof(ResultsFound));
                }
            }
        }

        public bool IsLoadingMore
        {
            get { return _isLoadingMore; }
            set
            {
                SetProperty(ref _isLoadingMore, value);
            }
        }

        /// <summary>
        /// The filter is built anew from the bubbles on each read, so every request uses the
        /// filters that are current at that moment.
        /// </summary>
        ICustomerFilter ProduceHistoryFilter => BubblesViewModel.ProduceFilter();

        #endregion Props

        #region Methods

        ICustomerService CustomerService { get; }

        async Task LoadCustomers()
        {
            LogMessage("LoadCustomers - start");

            // The flag is cleared once InternalLoadCustomers returns. That method handles fetch
            // errors itself, so a failed fetch still reaches the reset.
            debounceRefresh = true;
            await InternalLoadCustomers();
            debounceRefresh = false;
        }

        async Task InternalLoadCustomers()
        {
            try
            {
                LogMessage("Fetching customers...");
                // The list is cleared and paging reset before fetching. With HasMore false,
                // ExecuteLoadMoreCustomers does nothing until the new first page reports that more
                // exist.
                IsRefreshing = true;
                Customers.Clear();
                HasMore = false;
                RefNum = string.Empty;

                // The service call runs on a thread-pool thread, and the list is updated after the
                // await. A first page has no next token, 10 items, and descending order.
                var outcome = await Task.Run(async() => 
                {
                  return await CustomerService.GetCustomersAsync(new CustomerOptions(ProduceHistoryFilter, nextToken: null, 10, "Descending"));
                });
                if (outcome.IsSuccess)
                {


                    // ReplaceWith swaps in the whole page. The response is kept in lastRequest so
                    // its NextToken can be used for the next page.
                    var bindables = Map(outcome.Data.Customers);
                    HasMore = outcome.Data.HasMore;
                    Customers.ReplaceWith(bindables);
                    lastRequest = outcome.Data;
                    RefNum = outcome.Data.RefNum;
                }
                else
                {
                    LogMessage("Fetched customers with an error");
                    // A failure reported by the service is shown with the service's message.
                    // Thrown exceptions go to the catch below instead.
                    await DisplayAlert("Customers", outcome.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                // Cancellation is only logged. Any other exception is logged with its stack trace
                // and shown as a generic alert.
                if(e is OperationCanceledException canceled)
                {
                    LogMessage("Fetch customers - token canceled...");
                }
                else
                {
                    LogMessage("Error - " + e.GetType().FullName + ", " + e.Message + ", " + e.StackTrace);
                    await DisplayAlert("Customers", "An error occurred while fetching customers", "Ok");
                }
            }
            finally
            {
                LogMessage("Turning off the spinner.");
                // The spinner is turned off on success, on a reported failure and after an
                // exception.
                IsRefreshing = false;
            }
        }

        public void ExecuteLoadMoreCustomers()
        {
            // More pages are loaded only when the last response said more exist, no full reload is
            // running, and no other page load is in progress.
            if(HasMore && !IsRefreshing && !IsLoadingMore)
            {
                LoadMoreCustomers();
            }
        }

        async void LoadMoreCustomers()
        {
            // The placeholder is created before the try, so the finally block can remove it on
            // every path, including the early return.
            var loadMoreItem = BindableCustomer.AsLoadMore();
            try
            {
                if(IsLoadingMore) { return; }
                IsLoadingMore = true;
                    
                // The placeholder is appended at the end, so the selector shows the loading row
                // below the existing customers.
                Customers.Add(loadMoreItem);

                var response = await Task.Run(async () =>
                {
                    // Continues from the last response's NextToken, using the same current filter,
                    // page size and order as the first page.
                    return await CustomerService.GetCustomersAsync(new CustomerOptions(ProduceHistoryFilter, nextToken: lastRequest.NextToken, 10, "Descending"));
                });

                // A reload during this request clears the list and its placeholder, so the page
                // is only kept while the placeholder is still there.
                if(response.IsSuccess && Customers.Contains(loadMoreItem))
                {
                    HasMore = response.Data.HasMore;
                    RefNum = response.Data.RefNum;

                    var last = Customers.Last();
                    lastRequest = response.Data;
                    var mapped = Map(response.Data.Customers);
                    foreach(var newItem in mapped)
                    {
                        // Each new row is inserted just before the last element, which is the
                        // placeholder, so rows keep response order and the placeholder stays last.
                        // For example, with ten rows plus the placeholder (Count 11), the first
                        // new row goes to index 10.
                        Customers.Insert(Customers.Count - 1, newItem);
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is OperationCanceledException canceled)
                {
                    LogMessage("Load more customers - token canceled...");
                }
                else
                {
                    LogMessage("Load more customers - " + ex.Message);
                    Guard.ThrowInNonRelease<ArgumentException>(ex.Message);
                }
            }
            finally
            {
                // Removing the placeholder raises CollectionChanged, which recounts the results.
                Customers.Remove(loadMoreItem);
                IsLoadingMore = false;
            }
        }

        IList<BindableCustomer> Map(IEnumerable<Customer> domains)
        {
            // Null or empty input returns an empty list, never null.
            if(domains != null && domains.Any())
            {
                // Each row gets delegates that point back to this view model. Refresh calls
                // RefreshItem on the row, new opens the transaction page, delete reloads the list,
                // and open pushes the details page at the chosen section.
                var res = domains
                    .Select(e => BindableCustomer.AsItem(e, 
                        new RefreshDelegate<BindableCustomer>(RefreshCustomerItemHandler),
                        new NewDelegate<Customer>(HandleOpenNewCustomerTransaction),
                        new DeleteDelgate<Customer>(HandleAfterDeleteCustomer),
                        new OpenDelegate<Customer, CustomerDetailsSections>(HandleOpenCustomerDetails)
                        )).ToList();

                return res;
            }

            return Enumerable.Empty<BindableCustomer>().ToList();
        }

        async void HandleLoadCustomer(BindableCustomer bindableCustomer)
        {
            await LoadCustomers();
        }

        void RefreshCustomerItemHandler(BindableCustomer customer)
        {
            Customers.RefreshItem(customer);
        }

        async void HandleOpenNewCustomerTransaction(Customer customer)
        {
            // The customer is passed to the resolved view model as a DI parameter.
            this.ResolveViewModel<CustomerNewTransactionViewModel>(out var vm, null, customer.ToDIParameter());
            var page = this.PageResolver.Resolve<CustomerNewTransactionViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async void HandleAfterDeleteCustomer(Customer customer)
        {
            await LoadCustomers();
        }

        async void HandleOpenCustomerDetails(Customer customer, CustomerDetailsSections sections)
        {
            // Failures while resolving or pushing the details page are logged, not shown to the
            // user.
            try
            {
                this.ResolveViewModel<CustomerDetailsViewModel>(out var vm, null, customer.ToDIParameter(), sections.ToDIParameter());
                var page = this.PageResolver.Resolve<CustomerDetailsViewModel>(vm);
                await NavPage.PushProviderAsync(page);
            }
            catch (Exception e)
            {
                LogError(e);
            }
        }
        #endregion Methods

        #region Nav

        

        #region Nav bar right => Open filter
        public override string RightIcon => "open_filter.png";

        public override Color RightIconColor => Colors.Gray8;

        public override EventHandler RightIconClick => new EventHandler(OpenFilters);

        #endregion

        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            // Values returned by pages popped back to this one decide whether the next OnAppearing
            // reloads. A filter page also reports its applied filter count for the badge.
            if(data is HistoryFiltersViewModel.PageExitState exitState)
            {
                shouldLoadDataInOnAppearing = exitState.StateChanged;

                SetNumOfFilters(exitState.NumberOfAppliedFilters);

            }

            if(data is StateAfterCreatedCustomer stateAfterCreatedCustomer)
            {
                shouldLoadDataInOnAppearing = stateAfterCreatedCustomer.ShoudLoadData;
            }

            if(data is bool shouldLoad)
            {
                shouldLoadDataInOnAppearing = shouldLoad;
            }

            if(data is StateAftreCreatedCustomerNewTransaction afterCreateCustomerNewTransaction)
            {
                // Stored for OnAppearing, which may then open this customer's transaction history.
                stateAftreCreatedCustomerNewTransaction = afterCreateCustomerNewTransaction;
            }
        }

        async void OpenCustomerDetails(Customer customer)
        {
            this.ResolveViewModel<CustomerDetailsViewModel>(out var vm, null, customer.ToDIParameter(), CustomerDetailsSections.TransactionHistory.ToDIParameter());
            var page = this.PageResolver.Resolve<CustomerDetailsViewModel>(vm);

            // Waits 300 ms before pushing the details page, which opens on its transaction history
            // section.
            await Task.Delay(300);
            await NavPage.PushProviderAsync(page);
        }
        public override IOneDigitIndicator RightIconIndicator
        {
            get
            {
                // No badge is shown while the count is null, which SetNumOfFilters uses for zero
                // or fewer filters. Otherwise a new indicator is built on each read.
                if (appliedFiltersCount != null)
                {
                    var indicator = NavFactory.CreateOneDigitIndicator();
                    indicator.Digit = appliedFiltersCount.Value;
                    indicator.Position = IndicatorPosition.TopRight;
                    return indicator;
                }
                return null;
            }
        }

        public async Task NavigateToCreateNewCustomer()
        {
            this.ResolveViewModel<NewCustomerViewModel>(out var newCustomerViewModel);
            var newCustomerPage = this.PageResolver.Resolve<NewCustomerViewModel>(newCustomerViewModel);
            await NavPage.PushProviderAsync(newCustomerPage);
        }

        #region Filters

        async void OpenFilters(object sender, EventArgs e)
        {
            var vm = await TryCretaFilterVieModel();
            var page = this.PageResolver.Resolve<CustomerFilterViewModel>(vm);
            await NavPage.PushProviderAsync(page);
        }

        async Task<CustomerFilterViewModel> TryCretaFilterVieModel()
        {
            try
            {
                // Resolution is retried recursively every 50 ms until it succeeds.
                this.ResolveViewModel<CustomerFilterViewModel>(out var vm, null, BubblesViewModel.ToDIParameter());
                return vm;
            }
            catch (Exception)
            {
                await Task.Delay(50);
                return await TryCretaFilterVieModel();
            }
        }

        #endregion

        bool shouldLoadDataInOnAppearing = true;
        
        public override async void OnAppearing()
        {
            base.OnAppearing();


            // Bubble removal is subscribed on every appearing and unsubscribed in OnDisappearing,
            // so removals only trigger reloads while the page is shown.
            BubblesViewModel.OnAfterBubbleRemove += OnFilterRemoveHandler;

            if (!OnDBAChangedBoundOnce)
            {
                // The DBA change handler is attached once and detached in OnManagedDispose. The
                // dropdown's OnAppearing is called only at that same first time.
                this.sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
                
                this.sideMenuDBADropdownViewModel.DropdownViewModel.OnAppearing();
                OnDBAChangedBoundOnce = true;

                if(Device.RuntimePlatform == Device.iOS)
                {
                    RefreshNavBar();
                }
            }


            // The flag starts true, so the first appearing loads data. It is cleared only after
            // the load has finished.
            if (shouldLoadDataInOnAppearing)
            {
                await LoadCustomers();
                shouldLoadDataInOnAppearing = false;
            }

            if(stateAftreCreatedCustomerNewTransaction != null)
            {
                // The state is cleared before opening details, so a later appearing does not open
                // them again. When ShouldShowTransactionHistory is false, the state stays stored.
                if (stateAftreCreatedCustomerNewTransaction.ShouldShowTransactionHistory)
                {
                    var customer = stateAftreCreatedCustomerNewTransaction.Customer;
                    stateAftreCreatedCustomerNewTransaction = null;

                    OpenCustomerDetails(customer);
                }
                
            }
        }

        StateAftreCreatedCustomerNewTransaction stateAftreCreatedCustomerNewTransaction = null;

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            BubblesViewModel.OnAfterBubbleRemove -= OnFilterRemoveHandler;
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();

            this.sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
        }

        async void DropdownViewModel_OnDbaChanged()
        {
            // When another page is on top, the stack is popped back to this page with the reload
            // flag set, so the next OnAppearing fetches data for the new DBA.
            if (!NavPage.IsLastPageOnStack(typeof(CustomersPage)))
            {
                this.shouldLoadDataInOnAppearing = true;                
                await NavPage.PopToProviderAsync<CustomersViewModel>();
                await Task.Delay(300);
                RefreshNavBar();
            }
            else
            {
                RefreshNavBar();
                // When this page is already on top, Android reloads on its next OnAppearing, while
                // iOS reloads right away without awaiting the call.
                if (Device.RuntimePlatform == "Android")
                {
                    shouldLoadDataInOnAppearing = true;
                }

                if (Device.RuntimePlatform == Device.iOS)
                {
                    LoadCustomers();
                }
            }
        }

        async void OnFilterRemoveHandler(Bubble2<CustomerFilterType> removedBubble)
        {
            // The badge count is taken from the remaining bubbles, this view model is passed to
            // NavPage.SetState, and the list then reloads with the reduced filter.
            SetNumOfFiltersAndNotify(BubblesViewModel?.Bubbles?.Count ?? 0);
            await LoadCustomers();
        }


        void SetNumOfFiltersAndNotify(int value)
        {
            SetNumOfFilters(value);
            NavPage.SetState(this, true);
        }

        void SetNumOfFilters(int value)
        {
            // Zero or a negative count becomes null, which hides the badge.
            if(value > 0)
            {
                appliedFiltersCount = value;
            }
            else
            {
                appliedFiltersCount = null;
            }            
        }

        #endregion
    }
}
