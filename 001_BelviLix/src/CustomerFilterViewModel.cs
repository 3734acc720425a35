/*
 * Drives the customer filter screen, which holds a list of expandable filter rows and a strip of
 * bubbles that mirror the values set in them. Rows and bubbles are kept in step both ways: setting
 * a row replaces its bubble, and removing a bubble clears its row. On appearing, the view model
 * records a snapshot of the bubbles and subscribes to the bubble events. On leaving through Done,
 * it compares that snapshot with the current bubbles and pops the page with the bubble count and a
 * changed flag. On disappearing, it drops the snapshot and unsubscribes, so the calls must pair.
 */
using Autofac;
using BelviLix.Data;
using BelviLix.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public class CustomerFilterViewModel : BaseViewModel
    {
        #region Init

        /// <summary>
        /// Bubble values keyed by filter type, captured in OnAppearing; null means there were no
        /// bubbles or the page is not showing.
        /// </summary>
        private Dictionary<CustomerFilterType, object> savedEnterState;

        public CustomerFilterViewModel(CustomerFilterBubblesViewModel bubblesViewModel)
        {
            this.BubblesViewModel = bubblesViewModel;
            Filters = new ObservableCollectionFast<CustomerBindableFilter>();

            InitFilters();

            // Populate filters state
            foreach (var bubble in this.BubblesViewModel.Bubbles)
            {
                // Restores row state from bubbles that already exist, so reopening the page shows
                // the earlier values in their rows.
                var correspondingFilter = Filters.FirstOrDefault(f => f.FilterType == bubble.FilterType);
                correspondingFilter.InitWithBubble(bubble);
            }
        }

        #endregion

        #region Overrides

        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override System.EventHandler LeftIconClick => new System.EventHandler(BackClick_Handler);

        // Left text click is exactly same as left icon click
        public override System.EventHandler LeftTextClick => new System.EventHandler(BackClick_Handler);

        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;
        public override string LeftText => "Done";

        public override string RightText => "Reset all";
        public override EventHandler RightTextClick => new System.EventHandler(ResetAllClick_Handler);

        /// <summary>
        /// Red only while bubbles exist; BubblesViewModel_PropertyChanged re-sets the nav state
        /// when HasBubbles flips.
        /// </summary>
        public override Color RightTextColor => BubblesViewModel.HasBubbles ? Colors.DefaultRed : Colors.Gray1;

        private async void BackClick_Handler(object sender, System.EventArgs e)
        {
            // The receiving page gets the bubble count, or 0 if the bubbles are missing, and
            // whether they differ from the snapshot taken when the page appeared.
            await NavPage.PopProviderAsync(new HistoryFiltersViewModel.PageExitState
            {
                NumberOfAppliedFilters = BubblesViewModel?.Bubbles?.Count ?? 0,
                StateChanged = HasStateChanged()
            });
        }

        private void SaveEnterState()
        {
            savedEnterState = SnapshotCurrentFilterState();
        }

        private void ClearEnterState() => savedEnterState = null;

        /// <summary>
        /// Null stands for no bubbles, so entering with none and leaving with none is unchanged,
        /// while gaining or losing all bubbles is a change.
        /// </summary>
        private bool HasStateChanged()
        {
            var enterState = savedEnterState;
            var currentState = SnapshotCurrentFilterState();

            if (enterState == null && currentState == null) return false;
            if (enterState == null && currentState != null) return true;
            if (enterState != null && currentState == null) return true;

            // At this point both states are not null
            if (enterState.Keys.Count != currentState.Keys.Count) return true;

            // The key sum is a quick check once counts match; the loop below catches sets with
            // equal sums but different keys, because a missing key counts as a change.
            var enterKSum = enterState.Keys.Sum(k => (int)k);
            var curKSum = currentState.Keys.Sum(k => (int)k);

            if (enterKSum != curKSum) return true;

            foreach (var key in currentState.Keys)
            {
                if (!enterState.TryGetValue(key, out var enterValue) || enterValue != currentState[key]) return true;
            }

            return false;
        }

        private Dictionary<CustomerFilterType, object> SnapshotCurrentFilterState()
        {
            // With an empty bubble list this returns null rather than an empty dictionary, which
            // HasStateChanged relies on.
            if (BubblesViewModel?.Bubbles?.Any() == false) return null;

            var retDict = new Dictionary<CustomerFilterType, object>();

            foreach (var bubble in BubblesViewModel.Bubbles)
            {
                // Add would throw on a repeated filter type; BindableFilter_ValueSetDelegate keeps
                // one bubble per type.
                retDict.Add(bubble.FilterType, bubble.Value);
            }

            return retDict;
        }

        #endregion

        #region API

        /// <summary>
        /// Clears every row, including separators, then empties the bubbles.
        /// </summary>
        private void ResetAllClick_Handler(object sender, System.EventArgs e)
        {
            foreach (var filter in Filters)
            {
                filter.ClearFilter();
            }

            // Rows are refreshed before the bubbles are cleared.
            Filters.Refresh();
            BubblesViewModel.Bubbles.Clear();
        }

        #endregion

        #region Bindings

        public ObservableCollectionFast<CustomerBindableFilter> Filters { get; }
        public CustomerFilterBubblesViewModel BubblesViewModel { get; }

        #endregion

        #region Life Cycle

        public override void OnAppearing()
        {
            base.OnAppearing();
            SaveEnterState();

            BubblesViewModel.PropertyChanged += BubblesViewModel_PropertyChanged;
            BubblesViewModel.OnBeforeBubbleRemove += BubblesViewModel_OnBeforeBubblRemove;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            ClearEnterState();

            BubblesViewModel.PropertyChanged -= BubblesViewModel_PropertyChanged;
            BubblesViewModel.OnBeforeBubbleRemove -= BubblesViewModel_OnBeforeBubblRemove;
        }

        private void BubblesViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // HasBubbles drives RightTextColor, so the page's nav state is set again whenever it
            // changes.
            if (e.PropertyName.Equals(nameof(BubblesViewModel.HasBubbles))) NavPage.SetState(this, true);
        }

        private void BubblesViewModel_OnBeforeBubblRemove(Bubble2<CustomerFilterType> b)
        {
            // Each filter type has a row from InitFilters, so a bubble of a supported type finds
            // its row.
            var filter = Filters.Where(e => e.FilterType == b.FilterType).First();
            filter.ClearFilter();
            Filters.RefreshItem(filter);
        }

        #endregion

        #region Helpers

        private void InitFilters()
        {
            var filterId = CustomerBindableFilter.AsExpandable(CustomerFilterType.CustomerID, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var filterNumber = CustomerBindableFilter.AsExpandable(CustomerFilterType.CustomerNumber, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var filterCompany = CustomerBindableFilter.AsExpandable(CustomerFilterType.Company, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var filterFirstName = CustomerBindableFilter.AsExpandable(CustomerFilterType.FirstName, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var filterLastName = CustomerBindableFilter.AsExpandable(CustomerFilterType.LastName, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);
            var filterEmail = CustomerBindableFilter.AsExpandable(CustomerFilterType.Email, BindableFilter_ValueSetDelegate, BindableFilter_RefreshDelegate);

            var filters = new[]
            {
                filterId,
                filterNumber,
                filterCompany,
                filterFirstName,
                filterLastName,
                filterEmail
            };

            // Six filters plus one separator between each neighbour gives 6 + 6 - 1 = 11 slots.
            var count = filters.Length + filters.Length - 1;
            var list = new List<CustomerBindableFilter>(count);
            for (int i = 0; i < count; i++)
            {
                // Even slots take filters[i / 2], and odd slots take separators. For example, i =
                // 4 gives filters[2], the company filter, and i = 5 gives a separator. The list
                // runs ID, sep, Number, sep, Company, sep, First, sep, Last, sep, Email.
                if (i % 2 == 0)
                {
                    var index = i / 2;
                    var item = filters[index];
                    list.Add(item);
                }
                else
                {
                    list.Add(CustomerBindableFilter.Separator());
                }
            }

            this.Filters.AddRange(list);
        }

        private void BindableFilter_ValueSetDelegate(CustomerBindableFilter setItem)
        {
            // Removes any bubble of the same type before adding the new one, so each filter type
            // has at most one bubble and the newest value replaces the old.
            var b = this.BubblesViewModel.Bubbles.FirstOrDefault(item => item.FilterType == setItem.FilterType);
            if (b != null) this.BubblesViewModel.Bubbles.Remove(b);

            var bubble = new Bubble2<CustomerFilterType>(
                setItem.FilterType,
                BubblesViewModel.BubbleTextFromFilterType(setItem.FilterType),
                setItem.Value,
                setItem.DisplayValue
                );

            this.BubblesViewModel.Bubbles.Add(bubble);
        }

        private void BindableFilter_RefreshDelegate(CustomerBindableFilter itemToRefresh)
        {
            Filters.RefreshItem(itemToRefresh);
        }

        private async void OptionsClickDelegate(HistoryFilterType type, BaseBindableFilter item)
        {
        }

        // Transaction type popup

        private Command CloseTransactionTypePopupCommand => new Command(async () => await this.NavPage.PopProviderModalAsync());

        private Command<BindableOptionsViewItem> TransactionTypeSelectedCommand => new Command<BindableOptionsViewItem>((i) =>
        {
        });

        #endregion
    }
}
