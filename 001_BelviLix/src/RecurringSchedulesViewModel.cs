/*
 * Drives a paged list of recurring schedules, with filter bubbles and a DBA selector in the
 * header. LoadRecurringSchedules clears the list and fetches a first page of 10, in descending
 * order, using the filter built from the bubbles. LoadMoreRecurringSchedules appends later pages
 * using the saved nextToken, behind a temporary placeholder row. A full reload runs on appearing,
 * on pull-to-refresh, on bubble removal, on clearing filters and on a row's delete callback; on
 * iOS a DBA change also reloads. debounceRefresh makes pull-to-refresh ignored while the appearing
 * load or a load-more runs, and load-more is refused while any fetch is in progress.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using Xamarin.Forms;
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Collections.Generic;
using AutoMapper;

namespace BelviLix
{
	public class RecurringSchedulesViewModel : BaseViewModel
	{
		private readonly IRecurringSheduleService recurringSheduleService;
		private readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;
		/// <summary>
		/// Ensures the DBA-changed handler is attached and the dropdown initialised only on the
		/// first OnAppearing.
		/// </summary>
		private bool OnDBAChangedBoundOnce;
		/// <summary>
		/// Holds the active bubble count, or null when there are none.
		/// </summary>
		private int? appliedFiltersCount;
		private bool _isRefreshing;
		private bool _isLoadingMore;

		/// <summary>
		/// Continuation token for the next page. It is null when the server reports no more items,
		/// which makes LoadMoreRecurringSchedules return at once.
		/// </summary>
		private string nextToken;
		/// <summary>
		/// True while InternalLoadRefreshing or HandleLoadMore is awaiting. While it is set,
		/// HandleRefresh drops the request.
		/// </summary>
		private bool debounceRefresh;

		private ObservableCollectionFast<BindableRecurringSchedule> _schedules;
		private double _numOfResults;
		private string _refNum;
		private bool _hasMore;
		private Command _clearFiltersCommand;

		public RecurringSchedulesViewModel(
			IRecurringSheduleService recurringSheduleService,
			RecurringScheduleFilterBubblesViewModel bubbelsViewModel,
			SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel
			)
		{
			this.recurringSheduleService = recurringSheduleService;
			this.BubblesViewModel = bubbelsViewModel;
			this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
			Schedules = new ObservableCollectionFast<BindableRecurringSchedule>();
			RefreshCommand = new Command(() => HandleRefresh());
			// Any property change on this view model recounts NumOfResults. A new count therefore
			// reaches the UI when IsRefreshing or IsLoadingMore is reset after a fetch.
			PropertyChanged += RecurringSchedulesViewModel_PropertyChanged;
		}

		public bool IsRefreshing
		{
			get { return _isRefreshing; }
			set
			{
				// NoData and ResultsFoundVisible are derived from this flag, so they are only
				// re-announced when it actually changes.
				if (SetProperty(ref _isRefreshing, value))
				{
					RaisePropertyChanged(nameof(NoData));
					RaisePropertyChanged(nameof(ResultsFoundVisible));
				}
			}
		}
		public bool IsLoadingMore
		{
			get { return _isLoadingMore; }
			set { SetProperty(ref _isLoadingMore, value); }
		}
		public bool NoData
		{
			get
			{
				// Empty state shows only when no fetch is running and the list is null or has no
				// rows.
				if (IsRefreshing)
					return false;
				else if (Schedules != null && Schedules.Count > 0)
					return false;
				else return true;
			}
		}
		public ObservableCollectionFast<BindableRecurringSchedule> Schedules
		{
			get { return _schedules; }
			set { SetProperty(ref _schedules, value); }
		}

		private double NumOfResults
		{
			get { return _numOfResults; }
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
				// Pluralises unless the count is exactly 1. For example, 1 gives "1 Result", and 3
				// with RefNum "R1" gives "3 Results (#R1)".
				string txt = $"{NumOfResults} Result{(NumOfResults != 1 ? "s" : "")}";
				if (!string.IsNullOrEmpty(RefNum))
				{
					txt += $" (#{RefNum})";
				}
				return txt;
			}
		}
		public string RefNum
		{
			get { return _refNum; }
			set
			{
				SetProperty(ref _refNum, value);
				// Raised even when the value is unchanged, so ResultsFound is recomputed on every
				// assignment.
				RaisePropertyChanged(nameof(ResultsFound));
			}
		}


		public bool ResultsFoundVisible
		{
			get
			{
				if (IsRefreshing)
					return false;
				else
					return true;
			}
		}
		public RecurringScheduleFilterBubblesViewModel BubblesViewModel { get; }
		/// <summary>
		/// Builds a fresh filter from the current bubbles on each read; each request reads it once.
		/// </summary>
		IRecurringScheduleFilter ProduceHistoryFilter => BubblesViewModel.ProduceFilter();

		public bool HasMore
		{
			get { return _hasMore; }
			set { SetProperty(ref _hasMore, value); }
		}

		public Command RefreshCommand { get; }
		public Command ClearFiltersCommand => _clearFiltersCommand ??=
			new Command(HandleClearFilters);

		#region HEADER


		/// <summary>
		/// Shows the selected company name, or nothing when the dropdown view model is missing.
		/// </summary>
		public override string LeftText => sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;
		public override Color LeftTextColor => Colors.Gray1;
		public override bool LeftTextAllCaps => false;
		public override EventHandler LeftTextClick => Handle_DBADropdownClick;


		public override string LeftIcon => Images.ArrowDown;
		public override Color LeftIconColor => Colors.DefaultRed;
		public override EventHandler LeftIconClick => Handle_DBADropdownClick;
		/// <summary>
		/// Both the left text and the left icon open the same DBA popup over the shared dropdown
		/// view model.
		/// </summary>
		private void Handle_DBADropdownClick(object sender, EventArgs e)
		{
			var page = new DBADropdownPopupPage(sideMenuDBADropdownViewModel);
			NavPage.PushProviderModalAsync(page, animated: true);
		}





		public override string RightIcon => "open_filter.png";
		public override Color RightIconColor => Colors.Gray8;
		public override EventHandler RightIconClick => HandleOpenFilters;




		#endregion

		#region LIFECYCLE 

		public override void OnAppearing()
		{
			base.OnAppearing();
			// Subscribed on every appearing and removed in OnDisappearing, so bubble removals only
			// reload while the page is visible.
			BubblesViewModel.OnAfterBubbleRemove += BubblesViewModel_OnAfterBubbleRemove;
			if (!OnDBAChangedBoundOnce)
			{
				// Unlike the bubble handler, this subscription lives until OnManagedDispose.
				sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
				sideMenuDBADropdownViewModel.DropdownViewModel.OnAppearing();
				OnDBAChangedBoundOnce = true;

				if (Device.RuntimePlatform == Device.iOS)
				{
					RefreshNavBar();
				}
			}
			// The list is reloaded each time the page appears, with pull-to-refresh suppressed
			// meanwhile.
			InternalLoadRefreshing();
		}
		public override void OnDisappearing()
		{
			base.OnDisappearing();
			BubblesViewModel.OnAfterBubbleRemove -= BubblesViewModel_OnAfterBubbleRemove;
		}
		public override void OnManagedDispose()
		{
			base.OnManagedDispose();
			sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
		}



		private async void DropdownViewModel_OnDbaChanged()
		{
			// Pop to root page
			if (NavPage.IsLastPageOnStack(typeof(RecurringSchedulesPage)) == false)
			{
				// Returns to this list page, then waits 300 ms before refreshing the header so it
				// shows the new DBA name.
				await NavPage.PopToProviderAsync<RecurringSchedulesViewModel>();
				await Task.Delay(300);
				RefreshNavBar();
			}
			else
			{
				RefreshNavBar();
				if (Device.RuntimePlatform == Device.iOS)
				{
					// When the page is already on top, only iOS reloads the list here.
					InternalLoadRefreshing();
				}
			}
		}

		private async void BubblesViewModel_OnAfterBubbleRemove(Bubble2<RecurringScheduleFilterType> removedBubble)
		{
			// Update number of filters in nav bar
			SetNumOfFiltersAndNotify(BubblesViewModel?.Bubbles?.Count ?? 0);

			// Reload
			await LoadRecurringSchedules();
		}

		#endregion


		private void SetNumOfFiltersAndNotify(int value)
		{
			SetNumOfFilters(value);
			NavPage.SetState(this, true);
		}
		private void SetNumOfFilters(int value)
		{
			// Zero or negative counts are stored as null rather than 0.
			if (value > 0)
			{
				this.appliedFiltersCount = value;
			}
			else
			{
				this.appliedFiltersCount = null;
			}
		}
		private void RecurringSchedulesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Excludes the load-more placeholder, so a list of 10 schedules plus the placeholder
			// reports 10.
			NumOfResults = Schedules.Count(item => !item.IsLoadMore);
		}

		private async void InternalLoadRefreshing()
		{
			// Set only around this load, so pull-to-refresh is ignored while it runs. Other reload
			// paths do not check this flag.
			debounceRefresh = true;
			await LoadRecurringSchedules();
			debounceRefresh = false;
		}
		private async Task LoadRecurringSchedules()
		{
			try
			{
				IsRefreshing = true;

				// Clear prepending refresh
				this.Schedules.Clear();
				this.HasMore = false;
				this.RefNum = string.Empty;

				// Prepare request 
				var options = new RecurringScheduleOptions(10, null, "Descending", null);
				options.Filters = ProduceHistoryFilter;

				// Make request
				var response = await Task.Run(async () =>
				{
					LogMessage("Execute fetch recurring schedules");
					return await recurringSheduleService
					.GetRecurringScheduleListAsync(options);
				});


				if (response.IsSuccess)
				{
					// "S" is the result code treated as success. Any other code shows the server's
					// error text, or a default message when that text is empty.
					if (response.Data.Result == "S")
					{
						var scheduleList = Map(response.Data.Schedules);
						HasMore = response.Data.HasMore;
						this.RefNum = response.Data.RefNum;

						// Set next token only if more items are available
						this.nextToken = HasMore ? response.Data.NextToken : null;

						// For better performance, experienced smoother UI using this instead replacing
						// the entire collection
						this.Schedules.ReplaceWith(scheduleList);
					}
					else
					{
						var msg = string.IsNullOrEmpty(response.Data?.Error) == false ? response.Data?.Error : "Fetched recurring schedules with an error";
						LogMessage(msg);
						await DisplayAlert("Recurring schedules", msg, "Cancel");
					}
				}
				else
				{
					LogMessage("Fetched recurring schedules with an error");
					// A failed call shows the service's error message instead of the list.
					await DisplayAlert("Recurring schedules", response.ErrorMessage.Message, "Ok");
				}
			}
			catch (Exception ex)
			{
				LogMessage($"Error - {ex.GetType().FullName}, {ex.Message}, {ex.StackTrace}");
				await DisplayAlert("Recurring schedule", "An error occurred while fetching recurring schedule.", "Ok");
			}
			finally
			{
				// Always clears the spinner, even after an error. The reset also triggers the
				// recount of NumOfResults.
				IsRefreshing = false;
			}
		}
		/// <summary>
		/// Wraps each schedule as a bindable row carrying three callbacks: new transaction, delete
		/// and open. This lets row actions route back into this view model.
		/// </summary>
		private IList<BindableRecurringSchedule> Map(IEnumerable<RecurringSchedule> schedules)
		{
			var list = new List<BindableRecurringSchedule>();

			foreach (var item in schedules)
			{
				list.Add(BindableRecurringSchedule.AsItem(
					item,
					new NewDelegate<RecurringSchedule>(HandleNewTransaction),
					new DeleteDelgate<RecurringSchedule>(HandleDeleteRecurringSchedule),
					new OpenDelegate<RecurringSchedule>(HandleOpenRecurringSchedule)
					));
			}

			return list;
		}
		private async void HandleNewTransaction(BelviLix.Domain.Models.RecurringSchedule schedule)
		{
			// LoadCustomer returns null after showing its own alert, in which case nothing is
			// pushed.
			var customer = await LoadCustomer(schedule.CustomerId);
			if (customer != null)
			{
				this.ResolveViewModel(
					out RecurringScheduleCustomerNewTransactionViewModel recurringScheduleNewTransactionViewModel,
					null, customer.ToDIParameter()
				);
				var page = PageResolver.Resolve(recurringScheduleNewTransactionViewModel);
				await NavPage.PushProviderAsync(page);
			}
		}
		/// <summary>
		/// The schedule argument is not used; the whole list is reloaded from the first page.
		/// </summary>
		private async void HandleDeleteRecurringSchedule(RecurringSchedule schedule)
		{
			// Refresh the page
			await LoadRecurringSchedules();
		}


		private async void HandleOpenFilters(object sender, EventArgs e)
		{
			var vm = await TryCretaFilterVieModel();

			var page = PageResolver.Resolve(vm);
			await NavPage.PushProviderAsync(page);
		}


		private async void HandleOpenRecurringSchedule(BelviLix.Domain.Models.RecurringSchedule schedule)
		{
			var customer = await LoadCustomer(schedule.CustomerId);
			if (customer != null)
			{
				this.ResolveViewModel(
					out RecurringScheduleCustomerDetailsViewModel customerDetailsViewModel,
					null, customer.ToDIParameter(), CustomerDetailsSections.RecurringSchedule.ToDIParameter(), schedule.ScheduleId.ToDIParameter());
				var page = PageResolver.Resolve(customerDetailsViewModel);
				await NavPage.PushProviderAsync(page);
			}
		}

		/// <summary>
		/// Resolves the filter page's view model with the shared bubbles. If resolution throws, it
		/// waits 50 ms and tries again, repeating until resolution succeeds.
		/// </summary>
		private async Task<RecurringScheduleFilterViewModel> TryCretaFilterVieModel()
		{
			try
			{
				this.ResolveViewModel(out RecurringScheduleFilterViewModel vm,
				 null, BubblesViewModel.ToDIParameter());

				return vm;
			}
			catch (Exception)
			{
				await Task.Delay(50);
				return await TryCretaFilterVieModel();
			}
		}

		private async void HandleRefresh()
		{
			// Attempt to debounce pull-to-refresh 

			if (debounceRefresh)
			{
				LogMessage("Debouncing refresh...");
				return;
			}

			LogMessage("Executing handle refresh...");
			await LoadRecurringSchedules();
		}
		private async void HandleClearFilters()
		{
			// Emptying the bubbles first means the reload's filter is built from no bubbles.
			BubblesViewModel.Bubbles.Clear();
			await LoadRecurringSchedules();
		}

		// Manual load more feature
		public void ExecuteLoadMoreRecurringSchedules()
		{
			// Load-more runs only when the server reported more items and no refresh or load-more
			// is in flight.
			if (HasMore && IsRefreshing == false && IsLoadingMore == false)
			{
				HandleLoadMore();
			}
		}

		private async void HandleLoadMore()
		{
			debounceRefresh = true;
			await LoadMoreRecurringSchedules();
			debounceRefresh = false;
		}

		private async Task LoadMoreRecurringSchedules()
		{
			if (IsLoadingMore || string.IsNullOrEmpty(nextToken))
			{
				return;
			}

			IsLoadingMore = true;

			var loadMoreItem = BindableRecurringSchedule.AsLoadMore();

			try
			{
				// The placeholder row is appended last and stays last while the new items are
				// inserted.
				Schedules.Add(loadMoreItem);

				// Prepare request
				var options = new RecurringScheduleOptions(10, null, "Descending", null);
				options.Filters = ProduceHistoryFilter;
				// Same page size and order as the first load, continued from the saved token.
				options.NextToken = nextToken;

				// Make Request
				var response = await Task.Run(async () =>
				{
					LogMessage("Execute fetch more recurring schedules");
					return await recurringSheduleService
					.GetRecurringScheduleListAsync(options);
				});

				if (response.IsSuccess)
				{
					// A reload during this request clears the list and its placeholder, so the page
					// is only kept while the placeholder is still there.
					if (response.Data.Result == "S" && Schedules.Contains(loadMoreItem))
					{
						var scheduleList = Map(response.Data.Schedules);

						// Sync data to UI
						HasMore = response.Data.HasMore;
						this.RefNum = response.Data.RefNum;
						this.nextToken = HasMore ? response.Data.NextToken : null;

						// Insert received items before the load more item
						foreach (var item in scheduleList)
						{
							// Inserts at Count - 1, just before the placeholder. With 10 rows plus
							// the placeholder, the first new item goes to index 10 and the
							// placeholder moves to 11.
							Schedules.Insert(Schedules.Count - 1, item);
						}
					}
				}
				else
				{
					LogMessage("Fetched recurring schedules with an error");
					await DisplayAlert("Recurring schedules", response.ErrorMessage.Message, "Ok");
				}
			}
			catch (Exception ex)
			{
				LogMessage($"Error - {ex.GetType().FullName}, {ex.Message}, {ex.StackTrace}");
				await DisplayAlert("Recuring schedule", "An error occurred while fetching more transaction history.", "Ok");
			}
			finally
			{
				// The placeholder is removed on every path, including errors and discarded pages.
				// IsLoadingMore is then reset, which also triggers the recount.
				Schedules.Remove(loadMoreItem);
				IsLoadingMore = false;
			}
		}

		private async Task<Customer> LoadCustomer(string cutomerId)
		{
			// The customer service and mapper are resolved from the container on each call rather
			// than injected.
			var customerService = DIContainer.Instance.Resolve<ICustomerService>();
			try
			{
				var outcome = await Task.Run(async () =>
				{
					return await customerService.GetCustomerAsync(cutomerId);
				});

				if (outcome.IsSuccess)
				{
					var mapper = DIContainer.Instance.Resolve<IMapper>();
					// Converts the service data to a Customer. Every failure path shows an alert
					// and falls through to return null.
					return mapper.Map<Customer>(outcome.Data);
				}
				else
				{
					var msg = !string.IsNullOrEmpty(outcome.ErrorMessage?.Message) ? outcome.ErrorMessage.Message : "An error occurred. Please contact customer support";
					await DisplayAlert(null, msg, "Cancel");
				}
			}
			catch (Exception)
			{
				await DisplayAlert(null, "An error occurred. Please contact customer support", "Cancel");
			}

			return null;
		}
		/// <summary>
		/// Public entry for creating a schedule. It resolves the new-schedule view model without
		/// parameters and pushes its page.
		/// </summary>
		public async Task NavigateToCreateNewRecurring()
		{
			this.ResolveViewModel(out NewReccuringScheduleViewModel newReccuringScheduleViewModel);
			var page = PageResolver.Resolve(newReccuringScheduleViewModel);
			await NavPage.PushProviderAsync(page);
		}
	}
}
