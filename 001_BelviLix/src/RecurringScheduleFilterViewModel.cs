/*
 * Drives a recurring-schedule filter screen whose filter rows are kept in step with a shared
 * bubbles view model: setting a filter value replaces that type's bubble, and removing a bubble
 * clears its filter. Option-style rows open modal popups, and their selection commands write the
 * picked value back into the matching filter and then close the popup. OnAppearing records the
 * bubbles as a type-to-value snapshot and subscribes to bubble events, and OnDisappearing drops
 * both. Going back reports the bubble count and whether the current bubbles differ from that
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BelviLix.Data;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    public class RecurringScheduleFilterViewModel : BaseViewModel
    {
        /// <summary>
        /// Bubble snapshot taken in OnAppearing and set to null in OnDisappearing; HasStateChanged
        /// compares it with the bubbles present at exit.
        /// </summary>
        Dictionary<RecurringScheduleFilterType, object> enterState;
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => BackClick_Handler;
        public override EventHandler LeftTextClick => BackClick_Handler;
        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;

        public override string LeftText => "Done";
        public override string RightText => "Reset all";
        public override EventHandler RightTextClick => ResetAllClick_Handler;
        /// <summary>
        /// Red while at least one bubble exists, otherwise gray; BubblesViewModel_PropertyChanged
        /// calls NavPage.SetState when HasBubbles changes, so the toolbar reads this getter again.
        /// </summary>
        public override Color RightTextColor {
            get {
                return (BubblesViewModel.HasBubbles) ? Colors.DefaultRed : Colors.Gray1;
            }
        }

        /// <summary>
        /// Filters
        /// </summary>
        public ObservableCollectionFast<RecurringScheduleBindableFilter> Filters { get; }

        /// <summary>
        /// Bubbles
        /// </summary>
        public RecurringScheduleFilterBubblesViewModel BubblesViewModel { get; }

        /// <summary>
        /// FrequencySelectedCommand
        /// </summary>
        private Command<Frequency> FrequencySelectedCommand {
            // Each read builds a new Command; it stores the chosen Frequency on the Frequency
            // filter row and closes the modal popup. First throws if InitFilters has not added
            // that row.
            get => new Command<Frequency>((Frequency i) =>
            {
                var option = Filters.First(e => e.FilterType == RecurringScheduleFilterType.Frequency);
                option.SetOptionValue(i);
                ClosePopupCommand.Execute(null);
            });
        }
        Command<StartDateFilter> StartDateSelectedCommand
        {
            get => new Command<StartDateFilter>((StartDateFilter i) =>
            {
                var option = Filters.First(e => e.FilterType == RecurringScheduleFilterType.StartDate);
                option.SetOptionValue(i);
                ClosePopupCommand.Execute(null);
            });
        }

        /// <summary>
        /// ActiveSelectedCommand
        /// </summary>
        private Command<List<BindableOptionsViewItem>> ActiveSelectedCommand {
            // Casts each selected option's Value to RecurringScheduleActiveType and passes the
            // whole list to the Active row, so a selection with nothing ticked stores an empty
            // list rather than clearing the filter.
            get => new Command<List<BindableOptionsViewItem>>((List<BindableOptionsViewItem> i) =>
            {
                var option = Filters.First(e => e.FilterType == RecurringScheduleFilterType.Active);
                var selectedlist = new List<RecurringScheduleActiveType>();
                foreach (var item in i)
                    selectedlist.Add((RecurringScheduleActiveType)item.Value);
                
                option.SetOptionValue(selectedlist);
                ClosePopupCommand.Execute(null);
            });
        } 
        /// <summary>
        /// ClosePopupCommand
        /// </summary>
        private Command ClosePopupCommand => new Command(async () => await NavPage.PopProviderModalAsync(true));

        /// <summary>
        /// BackClick_Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BackClick_Handler(object sender, EventArgs e)
            => await NavPage.PopProviderAsync(new HistoryFiltersViewModel.PageExitState() { NumberOfAppliedFilters = BubblesViewModel?.Bubbles?.Count ?? 0, StateChanged = HasStateChanged() });
            
        /// <summary>
        /// Called from OnAppearing, so the snapshot reflects the bubbles as they stood when the
        /// screen was shown.
        /// </summary>
        private void SaveEnterState() => enterState = this.SnapshotCurrentFilterState();
        private void ClearEnterState() => enterState = null;
        /// <summary>
        /// A null snapshot stands for "no bubbles". For example, entering with no bubbles (null)
        /// and leaving with one Frequency bubble takes the second branch and returns true.
        /// </summary>
        private bool HasStateChanged() {
            var enter = enterState;
            var exit = this.SnapshotCurrentFilterState();

            if (enter == null && exit == null) {
                return false;
            }

            if (enter == null && exit != null) {
                return true;
            }

            if (enter != null && exit == null) {
                return true;
            }

            if (enter.Keys.Count != exit.Keys.Count) {
                return true;
            }

            // Sum of the enum keys guards against two snapshots of equal size holding different
            // filter types; with keys 1 and 4 against 2 and 3 both sums are 5, so the per-key loop
            // below counts a missing key as a change.
            var enterSum = enter.Keys.Sum(k => (int)k);
            var exitSum = exit.Keys.Sum(k => (int)k);

            if (enterSum != exitSum) {
                return true;
            }

            // Reached only when both snapshots have the same key count and the same key sum; each
            // exit key is then looked up in the enter snapshot, and its value is compared with the
            // != operator on object.
            foreach (var key in exit.Keys) {
                if (!enter.TryGetValue(key, out var enterValue) || enterValue != exit[key]) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when the bubble list is empty. Otherwise it maps each bubble's FilterType
        /// to its Value; Dictionary.Add throws on a repeated FilterType, so this relies on the
        /// one-bubble-per-type rule that BindableFilter_ValueSetDelegate maintains.
        /// </summary>
        private Dictionary<RecurringScheduleFilterType, object> SnapshotCurrentFilterState()
        {
            if (BubblesViewModel?.Bubbles?.Any() == false) {
                return null;
            }

            var result = new Dictionary<RecurringScheduleFilterType, object>();
            foreach (var bubble in BubblesViewModel.Bubbles) {
                result.Add(bubble.FilterType, bubble.Value);
            }

            return result;
        }

        /// <summary>
        /// ResetAllClick_Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetAllClick_Handler(object sender, EventArgs e)
        {
            // Separator rows are in Filters as well, so they get ClearFilter too. After one
            // Refresh for the whole list, the bubbles are cleared directly.
            foreach (var item in Filters)
                item.ClearFilter();

            Filters.Refresh();
            BubblesViewModel.Bubbles.Clear();
        }

        /// <summary>
        ///  RecurringScheduleFilterViewModel
        /// </summary>
        /// <param name="bubblesViewModel"></param>
        public RecurringScheduleFilterViewModel(RecurringScheduleFilterBubblesViewModel bubblesViewModel)
        {
            BubblesViewModel = bubblesViewModel;
            Filters = new ObservableCollectionFast<RecurringScheduleBindableFilter>();
            // Must run before the loop below, because the loop reads the filter rows that
            // InitFilters creates.
            InitFilters();

            // set initial state
            foreach (var filter in Filters)
            {
                // Restores a row from an existing bubble of the same type, so reopening the screen
                // shows the filters that were already applied.
                var bubble = BubblesViewModel.Bubbles.FirstOrDefault(p => p.FilterType == filter.FilterType);
                if (bubble != null)
                {
                    filter.InitWithBubble(bubble);
                }
            }
        }

        /// <summary>
        /// OnAppearing
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            SaveEnterState();
            // Subscriptions last only while the screen is visible; OnDisappearing removes the same
            // two handlers, so repeated appear/disappear cycles do not stack them.
            BubblesViewModel.PropertyChanged += BubblesViewModel_PropertyChanged;
            BubblesViewModel.OnBeforeBubbleRemove += BubblesViewModel_OnBeforeBubblRemove;
        }

        /// <summary>
        /// OnDisappearing
        /// </summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            ClearEnterState();
            BubblesViewModel.PropertyChanged -= BubblesViewModel_PropertyChanged;
            BubblesViewModel.OnBeforeBubbleRemove -= BubblesViewModel_OnBeforeBubblRemove;
        }

        /// <summary>
        /// BubblesViewModel_PropertyChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BubblesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only HasBubbles triggers a state refresh, and that is what updates RightTextColor;
            // other property changes are ignored.
            if (e.PropertyName.Equals("HasBubbles"))
                NavPage.SetState(this);
        }

        /// <summary>
        /// BubblesViewModel_OnBeforeBubblRemove
        /// </summary>
        /// <param name="bubble"></param>
        void BubblesViewModel_OnBeforeBubblRemove(Bubble2<RecurringScheduleFilterType> bubble)
        {
            // Clears the row behind a bubble just before the bubble goes away. First throws if no
            // row has that FilterType.
            var filter = Filters.First(e => e.FilterType == bubble.FilterType);
            filter.ClearFilter();
            Filters.RefreshItem(filter);
        }

        /// <summary>
        /// InitFilters
        /// </summary>
        private void InitFilters()
        {
            var active = RecurringScheduleBindableFilter.AsOptions(RecurringScheduleFilterType.Active, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate, ActiveBindableFilter_OptionDelegate);
            var amount = RecurringScheduleBindableFilter.AsExpandable(RecurringScheduleFilterType.Amount, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var company = RecurringScheduleBindableFilter.AsExpandable(RecurringScheduleFilterType.Company, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var customer = RecurringScheduleBindableFilter.AsExpandable(RecurringScheduleFilterType.Customer, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var frequency = RecurringScheduleBindableFilter.AsOptions(RecurringScheduleFilterType.Frequency, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate, FrequencyBindableFilter_OptionDelegate);
            var scheduleName = RecurringScheduleBindableFilter.AsExpandable(RecurringScheduleFilterType.ScheduleName, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var startDate = RecurringScheduleBindableFilter.AsOptions(RecurringScheduleFilterType.StartDate, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate, StartDateBindableFilter_OptionDelegate);
            // The order of this array is the display order of the rows.
            var source = new[] { scheduleName, company, startDate, frequency, amount, customer, active };
            // 2n-1 slots: a row on every even index and a separator between rows. With 7 rows the
            // total is 13, i=4 maps to source[2] (startDate), and i=5 is a separator, so no
            // separator appears after the last row.
            var total = source.Length + source.Length - 1;
            var list = new List<RecurringScheduleBindableFilter>(total);
            for (int i = 0; i < total; i++)
            {
                if (i % 2 == 0) //filter
                {
                    var index = i / 2;
                    var filter = source[index];
                    list.Add(filter);
                }
                else //separator
                {
                    list.Add(RecurringScheduleBindableFilter.Separator());
                }
            }
            // Added in one AddRange call, not row by row.
            Filters.AddRange(list);
        }

        /// <summary>
        /// BindableFilter_ValueSetDelegate
        /// </summary>
        /// <param name="setItem"></param>
        void BindableFilter_ValueSetDelegate(RecurringScheduleBindableFilter setItem)
        {
            //remove outgoing bubble
            var bubble = BubblesViewModel.Bubbles.FirstOrDefault(b => b.FilterType == setItem.FilterType);
            // Removing the old bubble first keeps at most one bubble per filter type, which
            // SnapshotCurrentFilterState depends on.
            if (bubble != null) BubblesViewModel.Bubbles.Remove(bubble);

            //create incoming bubble and add to bubbles list
            var incomingBubble = new Bubble2<RecurringScheduleFilterType>(setItem.FilterType, BubblesViewModel.BubbleTextFromFilterType(setItem.FilterType), setItem.Value, setItem.DisplayValue);
            BubblesViewModel.Bubbles.Add(incomingBubble);
        }

        /// <summary>
        /// BindableFilter_RefreshDelegate
        /// </summary>
        /// <param name="itemToRefresh"></param>
        void BindableFilter_RefreshDelegate(RecurringScheduleBindableFilter itemToRefresh)
        {
            // Refreshes only the changed row instead of the whole list.
            Filters.RefreshItem(itemToRefresh);
        }

        /// <summary>
        /// FrequencyBindableFilter_OptionDelegate
        /// </summary>
        /// <param name="type"></param>
        /// <param name="item"></param>
        async void FrequencyBindableFilter_OptionDelegate(RecurringScheduleFilterType type, RecurringScheduleBindableFilter item)
        {
            Frequency prevalued = null;
            var filterValue = this.Filters.First(e => e.FilterType == RecurringScheduleFilterType.Frequency);
            var frequencyViewModel = new FrequencyPopupViewModel()
            {
                OptionSelectedCommand = FrequencySelectedCommand,
                ClosePopupCommand = ClosePopupCommand
            };

            // Pre-fills the popup only when the row already holds a Frequency. A null
            // InvariantCount is shown as a single space.
            if (filterValue?.Value is Frequency)
            {
                prevalued = filterValue.Value as Frequency;
                frequencyViewModel.SelectedInvariantCount = prevalued.InvariantCount.HasValue ? prevalued.InvariantCount.Value.ToString() : " ";
                frequencyViewModel.SelectedInvariantType = new IntervalTypeItem(prevalued.InvarinatType);
            }

            var popup = new FrequencyPopup(frequencyViewModel);
            await NavPage.PushProviderModalAsync(popup, true);
        }

        /// <summary>
        /// ActiveBindableFilter_OptionDelegate
        /// </summary>
        /// <param name="type"></param>
        /// <param name="item"></param>
        async void ActiveBindableFilter_OptionDelegate(RecurringScheduleFilterType type, RecurringScheduleBindableFilter item)
        {
            // Only the Active type is handled here; any other type goes to
            // Guard.ThrowInNonRelease.
            if (type == RecurringScheduleFilterType.Active)
            {

                var map = new Dictionary<RecurringScheduleActiveType, string> {
                        { RecurringScheduleActiveType.Active, RecurringScheduleActiveTypeLocalization.ForType(RecurringScheduleActiveType.Active) },
                        { RecurringScheduleActiveType.Inactive, RecurringScheduleActiveTypeLocalization.ForType(RecurringScheduleActiveType.Inactive) }
                    };
                // Both states are offered as options, and the ones already stored on the Active
                // row are selected before the popup opens.
                var activeList = OptionsViewModel.Generate(map);
                var value = Filters.First(e => e.FilterType == RecurringScheduleFilterType.Active).Value;
                var checkedTypes = value as IEnumerable<RecurringScheduleActiveType>;
                if (checkedTypes != null) {
                    foreach (var checkedType in checkedTypes) {
                        // First throws if a stored type has no matching option; only Active and
                        // Inactive are in the map.
                        var activeOption = activeList.First(e => e.Value != null && (RecurringScheduleActiveType)e.Value == checkedType);
                        activeOption.Select();
                    }
                }

                // Opens the options popup with the title "Active" and an "Apply" button;
                // ActiveSelectedCommand receives the selected items.
                var vm = new OptionsViewModel("Active", true, activeList, false, "Apply")
                {
                    CloseOptionsCommand = ClosePopupCommand,
                    OptionSelectedCommand = ActiveSelectedCommand
                };

                var types = new OptionsView(vm);
                await NavPage.PushProviderModalAsync(types, true);
            }
            else
            {
                Guard.ThrowInNonRelease<NotImplementedException>(true, $"{type} is not supported in this click handler");
            }
        }

        /// <summary>
        /// StartDateBindableFilter_OptionDelegate
        /// </summary>
        /// <param name="type"></param>
        /// <param name="item"></param>
        async void StartDateBindableFilter_OptionDelegate(RecurringScheduleFilterType type, RecurringScheduleBindableFilter item)
        {
            StartDateFilter startDateFilter = null;
            var filterValue = this.Filters.First(e => e.FilterType == RecurringScheduleFilterType.StartDate);
            var startDateViewModel = new StartDatePopupViewModel()
            {
                OptionSelectedCommand = StartDateSelectedCommand,
                ClosePopupCommand = ClosePopupCommand
            };

            // The pattern match both checks and binds, so the calendar type and start date are
            // copied only when a StartDateFilter is stored on the row.
            if (filterValue?.Value is StartDateFilter filter)
            {
                startDateFilter = filter;
                startDateViewModel.SelectedCalendarType = startDateFilter.CalendarType;
                startDateViewModel.StartDate = startDateFilter.StartDate;
            }

            var popup = new StartDatePopupPage(startDateViewModel);
            // The popup's StartDateSelectedCommand writes the choice back to the StartDate row and
            // closes the modal.
            await NavPage.PushProviderModalAsync(popup, true);
        }
    }
}
