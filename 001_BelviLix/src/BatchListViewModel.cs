/*
 * View model for a batch list screen with two tabs, closed batches and open batches. Each tab
 * keeps its own collection, search text, date range, reference number, refreshing flag and
 * graphical summary. On first appearance it subscribes to DBA changes, loads user settings to pick
 * the default tab, and then loads the active tab. Closed batches come straight from the batch
 * service, sorted newest first. Open batches combine the last hour of in-process transactions with
 * the batch list. Overlapping loads are resolved with a random per-load token, so only the most
 * recent load writes its results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Autofac.Core;

using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data;

using Xamarin.Forms;

namespace BelviLix
{
    public class BatchListViewModel : BaseViewModel
    {
        private readonly IBatchService batchService;
        private readonly ITransactionService transactionService;
        private readonly ISettingService settingService;
        private readonly IInternetConnectivityService internetConnectivityService;
        private readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;
        /// <summary>
        /// Set once OnAppearing has subscribed to the DBA dropdown's change event, so later
        /// appearances do not subscribe again.
        /// </summary>
        private bool OnDBAChangedBoundOnce;
        /// <summary>
        /// Starts true so the first OnAppearing loads data. On Android a DBA change sets it again,
        /// which moves the reload to the next appearance. OnAppearing clears it before loading.
        /// </summary>
        private bool shouldLoadDataOnAppearing;

        private bool _isBatchListViewVisible;
        private bool _isOptionsPopupOpen;
        private bool _openSummaryBreakdownByCardEnabled;
        private bool _isClosedBatchesRefreshing;
        private bool _isOpenBatchesRefreshing;
        /// <summary>
        /// True while a load started by InternalLoadRefreshing or a tab toggle is running.
        /// HandleRefresh returns early while it is set, so a pull-to-refresh does not start a
        /// second overlapping load.
        /// </summary>
        private bool debounceRefresh;
        private ObservableCollectionFast<BindableBatch> _closedBatches;
        private ObservableCollectionFast<BindableBatch> _openBatches;
        private double _numOfResults;
        private string _closedBatchRefNum;
        private string _openBatchRefNum;
        private bool _isClosedBathces;
        private BatchesDateRangeType _closedBatchesDateRange;
        private BatchesDateRangeType _openedBatchesDateRange;
        private ObservableCollectionFast<BindableOptionsViewItem> _datePickerValues;
        private string _searchClosedBatch;
        private string _searchOpenBatch;
        /// <summary>
        /// Set only when a closed-batch load finds a newer load has taken over. It is read through
        /// WasCanceledClosedBatches, whose getter clears it.
        /// </summary>
        private bool _wasCanceledClosedBatches;
        private bool _wasCanceledOpenBatches;

        /// <summary>
        /// Load token, a fresh Random.Next value per load. A load keeps a copy and applies its
        /// results only if the field still holds that copy after its awaits.
        /// </summary>
        private int numOfClosedBatchesLoad = 0;
        private int numOfOpenBatchesLoad = 0;
        private BatchGraphicalSummaryViewModel _closedBatchesGraphicalSummaryViewModel;
        private BatchGraphicalSummaryViewModel _openBatchesGraphicalSummaryViewModel;

        /// <summary>
        /// True until the first OnAppearing has loaded user settings. Those settings decide which
        /// tab is shown by default.
        /// </summary>
        private bool shouldLoadUserSettings;

        private Random _rand = new Random();

        /// <summary>
        /// Invoked, with a null check at every call site, to hide the options popup before
        /// navigation, search, refresh and similar actions.
        /// </summary>
        public Func<Task> HideOptionPopupDelegate;
        public Func<Task> ShowOptionPopupDelegate;

        public BatchListViewModel(
            IBatchService batchService,
            ITransactionService transactionService,
            SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel,
            ISettingService settingService,
            IInternetConnectivityService internetConnectivityService)
        {
            this.batchService = batchService;
            this.transactionService = transactionService;
            this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
            this.settingService = settingService;
            this.internetConnectivityService = internetConnectivityService;

            ClosedBatches = new ObservableCollectionFast<BindableBatch>();
            OpenBatches = new ObservableCollectionFast<BindableBatch>();
            shouldLoadUserSettings = true;
            IsClosedBatches = true;
            ClosedBachesDateRange = BatchesDateRangeType.LastMonth;
            OpenBatchesDateRange = BatchesDateRangeType.ThisMonth;
            shouldLoadDataOnAppearing = true;
            IsOptionsPopupOpen = false;

            IsBatchListViewVisible = true;
            RefreshCommand = new Xamarin.Forms.Command(() => HandleRefresh());
            SelectClosedBatchesCommand = new Xamarin.Forms.Command(async () => await HandleToggleClosedOpenBatches(true));
            SelectOpenBatchesCommand = new Xamarin.Forms.Command(async () => await HandleToggleClosedOpenBatches(false));
            CloseDatePicker = new Xamarin.Forms.Command(() => HandleCloseDatePicker());
            // The picker sends a list of selected items, and only the first item is handled.
            DateOptionSelectedCommand = new Xamarin.Forms.Command<List<BindableOptionsViewItem>>((i) => HandleDateOptionClick(i.FirstOrDefault()));
            OpenDatePickerCommand = new Xamarin.Forms.Command(() => HandleOpenDatePicker());
            SearchCommand = new Xamarin.Forms.Command<string>((i) => HandleBatchSearch(i));
            ClearSearchCommand = new Xamarin.Forms.Command(() => HandleBatchSearch(string.Empty));
            // Once CanExecute is re-evaluated, OpenSummaryBreakdownByCardCommand_ExecuteChanged
            // copies the result into OpenSummaryBreakdownByCardEnabled for binding.
            OpenSummaryBreakdownByCardCommand = new Xamarin.Forms.Command(HandleOpenSummaryBreakdownByCard, new Func<bool>(() => CanExecuteOpenSummaryBreakdownByCard()));
            OpenCloseCurrentBatchCommand = new Xamarin.Forms.Command(HandleOpenCloseBatch);

            OpenSummaryBreakdownByCardCommand.CanExecuteChanged += OpenSummaryBreakdownByCardCommand_ExecuteChanged;
            PropertyChanged += BatchListViewModel_PropertyChanged;

            // Both summaries start from totals over empty lists. The bool argument is false for
            // the closed tab and true for the open tab. The handler refreshes the totals after
            // each load.
            ClosedBatchesGraphicalSummaryViewModel = new BatchGraphicalSummaryViewModel(ClosedBatches.Select(p => p.originBatch).ToList().CalculateTotalBatch(), false, ClosedBachesDateRange);
            OpenBatchesGraphicalSummaryViewModel = new BatchGraphicalSummaryViewModel(OpenBatches.Select(p => p.originBatch).ToList().CalculateTotalBatch(), true, OpenBatchesDateRange);
        }

        /// <summary>
        /// Switches between list and graph modes. Every derived visibility property is re-raised
        /// because each one reads this flag.
        /// </summary>
        public bool IsBatchListViewVisible
        {
            get => _isBatchListViewVisible;
            set
            {
                SetProperty(ref _isBatchListViewVisible, value);

                RaisePropertyChanged(nameof(NoData));
                RaisePropertyChanged(nameof(IsOpenBatchesGraphicalViewVisible));
                RaisePropertyChanged(nameof(IsClosedBatchesGraphicalViewVisible));
                RaisePropertyChanged(nameof(IsClosedBatchesListViewVisible));
                RaisePropertyChanged(nameof(IsOpenBatchesListViewVisible));

                NavPage.SetState(this);
            }
        }

        /// <summary>
        /// For any tab and mode, at most one of these four views is visible. The graph views also
        /// hide while their tab refreshes. Example: graph mode, closed tab, refreshing: all four
        /// are false until the load ends.
        /// </summary>
        public bool IsClosedBatchesGraphicalViewVisible => !IsBatchListViewVisible && IsClosedBatches && !IsClosedBatchesRefreshing;

        public bool IsOpenBatchesGraphicalViewVisible => !IsBatchListViewVisible && !IsClosedBatches && !IsOpenBatchesRefreshing;

        public bool IsClosedBatchesListViewVisible => IsBatchListViewVisible && IsClosedBatches;

        public bool IsOpenBatchesListViewVisible => IsBatchListViewVisible && !IsClosedBatches;

        /// <summary>
        /// Gray while a search is active, which marks the list/graph toggle as unavailable.
        /// HandleListGraphIconClick refuses to switch to graph mode in that case.
        /// </summary>
        private Color ListGraphIconColor
        {
            get
            {
                if (IsBatchSearched)
                {
                    return Colors.Gray8;
                }
                else
                {
                    return Colors.DefaultRed;
                }
            }
        }

        public bool IsOptionsPopupOpen
        {
            get => _isOptionsPopupOpen;
            set
            {
                SetProperty(ref _isOptionsPopupOpen, value);
                NavPage.SetState(this);
            }
        }

        public bool OpenSummaryBreakdownByCardEnabled
        {
            get => _openSummaryBreakdownByCardEnabled;
            set => SetProperty(ref _openSummaryBreakdownByCardEnabled, value);
        }

        /// <summary>
        /// Reports the refreshing flag of the active tab only, so a load running on the hidden tab
        /// does not show a spinner here.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                if (IsClosedBatches)
                {
                    return IsClosedBatchesRefreshing;
                }
                else
                {
                    return IsOpenBatchesRefreshing;
                }
            }
        }

        /// <summary>
        /// SetProperty's result gates the dependent notifications, so they fire only on a real
        /// change. The summary command's CanExecute is re-evaluated because it returns false while
        /// refreshing.
        /// </summary>
        public bool IsClosedBatchesRefreshing
        {
            get => _isClosedBatchesRefreshing;
            set
            {
                if (SetProperty(ref _isClosedBatchesRefreshing, value))
                {
                    RaisePropertyChanged(nameof(IsRefreshing));
                    RaisePropertyChanged(nameof(NoData));
                    RaisePropertyChanged(nameof(ResultsFoundVisible));
                    RaisePropertyChanged(nameof(IsClearSearchVisible));
                    RaisePropertyChanged(nameof(IsClosedBatchesGraphicalViewVisible));
                    OpenSummaryBreakdownByCardCommand?.ChangeCanExecute();
                }
            }
        }

        public bool IsOpenBatchesRefreshing
        {
            get => _isOpenBatchesRefreshing;
            set
            {
                if (SetProperty(ref _isOpenBatchesRefreshing, value))
                {
                    RaisePropertyChanged(nameof(IsRefreshing));
                    RaisePropertyChanged(nameof(NoData));
                    RaisePropertyChanged(nameof(ResultsFoundVisible));
                    RaisePropertyChanged(nameof(IsClearSearchVisible));
                    RaisePropertyChanged(nameof(IsOpenBatchesGraphicalViewVisible));
                    OpenSummaryBreakdownByCardCommand?.ChangeCanExecute();
                }
            }
        }

        /// <summary>
        /// False while loading and in graph mode. Otherwise it is true when the active tab has no
        /// items.
        /// </summary>
        public bool NoData
        {
            get
            {
                if (IsRefreshing || !IsBatchListViewVisible) return false;
                return !HasBatches();
            }
        }

        public ObservableCollectionFast<BindableBatch> ClosedBatches
        {
            get => _closedBatches;
            set => SetProperty(ref _closedBatches, value);
        }

        public ObservableCollectionFast<BindableBatch> OpenBatches
        {
            get => _openBatches;
            set => SetProperty(ref _openBatches, value);
        }

        /// <summary>
        /// Count of the active tab's items, excluding load-more placeholders.
        /// BatchListViewModel_PropertyChanged recomputes it on every property change.
        /// </summary>
        private double NumOfResults
        {
            get => _numOfResults;
            set
            {
                if (SetProperty(ref _numOfResults, value))
                {
                    RaisePropertyChanged(nameof(ResultsFound));
                }
            }
        }

        public string ResultsFound
        {
            get
            {
                // Example: 1 gives "1 Result". 3 with a reference number of 42 gives "3 Results
                // (#42)". An empty or null reference number adds no suffix.
                string resultsFound = $"{NumOfResults} Result{(NumOfResults != 1 ? "s" : "")}";
                string batchRefNum = IsClosedBatches ? ClosedBatchRefNum : OpenBatchRefNum;
                if (!string.IsNullOrEmpty(batchRefNum))
                {
                    resultsFound = $"{resultsFound} (#{batchRefNum})";
                }
                return resultsFound;
            }
        }

        public string ClosedBatchRefNum
        {
            // ResultsFound is raised even when the value did not change, because the text also
            // depends on which tab is active.
            get => _closedBatchRefNum; set
            {
                SetProperty(ref _closedBatchRefNum, value);
                RaisePropertyChanged(nameof(ResultsFound));
            }
        }

        public string OpenBatchRefNum
        {
            get => _openBatchRefNum; set
            {
                SetProperty(ref _openBatchRefNum, value);
                RaisePropertyChanged(nameof(ResultsFound));
            }
        }

        public bool ResultsFoundVisible
        {
            get
            {
                if (IsRefreshing) return false;
                return true;
            }
        }

        /// <summary>
        /// Almost every derived property depends on the active tab, so all of them are re-raised
        /// here, without checking whether the value changed.
        /// </summary>
        public bool IsClosedBatches
        {
            get => _isClosedBathces;
            set
            {
                SetProperty(ref _isClosedBathces, value);
                RaisePropertyChanged(nameof(IsRefreshing));
                RaisePropertyChanged(nameof(NoData));
                RaisePropertyChanged(nameof(BatchesDateRange));
                RaisePropertyChanged(nameof(IsClearSearchVisible));
                RaisePropertyChanged(nameof(IsBatchSearched));
                RaisePropertyChanged(nameof(IsOpenBatchesGraphicalViewVisible));
                RaisePropertyChanged(nameof(IsClosedBatchesGraphicalViewVisible));
                RaisePropertyChanged(nameof(IsClosedBatchesListViewVisible));
                RaisePropertyChanged(nameof(IsOpenBatchesListViewVisible));
                RaisePropertyChanged(nameof(ResultsFound));
                RaisePropertyChanged(nameof(ResultsFoundVisible));
                OpenSummaryBreakdownByCardCommand?.ChangeCanExecute();
                NavPage.SetState(this);
            }
        }

        public BatchesDateRangeType ClosedBachesDateRange
        {
            get => _closedBatchesDateRange;
            set
            {
                SetProperty(ref _closedBatchesDateRange, value);
                RaisePropertyChanged(nameof(BatchesDateRange));
            }
        }

        public BatchesDateRangeType OpenBatchesDateRange
        {
            get => _openedBatchesDateRange;
            set
            {
                SetProperty(ref _openedBatchesDateRange, value);
                RaisePropertyChanged(nameof(BatchesDateRange));
            }
        }

        /// <summary>
        /// Localized label of the active tab's date range.
        /// </summary>
        public string BatchesDateRange
        {
            get
            {
                if (IsClosedBatches)
                {
                    return ClosedBachesDateRange.BatchDateRangeLocalization();
                }
                return OpenBatchesDateRange.BatchDateRangeLocalization();
            }
        }

        public ObservableCollectionFast<BindableOptionsViewItem> DatePickerValues
        {
            get
            {
                // Built once on first access from the seven ranges. It preselects the entry
                // matching ClosedBachesDateRange, so that range must be one of the seven or First
                // throws. Only the closed tab's range drives this list.
                if (_datePickerValues == null)
                {
                    Dictionary<BatchesDateRangeType, string> values = new Dictionary<BatchesDateRangeType, string>
                    {
                        { BatchesDateRangeType.Today, BatchesDateRangeType.Today.BatchDateRangeLocalization()},
                        { BatchesDateRangeType.Yesterday, BatchesDateRangeType.Yesterday.BatchDateRangeLocalization()},
                        { BatchesDateRangeType.CurrentWeek, BatchesDateRangeType.CurrentWeek.BatchDateRangeLocalization()},
                        { BatchesDateRangeType.LastWeek, BatchesDateRangeType.LastWeek.BatchDateRangeLocalization()},
                        { BatchesDateRangeType.ThisMonth, BatchesDateRangeType.ThisMonth.BatchDateRangeLocalization()},
                        { BatchesDateRangeType.LastMonth, BatchesDateRangeType.LastMonth.BatchDateRangeLocalization()},
                        { BatchesDateRangeType.Last30Days, BatchesDateRangeType.Last30Days.BatchDateRangeLocalization()},
                    };
                    _datePickerValues = OptionsViewModel.Generate(values);
                    _datePickerValues.First(e => e.Value is BatchesDateRangeType b && b == ClosedBachesDateRange).Select();
                }
                return _datePickerValues;
            }
        }


        /// <summary>
        /// Each tab keeps its own search text, so switching tabs restores that tab's filter.
        /// </summary>
        public string SearchClosedBatch
        {
            get => _searchClosedBatch;
            set
            {
                SetProperty(ref _searchClosedBatch, value);
                RaisePropertyChanged(nameof(IsClearSearchVisible));
                RaisePropertyChanged(nameof(IsBatchSearched));
                NavPage.SetState(this);
            }
        }

        public string SearchOpenBatch
        {
            get => _searchOpenBatch;
            set
            {
                SetProperty(ref _searchOpenBatch, value);
                RaisePropertyChanged(nameof(IsClearSearchVisible));
                RaisePropertyChanged(nameof(IsBatchSearched));
                NavPage.SetState(this);
            }
        }

        /// <summary>
        /// Whitespace-only search text counts as no search.
        /// </summary>
        private bool IsBatchSearched
        {
            get
            {
                if (IsClosedBatches)
                {
                    return !string.IsNullOrWhiteSpace(SearchClosedBatch);
                }
                return !string.IsNullOrWhiteSpace(SearchOpenBatch);
            }
        }

        public bool IsClearSearchVisible
        {
            get
            {
                if (IsRefreshing)
                {
                    return false;
                }
                return IsBatchSearched;
            }
        }

        /// <summary>
        /// Read-and-clear getter: reading it resets the flag, so each cancellation is seen by
        /// exactly one finally block. Example: load A takes token 5, then load B takes token 9. A
        /// finishes, sees 9 and sets the flag. A's finally reads true and leaves the spinner on.
        /// B's finally reads false and turns it off.
        /// </summary>
        private bool WasCanceledClosedBatches
        {
            get
            {
                var wasCanceledClosedBatches = _wasCanceledClosedBatches;
                _wasCanceledClosedBatches = false;
                return wasCanceledClosedBatches;
            }
            set { _wasCanceledClosedBatches = value; }
        }

        private bool WasCanceledOpenBatches
        {
            get
            {
                var wasCanceledOpenBatches = _wasCanceledOpenBatches;
                _wasCanceledOpenBatches = false;
                return wasCanceledOpenBatches;
            }
            set { _wasCanceledOpenBatches = value; }
        }

        public BatchGraphicalSummaryViewModel ClosedBatchesGraphicalSummaryViewModel
        {
            get => _closedBatchesGraphicalSummaryViewModel;
            set => SetProperty(ref _closedBatchesGraphicalSummaryViewModel, value);
        }

        public BatchGraphicalSummaryViewModel OpenBatchesGraphicalSummaryViewModel
        {
            get => _openBatchesGraphicalSummaryViewModel;
            set => SetProperty(ref _openBatchesGraphicalSummaryViewModel, value);
        }

        public Xamarin.Forms.Command RefreshCommand { get; }
        public Xamarin.Forms.Command SelectClosedBatchesCommand { get; }
        public Xamarin.Forms.Command SelectOpenBatchesCommand { get; }
        public Xamarin.Forms.Command CloseDatePicker { get; }
        public Xamarin.Forms.Command OpenDatePickerCommand { get; }
        public Xamarin.Forms.Command<List<BindableOptionsViewItem>> DateOptionSelectedCommand { get; }
        public Xamarin.Forms.Command ClearSearchCommand { get; }
        public Xamarin.Forms.Command<string> SearchCommand { get; }
        public Xamarin.Forms.Command OpenSummaryBreakdownByCardCommand { get; }
        public Xamarin.Forms.Command OpenCloseCurrentBatchCommand { get; }

        /// <summary>
        /// Shows the selected company name from the DBA dropdown. It is null when the dropdown or
        /// its inner view model is missing.
        /// </summary>
        public override string LeftText => sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;
        public override Color LeftTextColor => Colors.Gray1;

        public override bool LeftTextAllCaps => false;
        /// <summary>
        /// Each read creates a new EventHandler delegate over the same method.
        /// </summary>
        public override EventHandler LeftTextClick => new EventHandler(Handle_DBADropdownClick);
        public override string LeftIcon => Images.ArrowDown;
        public override Color LeftIconColor => Colors.DefaultRed;

        public override EventHandler LeftIconClick => new EventHandler(Handle_DBADropdownClick);

        private void Handle_DBADropdownClick(object sender, EventArgs e)
        {
            var dropdownPopup = new DBADropdownPopupPage(sideMenuDBADropdownViewModel);
            NavPage.PushProviderModalAsync(dropdownPopup);
        }

        public override string RightIcon => "more_20.png";
        /// <summary>
        /// Red while the options popup is open, gray otherwise. IsOptionsPopupOpen's setter calls
        /// NavPage.SetState so the icon is re-read.
        /// </summary>
        public override Color RightIconColor => IsOptionsPopupOpen ? Colors.DefaultRed : Colors.Gray4;
        public override EventHandler RightIconClick => new EventHandler(HandleOpenOptionsPopup);

        public override string RightIcon_2 => IsBatchListViewVisible ? "pie_20.png" : "grid_20.png";
        public override Color RightIconColor_2 => ListGraphIconColor;
        public override EventHandler RightIconClick_2 => new EventHandler(HandleListGraphIconClick);

        public override string RightIcon_3 => Images.Search24;
        public override Color RightIconColor_3 => Colors.Gray8;

        public override EventHandler RightIconClick_3 => new EventHandler(HandleOpenSearch);


        /// <summary>
        /// The flag is flipped first, and its new value decides whether the show or the hide
        /// delegate runs.
        /// </summary>
        private void HandleOpenOptionsPopup(object sender, EventArgs e)
        {
            IsOptionsPopupOpen = !IsOptionsPopupOpen;
            if (IsOptionsPopupOpen)
            {
                ShowOptionPopupDelegate?.Invoke();
            }
            else
            {
                HideOptionPopupDelegate?.Invoke();
            }
        }

        /// <summary>
        /// The search page receives this view model's SearchCommand. A search submitted there runs
        /// HandleBatchSearch on this screen.
        /// </summary>
        private async void HandleOpenSearch(object sender, EventArgs e)
        {
            HideOptionPopupDelegate?.Invoke();
            var searchViewModel = new BatchSearchViewModel(DIContainer.Instance.Resolve<IRecentSearchService>())
            {
                SearchCommand = SearchCommand,
            };
            var searehPage = new BatchSearchPage(searchViewModel);
            await NavPage.PushProviderModalAsync(searehPage);
        }

        /// <summary>
        /// List to graph is allowed only with no active search on the current tab. Graph to list is
        /// always allowed.
        /// </summary>
        private async void HandleListGraphIconClick(object sender, EventArgs e)
        {
            if (IsBatchListViewVisible)
            {
                if (!IsBatchSearched)
                {
                    IsBatchListViewVisible = false;
                }
            }
            else
            {
                IsBatchListViewVisible = true;
            }
        }

        /// <summary>
        /// The order matters. User settings can change IsClosedBatches, so they load before the
        /// first data load to fetch the right tab. Each flag is cleared before its await, so an
        /// OnAppearing that runs during the await does not repeat the work.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();
            HideOptionPopupDelegate?.Invoke();
            if (!OnDBAChangedBoundOnce)
            {
                sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
                sideMenuDBADropdownViewModel.DropdownViewModel.OnAppearing();
                OnDBAChangedBoundOnce = true;

                // On iOS the nav bar is refreshed once after binding, so LeftText picks up the
                // selected company.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    RefreshNavBar();
                }
            }
            if (shouldLoadUserSettings)
            {
                shouldLoadUserSettings = false;
                await LoadUserSettings();
            }
            if (shouldLoadDataOnAppearing)
            {
                shouldLoadDataOnAppearing = false;
                await InternalLoadRefreshing();
            }
        }

        /// <summary>
        /// Detaches the DBA change handler that OnAppearing attached.
        /// </summary>
        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
        }

        /// <summary>
        /// Android only flags a reload for the next OnAppearing. iOS starts the reload at once and
        /// does not await it. On other platforms only the nav bar is refreshed.
        /// </summary>
        private void DropdownViewModel_OnDbaChanged()
        {
            RefreshNavBar();

            if (Device.RuntimePlatform == Device.Android)
            {
                shouldLoadDataOnAppearing = true;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                _ = InternalLoadRefreshing();
            }
        }

        /// <summary>
        /// Detaches the CanExecuteChanged handler attached in the constructor. The null check
        /// guards against a command that was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (OpenSummaryBreakdownByCardCommand != null) OpenSummaryBreakdownByCardCommand.CanExecuteChanged -= OpenSummaryBreakdownByCardCommand_ExecuteChanged;
        }

        private void OpenSummaryBreakdownByCardCommand_ExecuteChanged(object sender, EventArgs e)
        {
            OpenSummaryBreakdownByCardEnabled = OpenSummaryBreakdownByCardCommand.CanExecute(null);
        }

        /// <summary>
        /// False while the active tab loads or when it has no items. This keeps the breakdown from
        /// opening on a partial or empty list.
        /// </summary>
        private bool CanExecuteOpenSummaryBreakdownByCard()
        {
            if (IsRefreshing)
            {
                return false;
            }
            return HasBatches();
        }

        /// <summary>
        /// Counts every item, load-more entries included, unlike NumOfResults.
        /// </summary>
        private bool HasBatches()
        {
            if (IsClosedBatches)
            {
                return ClosedBatches != null && ClosedBatches.Count() > 0;
            }
            return OpenBatches != null && OpenBatches.Count() > 0;
        }

        /// <summary>
        /// Runs for every property change of this view model, including the NumOfResults change it
        /// causes. That change raises ResultsFound and runs this handler again. The second run
        /// computes the same count, SetProperty reports no change, and the recursion stops there.
        /// </summary>
        private void BatchListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NumOfResults = IsClosedBatches ? ClosedBatches.Count(item => !item.IsLoadMore) : OpenBatches.Count(item => !item.IsLoadMore);


            switch (e.PropertyName)
            {
                // Only the active tab's summary is recomputed. The other tab's summary is
                // recomputed on the next IsClosedBatches change.
                case nameof(IsClosedBatches):
                case nameof(ClosedBatches):
                case nameof(OpenBatches):
                    if (IsClosedBatches)
                    {
                        ClosedBatchesGraphicalSummaryViewModel.TotalBatch = ClosedBatches.Select(p => p.originBatch).ToList().CalculateTotalBatch();
                        ClosedBatchesGraphicalSummaryViewModel.SetDateRange(ClosedBachesDateRange);
                    }
                    else
                    {
                        OpenBatchesGraphicalSummaryViewModel.TotalBatch = OpenBatches.Select(p => p.originBatch).ToList().CalculateTotalBatch();
                        OpenBatchesGraphicalSummaryViewModel.SetDateRange(OpenBatchesDateRange);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs on a worker thread. A failed response or any exception leaves the current tab as it
        /// was.
        /// </summary>
        async Task LoadUserSettings()
        {
            try
            {
                var response = await Task.Run(async () =>
                {
                    return await settingService.LoadUserSettings();
                });
                if (response.IsSuccess)
                {
                    IsClosedBatches = !response.Data.DisplayOpenBatchesByDefault;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Holds debounceRefresh for the whole load so HandleRefresh ignores taps until it
        /// finishes. The loaders catch their own exceptions, so the flag is normally cleared.
        /// </summary>
        private async Task InternalLoadRefreshing()
        {
            debounceRefresh = true;
            await LoadBatches();
            debounceRefresh = false;
        }

        /// <summary>
        /// Loads only the active tab. The other tab keeps its last results.
        /// </summary>
        private async Task LoadBatches()
        {
            if (IsClosedBatches)
            {
                await LoadClosedBatches();
            }
            else
            {
                await LoadOpenBatches();
            }
        }

        private async Task LoadClosedBatches()
        {
            try
            {
                // Taking a new token marks any closed-batch load still running as stale. The list
                // and reference number are cleared right away, so old results do not show during
                // the fetch.
                numOfClosedBatchesLoad = _rand.Next();
                int loadNum = numOfClosedBatchesLoad;
                IsClosedBatchesRefreshing = true;
                ClosedBatches.Clear();
                ClosedBatchRefNum = string.Empty;
                var filter = new BatchFilter();

                // If the range cannot be turned into dates, no fetch happens. An alert is shown,
                // and the finally block still clears the spinner.
                if (ClosedBachesDateRange.ConvertDateTypeToDatesRange(out var beginDate, out var endDate))
                {
                    filter.EndDate = endDate.Value;
                    filter.BeginDate = beginDate.Value;
                    filter.Batch = SearchClosedBatch;

                    var responseBatches = await Task.Run(async () =>
                    {
                        return await GetBatches(filter, true);
                    });


                    // If another load took a new token during the fetch, this result is dropped
                    // and the cancel flag stops the finally block from hiding that newer load's
                    // spinner.
                    if (numOfClosedBatchesLoad == loadNum)
                    {
                        if (responseBatches != null)
                        {

                            // Date and time strings are joined and parsed with the invariant
                            // culture. A value that cannot be parsed throws and reaches the catch
                            // block as a generic alert.
                            var sortedBatches = responseBatches.OrderByDescending(e => DateTime.Parse($"{e.BatchDate} {e.BatchTime}", CultureInfo.InvariantCulture));
                            var bindables = Map(sortedBatches);
                            ClosedBatches.ReplaceWith(bindables);

                            // ReplaceWith changes the same collection instance, so the property is
                            // raised explicitly to make the handler recompute the count and
                            // graphical summary.
                            RaisePropertyChanged(nameof(ClosedBatches));
                        }
                        else
                        {
                            // The service returned success with no batch list, which is shown as
                            // an empty result.
                            ClosedBatches.Clear();
                        }
                        RaisePropertyChanged(nameof(NoData));
                    }
                    else
                    {
                        WasCanceledClosedBatches = true;
                    }
                }
                else
                {
                    await DisplayAlert("Batches", "An error occurred while fetching batches.", "Ok");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage($"Error - {ex.GetType().FullName}, {ex.Message}, {ex.StackTrace}");
                var message = "An error occurred while fetching batches.";
                // Message priority: a missing internet connection overrides a BatchException
                // message, which overrides the generic text.
                if (ex is BatchException batchException && !string.IsNullOrEmpty(batchException.Message))
                {
                    message = batchException.Message;
                }
                if (!internetConnectivityService.HasInternetConnection)
                {
                    message = "An Internet connection is required to view Closed Batches";
                }


                await DisplayAlert("Batches", message, "Ok");
            }
            finally
            {
                if (!WasCanceledClosedBatches)
                {
                    IsClosedBatchesRefreshing = false;
                }
            }
        }

        /// <summary>
        /// On success it stores the response's reference number on the requested tab as a side
        /// effect. On failure it throws BatchException with the service's error message, which the
        /// loaders show in their alerts.
        /// </summary>
        private async Task<IEnumerable<Batch>> GetBatches(BatchFilter filter, bool isClosedBatches)
        {
            var response = await Task.Run(async () =>
            {
                this.LogMessage("Execute fetch batches");
                return await batchService.GetBetches(filter);
            });

            if (response.IsSuccess)
            {
                if (isClosedBatches)
                {
                    ClosedBatchRefNum = response.Data.RefNum;
                }
                else
                {
                    OpenBatchRefNum = response.Data.RefNum;
                }
                return response.Data.Batches;
            }

            this.LogMessage("Fetched batches with an error");
            throw new BatchException(response.ErrorMessage.Message);
        }


        /// <summary>
        /// The in-process transaction history is fetched before the date range is checked, and the
        /// token is compared only after both fetches. ConvertTransactionToBatches is async void and
        /// is not awaited. Its own errors are shown from inside it, not through this catch.
        /// </summary>
        public async Task LoadOpenBatches()
        {
            try
            {
                numOfOpenBatchesLoad = _rand.Next();
                int loadNum = numOfOpenBatchesLoad;


                IsOpenBatchesRefreshing = true;
                OpenBatches.Clear();
                OpenBatchRefNum = string.Empty;

                // Limits the history to in-process transactions, filtered by the open tab's search
                // text.
                var transactionHistoryFilter = new TransactionHistoryFilter
                {
                    TransactionStatus = TransactionHistoryStatus.InProcess,
                    Batch = SearchOpenBatch
                };

                var lastHistory = await GetTransactions(transactionHistoryFilter);

                if (OpenBatchesDateRange.ConvertDateTypeToDatesRange(out var beginDate, out var endDate))
                {
                    var filter = new BatchFilter();
                    filter.BeginDate = beginDate.Value;
                    filter.EndDate = endDate.Value;
                    filter.Batch = SearchOpenBatch;

                    var batches = await GetBatches(filter, false);

                    if (loadNum == numOfOpenBatchesLoad)
                    {
                        ConvertTransactionToBatches(lastHistory, batches);
                    }
                    else
                    {
                        WasCanceledOpenBatches = true;
                    }
                }
                else
                {
                    await DisplayAlert("Batches", "An error occurred while fetching batches.", "Ok");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage($"Error - {ex.GetType().FullName}, {ex.Message}, {ex.StackTrace}");
                var message = "An error occurred while fetching batches.";

                if (ex is BatchException batchException && !string.IsNullOrEmpty(batchException.Message))
                {
                    message = batchException.Message;
                }

                if (!internetConnectivityService.HasInternetConnection)
                {
                    message = "An Internet connection is required to view Open Batches";
                }

                await DisplayAlert("Batches", message, "Ok");
            }
            finally
            {
                if (!WasCanceledOpenBatches)
                {
                    IsOpenBatchesRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Asks for up to 1000 transactions from the last hour, with the fields listed in
        /// TransactionFieldsCSV. A failed response throws BatchException.
        /// </summary>
        private async Task<LastHistoryRequest> GetTransactions(TransactionHistoryFilter transactionHistoryFilter)
        {
            var response = await Task.Run(async () =>
            {
                this.LogMessage("Execute fetch open batches");
                return await transactionService.GetTransactionHistory(
                    HistoryDate.LastHour,
                    null,
                    transactionHistoryFilter,
                    fields: TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV,
                    maxRecords: 1000);
            });


            if (response.IsSuccess)
            {
                return response.Data;
            }

            this.LogMessage("Fetched batches with an error");
            throw new BatchException(response.ErrorMessage.Message);
        }

        /// <summary>
        /// Each bindable item gets OpenBatchDetails as its callback, so tapping an item opens that
        /// batch's details.
        /// </summary>
        private IList<BindableBatch> Map(IEnumerable<Batch> batches)
        {
            var bindables = new List<BindableBatch>();
            foreach (var batch in batches)
            {
                bindables.Add(new BindableBatch(batch, OpenBatchDetails));
            }
            return bindables;
        }

        /// <summary>
        /// The batch and the current tab flag are passed as DI parameters when the details view
        /// model is resolved.
        /// </summary>
        private async void OpenBatchDetails(Batch batch)
        {
            HideOptionPopupDelegate?.Invoke();
            this.ResolveViewModel<BatchDetailsViewModel>(
                out var vm,
                null, batch.ToDIParameter(), IsClosedBatches.ToDIParameter());
            var p = PageResolver.Resolve(vm);

            await NavPage.PushProviderModalAsync(p);
        }

        /// <summary>
        /// Ignored while another load holds debounceRefresh, so repeated pull-to-refresh gestures
        /// collapse into one load.
        /// </summary>
        private async void HandleRefresh()
        {
            HideOptionPopupDelegate?.Invoke();
            if (debounceRefresh)
            {
                this.LogMessage("Debouncing refresh...");
                return;
            }
            this.LogMessage("Executing handle refresh...");
            await InternalLoadRefreshing();
        }

        /// <summary>
        /// A tab is fetched only when its collection is empty. Otherwise the cached list from the
        /// earlier load is shown without a fetch.
        /// </summary>
        private async Task HandleToggleClosedOpenBatches(bool isClosedBatches)
        {
            HideOptionPopupDelegate?.Invoke();
            debounceRefresh = true;
            IsClosedBatches = isClosedBatches;

            if (IsClosedBatches)
            {
                if (!ClosedBatches.Any())
                {
                    await LoadClosedBatches();
                }
            }
            else
            {
                if (!OpenBatches.Any())
                {
                    await LoadOpenBatches();
                }
            }
            debounceRefresh = false;
        }

        /// <summary>
        /// CalculateBatchesFromTransaction combines the transactions with the fetched batches into
        /// the open-batch list. The result replaces the collection in place and is followed by the
        /// same explicit raises as the closed path.
        /// </summary>
        private async void ConvertTransactionToBatches(LastHistoryRequest transactions, IEnumerable<Batch> batches)
        {
            try
            {
                var openBatches = await transactions.Items.CalculateBatchesFromTransaction(batches);
                var bindableOpenBatches = Map(openBatches);
                OpenBatches.ReplaceWith(bindableOpenBatches);
                RaisePropertyChanged(nameof(OpenBatches));
                RaisePropertyChanged(nameof(NoData));
                OpenSummaryBreakdownByCardCommand?.ChangeCanExecute();
            }
            catch (Exception ex)
            {
                this.LogMessage($"Error - {ex.GetType().FullName}, {ex.Message}, {ex.StackTrace}");
                await DisplayAlert("Batches", "An error occurred while fetching batches.", "Ok");
            }
        }

        private async void HandleCloseDatePicker()
        {
            await NavPage.PopProviderModalAsync();
        }

        /// <summary>
        /// Only ClosedBachesDateRange is changed, since the picker opens only on the closed tab.
        /// Example: current LastMonth, tap Today. The LastMonth item is unselected, Today is
        /// selected, the range is set, the picker closes and the batches reload.
        /// </summary>
        private async void HandleDateOptionClick(BindableOptionsViewItem newClick)
        {
            // Separators carry no range, and reselecting the current range is ignored to avoid a
            // reload.
            if (newClick.IsSeparator) return;
            if (ClosedBachesDateRange == (BatchesDateRangeType)newClick.Value) return;
            var unselectObject = DatePickerValues.First(e => e.Value != null && (BatchesDateRangeType)e.Value == ClosedBachesDateRange);
            unselectObject.Unselect();

            var selectObject = DatePickerValues.First(e => e.Value != null && (BatchesDateRangeType)e.Value == (BatchesDateRangeType)newClick.Value);
            selectObject.Select();
            ClosedBachesDateRange = (BatchesDateRangeType)newClick.Value;
            DatePickerValues.Refresh();
            NavPage.SetState(this);
            // The modal close is not awaited, so the reload starts while the picker is closing.
            HandleCloseDatePicker();
            await LoadBatches();
        }


        /// <summary>
        /// Does nothing on the open tab, whose range is not offered in this picker.
        /// </summary>
        private async void HandleOpenDatePicker()
        {
            HideOptionPopupDelegate?.Invoke();
            if (IsClosedBatches)
            {
                var vm = new OptionsViewModel("Filter Date", false, DatePickerValues, false, "Apply")
                {
                    OptionSelectedCommand = DateOptionSelectedCommand,
                    CloseOptionsCommand = CloseDatePicker
                };
                var datePicker = new OptionsView(vm);
                await NavPage.PushProviderModalAsync(datePicker);
            }
        }

        /// <summary>
        /// Forces list mode, because graph mode is unavailable while searching. It then stores the
        /// text on the active tab and reloads. The clear command passes an empty string, which
        /// removes the filter.
        /// </summary>
        private async void HandleBatchSearch(string batchId)
        {
            HideOptionPopupDelegate?.Invoke();
            IsBatchListViewVisible = true;

            if (IsClosedBatches)
            {
                SearchClosedBatch = batchId;
            }
            else
            {
                SearchOpenBatch = batchId;
            }
            await LoadBatches();
        }

        /// <summary>
        /// The breakdown receives the active tab's batches with the start and end dates resolved
        /// from its range. If the range cannot be resolved, an alert is shown instead.
        /// </summary>
        private async void HandleOpenSummaryBreakdownByCard()
        {
            var dateRange = IsClosedBatches ? ClosedBachesDateRange : OpenBatchesDateRange;
            if (dateRange.ConvertDateTypeToDatesRange(out var beginDate, out var endDate))
            {
                HideOptionPopupDelegate?.Invoke();
                var batchs = IsClosedBatches ? ClosedBatches.Select(e => e.originBatch) : OpenBatches.Select(e => e.originBatch);
                var vm = new SummaryBreakdownByCardViewModel(batchs.ToList(), IsClosedBatches, dateRange, beginDate.Value, endDate.Value);
                var page = new SummayrBreakdownByCardPopupPage(vm);
                await NavPage.PushProviderModalAsync(page);
            }
            else
            {
                await DisplayAlert("Batches", "An error occurred while opening batches summary breakdown by card.", "Ok");
            }
        }

        /// <summary>
        /// This view model is passed as a DI parameter to the close-batch view model. Failures
        /// while resolving or navigating are shown as an alert.
        /// </summary>
        private async void HandleOpenCloseBatch()
        {
            try
            {
                this.ResolveViewModel<CloseCurrentBatchViewModel>(out var vm, null, this.ToDIParameter());
                var p = PageResolver.Resolve(vm);
                await NavPage.PushProviderAsync(p);
            }
            catch (Exception)
            {
                await DisplayAlert("Batches", "An error occurred while opening close current batch page", "Ok");
            }
        }
    }
}
