/*
 * Drives a dashboard screen that loads transaction history for a chosen date range and shows it in
 * one of several section views, which the user cycles through with left and right arrows. On first
 * appearing, it subscribes to company (DBA) changes and restores the saved date filter from
 * settings. Only after that does it load transactions, so the restored filter is the one used.
 * Each load keeps approved items only and rebuilds the current section from a snapshot of the
 * list. The nav bar shows the company on the left and the date filter on the right, and a modal
 * picker changes the range and reloads.
 */
using Autofac;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class DashboardViewModel : BaseViewModel
    {
        ITransactionService transactionService;
        ISettingService settingService;

        /// <summary>
        /// Shared company dropdown whose OnDbaChanged event triggers reloads and whose selected
        /// name fills LeftText.
        /// </summary>
        private readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;

        /// <summary>
        /// Section shown first; SetInitContent builds it and resets pageCounter from it.
        /// </summary>
        private DashboardSectionType InitSection;
        /// <summary>
        /// When true, the next OnAppearing reloads transactions. It starts true, and on Android a
        /// company change sets it again.
        /// </summary>
        private bool loadTransactionOnAppearing;
        /// <summary>
        /// Guards the event subscription so repeated OnAppearing calls do not add the handler more
        /// than once.
        /// </summary>
        bool OnDBAChangedBoundOnce = false;
      
        // Current persistent variables
        public DashboardSectionType _currentSection;
        /// <summary>
        /// Callback that places a section view on screen. It is null until SetInitContent runs, so
        /// SetPageContent must not be reached before then.
        /// </summary>
        private Action<ContentView> SetContentView;
        ObservableCollectionFast<DashboardTransaction> _transactions;
        bool _isLoading;
        
        HistoryDate _dateFilter;

        // To table vars
        int pageCounter = 1;

        public DashboardViewModel(ITransactionService transactionService, ISettingService settingService, SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel, DashboardSectionType initSection = DashboardSectionType.GrossRevenue)
        {
            this.transactionService = transactionService;
            this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
            this.settingService = settingService;
            Transactions = new ObservableCollectionFast<DashboardTransaction>();
            InitSection = initSection;
            pageCounter = (int)initSection;

            // Fallback range used when the settings store has no saved filter.
            DateFilter = HistoryDate.Yesterday;

            loadTransactionOnAppearing = true;
            shouldLoadDashboardSettings = true;

            CloseDatePicker = new Command(HandleCloseDatePicker);
            DateOptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(i => HandleDateOptionClick(i.FirstOrDefault()));
        }

        /// <summary>
        /// Cleared before the first settings load is awaited, so a second OnAppearing during that
        /// await does not load settings again.
        /// </summary>
        bool shouldLoadDashboardSettings;

        /// <summary>
        /// Settings are awaited before transactions so that LoadTransaction reads the restored
        /// DateFilter rather than the Yesterday default.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            // DBADropdownViewModel
            if (!OnDBAChangedBoundOnce)
            {
                sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
                sideMenuDBADropdownViewModel.DropdownViewModel.OnAppearing();
                OnDBAChangedBoundOnce = true;

                if (Device.RuntimePlatform == Device.iOS)
                {
                    RefreshNavBar();
                }
            }

            if (shouldLoadDashboardSettings)
            {
                shouldLoadDashboardSettings = false;
                await LoadDashboardSettings();
            }

            // Start loading data
            if (loadTransactionOnAppearing)
            {
                // DIDSET, CALL FROM HERE ONLY
                loadTransactionOnAppearing = false;

                await LoadTransaction();
            }
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            // Detaches from the shared dropdown. OnDBAChangedBoundOnce stays true, so a later
            // OnAppearing on this instance will not resubscribe.
            sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
        }

        /// <summary>
        /// Refreshes the nav bar so LeftText shows the new company. Android defers the reload to
        /// the next OnAppearing through the flag, while iOS starts it at once without awaiting it.
        /// </summary>
        private void DropdownViewModel_OnDbaChanged()
        {
            RefreshNavBar();
            if (Device.RuntimePlatform == Device.Android)
            {
                loadTransactionOnAppearing = true;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                _ = LoadTransaction();
            }
        }

        // Public Properties
         public BindableContentView CurrentPage { get; set; }

        /// <summary>
        /// SectionName is derived from this value, so the setter also raises its change.
        /// </summary>
        public DashboardSectionType CurrentSection
        {
            get => _currentSection;
            set
            {
                SetProperty(ref _currentSection, value);
                RaisePropertyChanged(nameof(SectionName));
            }
        }

        public string SectionName
        {
            get
            {
                switch (CurrentSection)
                {
                    case DashboardSectionType.GrossRevenue:
                        return "Gross Revenue";
                    case DashboardSectionType.TransactionActivity:
                        return "Transaction Activity";
                    case DashboardSectionType.SalesSummary:
                        return "Sales Summary";
                    case DashboardSectionType.CreditSummary:
                        return "Credit Summary";

                    default:
                        return "Unknown section";
                }
            }
        }

        public ObservableCollectionFast<DashboardTransaction> Transactions 
        { 
            get => _transactions;
            set => SetProperty(ref _transactions, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// RightText and DisplayDateFilter both derive from this value, but only DisplayDateFilter
        /// is raised here. Nav bar text needs a separate RefreshNavBar.
        /// </summary>
        public HistoryDate DateFilter
        {
            get => _dateFilter;
            set
            {
                SetProperty(ref _dateFilter, value);
                RaisePropertyChanged(nameof(DisplayDateFilter));
            }
        }

        public string DisplayDateFilter
        {
            get => DateFilter.TransactionHistoryDateLocalization();
        }


        Command _leftPageCommand;
        /// <summary>
        /// Created lazily on first access and reused afterwards. Both arrow commands go through
        /// HandlePageShift.
        /// </summary>
        public Command LeftPageCommand => _leftPageCommand ?? (_leftPageCommand = new Command(() => HandlePageShift(false)));


        Command _rightPageCommand;
        public Command RightPageCommand => _rightPageCommand ?? (_rightPageCommand = new Command(() => HandlePageShift(true)));



        /// <summary>
        /// Null-conditional access yields null rather than throwing when the dropdown or its view
        /// model is absent.
        /// </summary>
        public override string LeftText => sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;

        public override Color LeftTextColor => Colors.Gray1;

        public override bool LeftTextAllCaps => false;

        public override EventHandler LeftTextClick => Handle_DBADropdownClick;

        public override string LeftIcon => Images.ArrowDown;

        public override Color LeftIconColor => Colors.DefaultRed;

        public override EventHandler LeftIconClick => Handle_DBADropdownClick;

        private void Handle_DBADropdownClick(object sender, EventArgs e)
        {
            // Open modal
            var modalPage = new DBADropdownPopupPage(sideMenuDBADropdownViewModel);
            // The modal push is not awaited, so the handler returns before the popup is shown.
            NavPage.PushProviderModalAsync(modalPage, true);
        }

        public override string RightIcon => "calendar_filter.png";

        public override EventHandler RightIconClick => HandleOpenDatePicker;

        public override string RightText => DisplayDateFilter;

        public override Color RightTextColor => Colors.Gray8;

        public override bool RightTextAllCaps => false;

        public override EventHandler RightTextClick => HandleOpenDatePicker;

        // Arrows
        void HandlePageShift(bool forward)
        {
            CloseKeyboard();
            if (forward)
            {
                pageCounter = CalculateNextPage(pageCounter + 1);
            }
            else
            {
                pageCounter = CalculateNextPage(pageCounter - 1);
            }
            var section = (DashboardSectionType)pageCounter;
            // If the cast lands on a value the switch does not handle, SetPageContent leaves the
            // page as it is, but pageCounter has still moved.
            SetPageContent(section);
        }

        /// <summary>
        /// Wraps an index into 1..max. With max 4, moving right from 4 gives 5 % 4 = 1, and moving
        /// left from 1 gives 0 % 4 = 0, which becomes 4.
        /// </summary>
        private int CalculateNextPage(int number)
        {
            var max = Enum.GetValues(typeof(DashboardSectionType)).Length;
            var pageNumber = number % max;

            if (pageNumber <= 0)
            {
                pageNumber = max;
            }

            return pageNumber;
        }

        /// <summary>
        /// Must be called before any other path reaches SetPageContent, because it supplies
        /// SetContentView.
        /// </summary>
        public void SetInitContent(Action<ContentView> action)
        {
            SetContentView = action;
            SetPageContent(InitSection);
            // pageCounter is reset here in case it drifted since the constructor, so the arrows
            // start from the initial section.
            pageCounter = (int)InitSection;
        }

        /// <summary>
        /// Builds a new child view model and view on every call, even for the same section. This is
        /// how a reload reaches the screen.
        /// </summary>
        private void SetPageContent(DashboardSectionType section)
        {
            BindableContentView newPage = null;
            switch (section)
            {
                case DashboardSectionType.GrossRevenue:
                    
                    // ToList gives the child view model its own copy of the transactions, so later
                    // changes to Transactions reach it only through a rebuild. Only the gross
                    // revenue view also receives DateFilter.
                    this.ResolveViewModel(out DashboardGrossRevenueViewModel viewModelGR, null, new[] { Transactions.ToList().ToDIParameter(), DateFilter.ToDIParameter() });
                    newPage = new DashboardGrossRevenueContentView(viewModelGR);
                    break;
                case DashboardSectionType.TransactionActivity:

                    this.ResolveViewModel(out DashboardTransactionAcivityViewModel viewModelTA, null, new[] { Transactions.ToList().ToDIParameter() });
                    newPage = new DashboardTransactionActivityContentView(viewModelTA);
                    break;
                case DashboardSectionType.SalesSummary:

                    this.ResolveViewModel(out DashboardSalesSummaryViewModel viewModelSS, null, new[] { Transactions.ToList().ToDIParameter() });
                    newPage = new DashboardSalesSummaryContenView(viewModelSS);
                    break;
                case DashboardSectionType.CreditSummary:

                    this.ResolveViewModel(out DashboardCreditSummaryViewModel viewModelCS, null, new[] { Transactions.ToList().ToDIParameter() });
                    newPage = new DashboardCreditSummaryContentView(viewModelCS);
                    break;
                default:
                    break;
            }

            // A section value the switch does not handle leaves CurrentPage, CurrentSection and
            // the screen untouched.
            if (newPage != null)
            {
                CurrentPage = newPage;
                CurrentSection = section;
                SetContentView(CurrentPage);
            }
        }

        // Services
        async Task LoadDashboardSettings()
        {
            // Failures are swallowed, so the DateFilter default stays in place, and IsLoading is
            // always cleared in finally.
            try
            {
                IsLoading = true;
                // The service call runs on a thread-pool thread. Execution after the await uses
                // the captured context, so property changes raised here come from the calling
                // context.
                var response = await Task.Run(async () =>
                {
                    return await settingService.LoadDashboardSettings();
                });

                if (response.IsSuccess)
                {
                    var lastDateFilter = response.Data.Date;
                    // A default value means nothing was saved, so the current filter is kept.
                    if (lastDateFilter != default(HistoryDate))
                    {
                        DateFilter = lastDateFilter;
                        await Task.Delay(10);
                        // The nav bar is refreshed so RightText shows the restored range.
                        RefreshNavBar();
                    }
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                IsLoading = false;
            }
        }

        async Task LoadTransaction()
        {
            try
            {
                IsLoading = true;
                // Cleared first, so a failed load leaves an empty list rather than data from the
                // previous range.
                Transactions.Clear();
                TransactionHistoryFilter transactonFilter = new TransactionHistoryFilter();
                var response = await Task.Run(async () =>
                {
                    // Requests up to 1000 items for the current DateFilter with a token that is
                    // never cancelled.
                    return await transactionService.GetTransactionHistory(DateFilter, null, transactonFilter, new CancellationToken(), 1000, TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV);
                });

                if (response.IsSuccess)
                {
                    // Map it
                    var onlyApproved = response.Data.Items.Where(e => e.IsApproved);
                    var transactions = MapTransactions(onlyApproved);
                    Transactions.ReplaceWith(transactions);
                    // The section is rebuilt on success, on failure and on exception, so the
                    // screen always reflects what Transactions holds afterwards: new data or an
                    // empty list.
                    RefreshContntenPage();
                }
                else
                {
                    RefreshContntenPage();
                }
            }
            catch (Exception)
            {
                RefreshContntenPage();
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Wraps each history item in a DashboardTransaction, and returns an empty list for null or
        /// empty input.
        /// </summary>
        IEnumerable<DashboardTransaction> MapTransactions(IEnumerable<TransactionHistory> items)
        {
            var list = new List<DashboardTransaction>();

            if (items != null && items.Any())
            {
                foreach (var item in items)
                {
                    var dt = new DashboardTransaction(item);
                    list.Add(dt);
                }
            }
            return list;
        }

        /// <summary>
        /// Rebuilds the section already shown, so a reload does not change which section is
        /// displayed.
        /// </summary>
        void RefreshContntenPage()
        {
            SetPageContent(CurrentSection);
        }

        /// <summary>
        /// Bound to the picker. It handles only the first item of the list it receives.
        /// </summary>
        public Command<List<BindableOptionsViewItem>> DateOptionSelectedCommand { get; }
        public Command CloseDatePicker { get; }
        ObservableCollectionFast<BindableOptionsViewItem> _datePickerValues;

        /// <summary>
        /// Built once, on first access, from the ranges the settings store can keep. The option
        /// matching the current DateFilter is selected at that point.
        /// </summary>
        public ObservableCollectionFast<BindableOptionsViewItem> DatePickerValues
        {
            get
            {
                if (_datePickerValues == null)
                {
                    var values = new Dictionary<HistoryDate, string>
                    {
                        { HistoryDate.Today, HistoryDate.Today.TransactionHistoryDateLocalization() },
                        { HistoryDate.Yesterday, HistoryDate.Yesterday.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last2Days, HistoryDate.Last2Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last3Days, HistoryDate.Last3Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last4Days, HistoryDate.Last4Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last5Days, HistoryDate.Last5Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last6Days, HistoryDate.Last6Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last7Days, HistoryDate.Last7Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last30Days, HistoryDate.Last30Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last60Days, HistoryDate.Last60Days.TransactionHistoryDateLocalization() },
                        { HistoryDate.Last90Days, HistoryDate.Last90Days.TransactionHistoryDateLocalization() }
                    };

                    _datePickerValues	 = OptionsViewModel.Generate(values);
                    // First throws if DateFilter is not among the eleven ranges above. Because of
                    // this, a filter restored from settings must be one of them before the picker
                    // is opened.
                    _datePickerValues.First(e => e.Value is HistoryDate option && option == DateFilter).Select();
                }

                return _datePickerValues;
            }
        }

        async void HandleCloseDatePicker()
        {
            await NavPage.PopProviderModalAsync(true);
        }

        /// <summary>
        /// Clicks on a separator or on the range already chosen are ignored.
        /// </summary>
        async void HandleDateOptionClick(BindableOptionsViewItem newClick)
        {
            if (newClick.IsSeparator) return;
            if (DateFilter == (HistoryDate)newClick.Value) return;

            // Deselect current one
            var unselectObject = DatePickerValues.First(e => e.Value != null && ((HistoryDate)e.Value) == DateFilter);
            unselectObject.Unselect();

            // Select new one
            var selectObject = DatePickerValues.First(e => e.Value != null && ((HistoryDate)e.Value) == (HistoryDate)newClick.Value);
            selectObject.Select();

            DateFilter = (HistoryDate)newClick.Value;
            DatePickerValues.Refresh();
            // Marks this view model's state on the navigation page after the filter changes. The
            // picker is then closed without awaiting it while the reload starts.
            NavPage.SetState(this, true);
            HandleCloseDatePicker();
            // Reloads with the new DateFilter and rebuilds the current section. The nav bar is not
            // refreshed here.
            await LoadTransaction();
        }

        /// <summary>
        /// A new picker view is built on each open, but it shares the cached DatePickerValues, so
        /// the selection mark carries over between opens.
        /// </summary>
        async void HandleOpenDatePicker(object sender, EventArgs e)
        {
            var vm = new OptionsViewModel("Filter Date", false, DatePickerValues, false, "Apply")
            {
                OptionSelectedCommand = DateOptionSelectedCommand,
                CloseOptionsCommand = CloseDatePicker
            };
            var datePicker = new OptionsView(vm);
            await NavPage.PushProviderModalAsync(datePicker, true);
        }
    }

}
