/*
 * Base view model for a filter page that exposes a filter collection and a bubbles view model, and
 * wires the navigation bar. The left icon and left text both run the back handler, and the right
 * text runs reset-all. The back handler waits a fixed delay, resets navigation state, then pops
 * the page, all inside SafePerform. OnDisappearing and OnAppearing share a flag so that navigation
 * state is reset when the page reappears but not when it first appears. Subclasses supply the
 * filters through DefineFilters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using System.Threading.Tasks;
using BelviLix.Mobile.Common;

namespace BelviLix
{
    /// <summary>
    /// Write-only carrier for the applied filter count and a changed flag; the values can be read
    /// only inside this class.
    /// </summary>
    public class PageExitState
    {
        private int _numberOfAppliedFilters;
        private bool _stateChanged;

        public int NumberOfAppliedFilters { set => _numberOfAppliedFilters = value; }
        public bool StateChanged { set => _stateChanged = value; }
    }

    public abstract partial class BaseFilterViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts false, so the first OnAppearing skips the reset; OnDisappearing arms it for the
        /// next appearance.
        /// </summary>
        private bool resetNavStateOnAppearing;
        private Dictionary<FilterType, object> savedEnterState;
        private readonly ObservableCollectionFast<BaseBindableFilter> _filters;
        private readonly BaseFilterBubblesViewModel _bubblesViewModel;
        private bool saveState;

        public BaseFilterViewModel(BaseFilterBubblesViewModel bubblesViewModel)
        {
        }

        public override string LeftIcon => null;
        /// <summary>
        /// Left icon and left text share one back handler, so either tap does the same thing.
        /// </summary>
        public override EventHandler LeftIconClick => BackClick_Handler;
        public override EventHandler LeftTextClick => BackClick_Handler;
        public override string LeftText => null;
        public override string RightText => null;
        /// <summary>
        /// The right text itself is null here, but its tap still runs the reset-all handler.
        /// </summary>
        public override EventHandler RightTextClick => ResetAllClick_Handler;

        private async void BackClick_Handler(object sender, EventArgs e)
        {
            await SafePerform(async () =>
            {
                // The reset and the pop wait until this delay has elapsed.
                await Task.Delay(Constants.FILTER_VM_DELAY);
                ResetNavState();
                // Popped only after ResetNavState, so the state is already reset when the page
                // leaves.
                await _navigationService.PopAsync(animated: true);
            });
        }

        protected Command ClosePopupCommand { get; }

        private void SaveEnterState()
        {
        }

        private void ClearEnterState()
        {
        }

        private void ResetAllClick_Handler(object sender, EventArgs e)
        {
        }

        public ObservableCollectionFast<BaseBindableFilter> Filters => _filters;

        public BaseFilterBubblesViewModel BubblesViewModel => _bubblesViewModel;

        /// <summary>
        /// Protected write-only setter feeding the private saveState field.
        /// </summary>
        protected bool _saveState { set => saveState = value; }

        public override void OnAppearing()
        {
            base.OnAppearing();

            if (resetNavStateOnAppearing)
                ResetNavState();

            // Cleared after every appearance, so one disappearance causes at most one reset.
            resetNavStateOnAppearing = false;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            resetNavStateOnAppearing = true;
        }

        private void BubblesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void ResetNavState()
        {
        }

        private void BubblesViewModel_OnBeforeBubblRemove(BindableFilterBubble b)
        {
        }

        private void InitFilters()
        {
        }

        /// <summary>
        /// Virtual hook that subclasses can override to react when a filter's value is set.
        /// </summary>
        protected virtual void BindableFilter_ValueSetDelegate(BaseBindableFilter setItem)
        {
        }

        protected virtual void BindableFilter_RefreshDelegate(BaseBindableFilter itemToRefresh)
        {
        }

        /// <summary>
        /// Each subclass returns the filters that the page shows.
        /// </summary>
        protected abstract BaseBindableFilter[] DefineFilters();

        private async void SaveFilters()
        {
        }
    }
}
