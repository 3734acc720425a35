/*
 * Keeps the history list in step with the transaction service. LoadTransactions clears the list
 * and fetches the first page for DateFilter and the filter built from the bubbles, keeping the
 * answer in lastRequest. LoadMoreTransactionHistory hands lastRequest back to fetch the next page
 * and inserts its rows ahead of a spinner row. Every change to Transactions raises the counts and
 * totals again. A removed bubble, cleared filters, a new date range or a new DBA reloads at once;
 * a changed filter page or a void reloads on the next OnAppearing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The transaction history list: a date range, filter bubbles, pages of transactions with a
    /// "load more" row, pull to refresh, and the totals of what is loaded.
    /// </summary>
    public class TransactionHistoryViewModel : BaseViewModel
    {
        readonly ITransactionService transactionService;
        readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;
        /// <summary>
        /// Records per page; 0 or below loads the whole range at once (batch details ask so).
        /// </summary>
        readonly int maxRecords;

        /// <summary>
        /// The last kept page's answer, handed back to continue from it. It is null until a first
        /// page loads and after a failed first page, and LoadMoreTransactionHistory does nothing
        /// while it is null.
        /// </summary>
        LastHistoryRequest lastRequest;
        HistoryDate _dateFilter;
        bool _isRefreshing;
        bool _isLoading;
        bool _hasMore;
        bool _loaded;
        /// <summary>
        /// Starts true so the first appearance loads; cleared once used and set again by
        /// OnWillBecomeVisibleAfterPop.
        /// </summary>
        bool shouldLoadDataInOnAppearing = true;
        /// <summary>
        /// Makes sure the DBA handler is attached only once over all appearances, and is detached
        /// on dispose only if it was attached.
        /// </summary>
        bool OnDBAChangedBoundOnce;
        /// <summary>
        /// Null means no indicator; SetNumOfFilters turns 0 or less into null.
        /// </summary>
        int? appliedFiltersCount;
        Command _refreshCommand;
        Command _clearFiltersCommand;
        Command _openDatePickerCommand;
        ObservableCollectionFast<BindableOptionsViewItem> _datePickerValues;

        public TransactionHistoryViewModel(ITransactionService transactionService,
            FilterBubblesViewModel bubblesViewModel,
            SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel,
            HistoryDate historyDate = HistoryDate.Unknown,
            TransactionHistoryRecordsArgs recordsArgs = null)
        {
            this.transactionService = transactionService;
            this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
            BubblesViewModel = bubblesViewModel;
            // Unknown becomes Today.
            _dateFilter = historyDate == HistoryDate.Unknown ? HistoryDate.Today : historyDate;
            // 20 per page when no records args are given.
            maxRecords = recordsArgs?.MaxRecords ?? 20;
            Transactions = new ObservableCollectionFast<BindableTransaction>();
            // Any add, remove, clear or replace raises all the derived count and total properties.
            Transactions.CollectionChanged += (s, e) => RaiseListChanged();
            // The indicator starts from the bubbles already present.
            SetNumOfFilters(BubblesViewModel.Bubbles.Count);
        }

        public ObservableCollectionFast<BindableTransaction> Transactions { get; }

        public FilterBubblesViewModel BubblesViewModel { get; }

        public HistoryDate DateFilter
        {
            get => _dateFilter;
            set
            {
                SetProperty(ref _dateFilter, value);
                // CurrentDateSortDisplay is derived from DateFilter, so it is raised by hand here.
                RaisePropertyChanged(nameof(CurrentDateSortDisplay));
            }
        }

        public string CurrentDateSortDisplay => DateFilter.TransactionHistoryDateLocalization();

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                // Only when SetProperty reports a change. Ending a refresh is what lets NoData and
                // ResultsFound show.
                if (SetProperty(ref _isRefreshing, value))
                    RaiseListChanged();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public bool HasMore
        {
            get => _hasMore;
            set
            {
                if (SetProperty(ref _hasMore, value))
                    RaiseListChanged();
            }
        }

        /// <summary>
        /// Item rows only; the load-more row never counts.
        /// </summary>
        IEnumerable<BindableTransaction> Items => Transactions.Where(t => t.IsItem);

        /// <summary>
        /// False before the first load ends and during a refresh, so the empty state does not show
        /// while data is coming.
        /// </summary>
        public bool NoData => _loaded && !IsRefreshing && !Items.Any();

        public bool ResultsFoundVisible => _loaded && !IsRefreshing;

        public string ResultsFound
        {
            get
            {
                var count = Items.Count();
                // Example: 1 item and no more pages gives "1 Result"; 20 items with more pages
                // gives "20 Results+".
                return string.Format("{0} Result{1}{2}", count, count != 1 ? "s" : "", HasMore ? "+" : "");
            }
        }

        /// <summary>
        /// Totals are shown once the whole range is loaded; voided transactions do not count.
        /// </summary>
        public bool TotalVisible => ResultsFoundVisible && !HasMore && Items.Any();

        /// <summary>
        /// Only approved, not voided items feed the totals and TotalCount.
        /// </summary>
        IEnumerable<BindableTransaction> Counted => Items.Where(t => !t.IsVoid && t.Status == TransactionHistoryStatus.Approved);

        public string TotalText => CurrentDateSortDisplay;

        /// <summary>
        /// Example: approved 10.00 and 5.50 plus a voided 3.00 sums to 15.5, which is passed to
        /// AmountRule.
        /// </summary>
        public string TotalAmount => DomainRuleEnforcer.AmountRule(Counted.Sum(t => t.AmountValue));

        public int TotalCount => Counted.Count();

        /// <summary>
        /// Passed to every mapped item. The fee and net totals are still computed and raised.
        /// </summary>
        public bool IsProcessingFeeAndNetSaleVisible => false;

        public string TotalProcessingFee => DomainRuleEnforcer.AmountRule(Counted.Sum(t => t.ProcessingFee));

        public string TotalNetSale => DomainRuleEnforcer.AmountRule(Counted.Sum(t => t.NetSale));

        void RaiseListChanged()
        {
            // IsLoading is not in this list; it raises its own change.
            foreach (var name in new[] { nameof(NoData), nameof(ResultsFound), nameof(ResultsFoundVisible), nameof(TotalVisible),
                nameof(TotalText), nameof(TotalAmount), nameof(TotalCount), nameof(TotalProcessingFee), nameof(TotalNetSale) })
                RaisePropertyChanged(name);
        }

        /// <summary>
        /// A full reload; LoadTransactions returns at once if one is already running.
        /// </summary>
        public Command RefreshCommand => _refreshCommand ?? (_refreshCommand = new Command(async () => await LoadTransactions()));

        public Command ClearFiltersCommand => _clearFiltersCommand ?? (_clearFiltersCommand = new Command(async () =>
        {
            BubblesViewModel.Bubbles.Clear();
            // Sets the indicator to none before reloading without filters.
            SetNumOfFiltersAndNotify(0);
            await LoadTransactions();
        }));

        public Command OpenDatePickerCommand => _openDatePickerCommand ?? (_openDatePickerCommand = new Command(HandleOpenDatePicker));

        /// <summary>
        /// Loads the first page of the range with the current filters, replacing the list.
        /// </summary>
        public async Task LoadTransactions()
        {
            // A second trigger while a load runs returns here, so two first-page loads never
            // overlap.
            if (IsRefreshing) return;
            try
            {
                IsRefreshing = true;
                // The reset comes before the fetch. Clearing the list also drops a pending
                // load-more spinner, which tells LoadMoreTransactionHistory to throw its page
                // away.
                Transactions.Clear();
                lastRequest = null;
                HasMore = false;
                var filter = BubblesViewModel.ProduceFilter();
                // Runs off the UI thread. A null last request asks for the first page.
                var outcome = await Task.Run(async () =>
                    await transactionService.GetTransactionHistory(DateFilter, null, filter, CancellationToken.None, maxRecords, TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV));
                // Set on failure too, so NoData shows after an error.
                _loaded = true;
                if (outcome.IsSuccess)
                {
                    lastRequest = outcome.Data;
                    HasMore = outcome.Data.HasMore;
                    // The list gets a trailing load-more row only when the answer has more pages.
                    Transactions.ReplaceWith(Map(outcome.Data.Items, HasMore));
                }
                else
                {
                    // On failure the list stays empty and lastRequest stays null.
                    await DisplayAlert("Transactions", outcome.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                LogError(e);
                await DisplayAlert("Transactions", "An error occurred while fetching transactions", "Ok");
            }
            finally
            {
                // In finally so a failed load still ends the refresh and raises the list
                // properties.
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Appends the next page, continuing from the oldest transaction shown; does nothing while a
        /// load runs or when the range has no more.
        /// </summary>
        public async void LoadMoreTransactionHistory()
        {
            // Skips when no pages remain, while any load runs, or before a first page exists.
            if (!HasMore || IsRefreshing || IsLoading || lastRequest == null) return;

            // A new spinner instance whose identity is checked after the request and removed in
            // finally.
            var loadMoreItem = BindableTransaction.AsLoadMore();
            loadMoreItem.IsLoading = true;
            try
            {
                IsLoading = true;
                // Removes the tappable load-more rows so the spinner is the only trailing row.
                foreach (var row in Transactions.Where(t => t.ViewType == BindableTransaction.ViewTypeValue.LoadMore).ToList())
                    Transactions.Remove(row);
                Transactions.Add(loadMoreItem);
                var filter = BubblesViewModel.ProduceFilter();
                // Handing back lastRequest continues the range from the previous page.
                var outcome = await Task.Run(async () =>
                    await transactionService.GetTransactionHistory(DateFilter, lastRequest, filter, CancellationToken.None, maxRecords, TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV));
                // A reload during this request clears the list and its placeholder, so the page
                // is only kept while the placeholder is still there.
                if (outcome.IsSuccess && Transactions.Contains(loadMoreItem))
                {
                    // The next page ends at the oldest shown transaction, so that one comes again.
                    var shown = new HashSet<string>(Items.Select(t => t.ReferenceNumber));
                    // Example: shown references A, B, C and a page of C, D, E inserts only D and
                    // E.
                    var mapped = Map(outcome.Data.Items, false).Where(t => !shown.Contains(t.ReferenceNumber));
                    // The continuation point moves only when the page is kept.
                    lastRequest = outcome.Data;
                    foreach (var item in mapped)
                        Transactions.Insert(Transactions.Count - 1, item);
                    // Read after the rows are in, so the finally block knows whether a load-more
                    // row is needed.
                    HasMore = outcome.Data.HasMore;
                }
                else if (!outcome.IsSuccess)
                {
                    // A failed page keeps the shown rows and the old lastRequest, so a later tap
                    // asks for the same page.
                    await DisplayAlert("Transactions", outcome.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged here; no alert is shown, unlike LoadTransactions.
                LogError(e);
            }
            finally
            {
                // Runs in every case; if a reload already cleared the spinner, nothing is removed.
                Transactions.Remove(loadMoreItem);
                IsLoading = false;
                // Adds a tappable row only when more pages remain and none is there, so a row
                // added by a reload's Map is not doubled.
                if (HasMore && !Transactions.Any(t => t.ViewType == BindableTransaction.ViewTypeValue.LoadMore))
                    Transactions.Add(BindableTransaction.AsLoadMore(LoadMoreTransactionHistory));
            }
        }

        /// <summary>
        /// Item rows, and a trailing "load more" row when more pages exist.
        /// </summary>
        List<BindableTransaction> Map(IEnumerable<TransactionHistory> items, bool withLoadMore)
        {
            // A null item list maps to no rows.
            var list = (items ?? Enumerable.Empty<TransactionHistory>())
                .Select(e => BindableTransaction.AsItem(e, true, IsProcessingFeeAndNetSaleVisible)).ToList();
            if (withLoadMore)
                list.Add(BindableTransaction.AsLoadMore(LoadMoreTransactionHistory));
            return list;
        }

        #region Date picker

        ObservableCollectionFast<BindableOptionsViewItem> DatePickerValues
        {
            get
            {
                if (_datePickerValues == null)
                {
                    // The seven ranges the picker offers, each with its display text.
                    var values = new[] { HistoryDate.Today, HistoryDate.Yesterday, HistoryDate.Last7Days, HistoryDate.ThisMonth,
                        HistoryDate.Last30Days, HistoryDate.Last60Days, HistoryDate.Last90Days }
                        .ToDictionary(d => d, d => d.TransactionHistoryDateLocalization());
                    // Built once and reused, so the selection marker persists between openings.
                    _datePickerValues = OptionsViewModel.Generate(values);
                    // Marks the current range; no mark if DateFilter is not among the seven.
                    _datePickerValues.FirstOrDefault(e => e.Value is HistoryDate option && option == DateFilter)?.Select();
                }
                return _datePickerValues;
            }
        }

        async void HandleOpenDatePicker()
        {
            var vm = new OptionsViewModel("Filter Date", false, DatePickerValues, false, "Apply")
            {
                OptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(i => HandleDateOptionClick(i.FirstOrDefault())),
                CloseOptionsCommand = new Command(async () => await NavPage.PopProviderModalAsync(true))
            };
            await NavPage.PushProviderModalAsync(new OptionsView(vm), true);
        }

        async void HandleDateOptionClick(BindableOptionsViewItem newClick)
        {
            // Null and separator picks are ignored and the modal stays open.
            if (newClick == null || newClick.IsSeparator) return;
            // Closed before the comparison, so picking the current range just closes the picker.
            await NavPage.PopProviderModalAsync(true);
            if (DateFilter == (HistoryDate)newClick.Value) return;

            // Moves the mark from the old range to the new one; Refresh redraws the list.
            DatePickerValues.FirstOrDefault(e => e.Value is HistoryDate d && d == DateFilter)?.Unselect();
            newClick.Select();
            DatePickerValues.Refresh();
            // The setter raises the display text before the reload uses the new range.
            DateFilter = (HistoryDate)newClick.Value;
            await LoadTransactions();
        }

        #endregion

        #region Nav bar

        /// <summary>
        /// Null when the dropdown or its view model is missing.
        /// </summary>
        public override string LeftText => sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;

        public override Color LeftTextColor => Colors.Gray1;

        public override bool LeftTextAllCaps => false;

        public override EventHandler LeftTextClick => Handle_DBADropdownClick;

        public override string LeftIcon => Images.ArrowDown;

        public override Color LeftIconColor => Colors.DefaultRed;

        public override EventHandler LeftIconClick => Handle_DBADropdownClick;

        void Handle_DBADropdownClick(object sender, EventArgs e)
        {
            // Shares the side menu's DBA view model, whose change event this page handles.
            NavPage.PushProviderModalAsync(new DBADropdownPopupPage(sideMenuDBADropdownViewModel), true);
        }

        public override string RightIcon => "open_filter.png";

        public override Color RightIconColor => Colors.Gray8;

        public override EventHandler RightIconClick => OpenFilters;

        public override IOneDigitIndicator RightIconIndicator
        {
            get
            {
                // No filters, no indicator.
                if (appliedFiltersCount == null) return null;
                var indicator = NavFactory.CreateOneDigitIndicator();
                indicator.Digit = appliedFiltersCount.Value;
                indicator.Position = IndicatorPosition.TopRight;
                return indicator;
            }
        }

        async void OpenFilters(object sender, EventArgs e)
        {
            // Opens the filters page; what it reports on return is read in
            // OnWillBecomeVisibleAfterPop.
            ResolveViewModel<HistoryFiltersViewModel>(out var vm);
            await NavPage.PushProviderAsync(PageResolver.Resolve(vm));
        }

        /// <summary>
        /// Example: 0 gives null and no indicator; 3 gives 3.
        /// </summary>
        void SetNumOfFilters(int value) => appliedFiltersCount = value > 0 ? value : null;

        void SetNumOfFiltersAndNotify(int value)
        {
            SetNumOfFilters(value);
            // Unlike SetNumOfFilters, also hands the page to NavPage.SetState after the count
            // changes.
            NavPage.SetState(this, true);
        }

        #endregion

        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            if (data is HistoryFiltersViewModel.PageExitState exitState)
            {
                // Reloads on the next appearance only when the filter page says its state changed.
                shouldLoadDataInOnAppearing = exitState.StateChanged;
                SetNumOfFilters(exitState.NumberOfAppliedFilters);
            }
            // A void closes the details with this, as the transaction changed.
            if (data is ExitState exit && exit.RefreshData)
                shouldLoadDataInOnAppearing = true;
        }

        /// <summary>
        /// The bubble handler is attached on each appearance and detached in OnDisappearing, so it
        /// is never attached twice.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            BubblesViewModel.OnAfterBubbleRemove += OnFilterRemoveHandler;

            // Attached once for the view model's life; OnManagedDispose detaches it.
            if (!OnDBAChangedBoundOnce && sideMenuDBADropdownViewModel?.DropdownViewModel != null)
            {
                sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
                sideMenuDBADropdownViewModel.DropdownViewModel.OnAppearing();
                OnDBAChangedBoundOnce = true;
            }

            if (shouldLoadDataInOnAppearing)
            {
                // Cleared before awaiting so a second appearance during the load does not start
                // another.
                shouldLoadDataInOnAppearing = false;
                await LoadTransactions();
            }
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            BubblesViewModel.OnAfterBubbleRemove -= OnFilterRemoveHandler;
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            // Only detaches what OnAppearing attached.
            if (OnDBAChangedBoundOnce)
                sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
        }

        async void DropdownViewModel_OnDbaChanged()
        {
            // The nav bar's left text shows the new company name before the list reloads for it.
            RefreshNavBar();
            await LoadTransactions();
        }

        async void OnFilterRemoveHandler(Bubble2<HistoryFilterType> removedBubble)
        {
            // Counts the bubbles left after the removal.
            SetNumOfFiltersAndNotify(BubblesViewModel.Bubbles.Count);
            await LoadTransactions();
        }
    }
}
