/*
 * Edits the five text filters of the transaction history against a shared FilterBubblesViewModel.
 * The constructor copies the current text bubbles into the fields, and later edits stay in the
 * fields only. Apply, run when Done is tapped, writes the fields back as bubbles and pops the page
 * with a PageExitState. Reset all only clears the fields, so the bubbles change only once Done is
 * tapped.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The transaction history filters: each non-empty field becomes a bubble of the shared
    /// bubbles view model when the page is left with Done.
    /// </summary>
    public class HistoryFiltersViewModel : BaseViewModel
    {
        /// <summary>
        /// What a filter page hands back to the list it was opened from.
        /// </summary>
        public class PageExitState
        {
            public int NumberOfAppliedFilters { get; set; }
            public bool StateChanged { get; set; }
        }

        /// <summary>
        /// The filter types that map to a text field; Apply walks only these, so bubbles of any
        /// other type are left alone.
        /// </summary>
        static readonly HistoryFilterType[] TextFilters =
        {
            HistoryFilterType.Amount, HistoryFilterType.CardNumber, HistoryFilterType.CardholderName,
            HistoryFilterType.Custom01, HistoryFilterType.Batch
        };

        string _amount, _cardNumber, _cardholderName, _custom01, _batch;

        public HistoryFiltersViewModel(FilterBubblesViewModel bubblesViewModel)
        {
            BubblesViewModel = bubblesViewModel;
            // A filter with no bubble starts as a null field.
            _amount = ValueOf(HistoryFilterType.Amount);
            _cardNumber = ValueOf(HistoryFilterType.CardNumber);
            _cardholderName = ValueOf(HistoryFilterType.CardholderName);
            _custom01 = ValueOf(HistoryFilterType.Custom01);
            _batch = ValueOf(HistoryFilterType.Batch);
        }

        public FilterBubblesViewModel BubblesViewModel { get; }

        public string Amount { get => _amount; set => SetProperty(ref _amount, value); }
        public string CardNumber { get => _cardNumber; set => SetProperty(ref _cardNumber, value); }
        public string CardholderName { get => _cardholderName; set => SetProperty(ref _cardholderName, value); }
        public string Custom01 { get => _custom01; set => SetProperty(ref _custom01, value); }
        public string Batch { get => _batch; set => SetProperty(ref _batch, value); }

        /// <summary>
        /// Reads the first bubble of the type as text; null when there is none or its value is
        /// null.
        /// </summary>
        string ValueOf(HistoryFilterType type) => BubblesViewModel.Bubbles.FirstOrDefault(b => b.FilterType == type)?.Value?.ToString();

        string FieldOf(HistoryFilterType type)
        {
            switch (type)
            {
                case HistoryFilterType.Amount: return Amount;
                case HistoryFilterType.CardNumber: return CardNumber;
                case HistoryFilterType.CardholderName: return CardholderName;
                case HistoryFilterType.Custom01: return Custom01;
                // Batch is the fallback case, and among TextFilters it is reached only for Batch
                // itself.
                default: return Batch;
            }
        }

        /// <summary>
        /// Replaces the text bubbles with the fields' values; bubbles of other types stay.
        /// </summary>
        public PageExitState Apply()
        {
            var changed = false;
            foreach (var type in TextFilters)
            {
                // The field is trimmed, and null and empty compare equal, so a field of spaces
                // against no bubble counts as no change. Example: a bubble of 10 and a field of "
                // 12.50 " differ, so the old bubble goes and 12.50 is added.
                var value = FieldOf(type)?.Trim();
                var old = BubblesViewModel.Bubbles.FirstOrDefault(b => b.FilterType == type);
                if ((old?.Value?.ToString() ?? "") == (value ?? "")) continue;

                changed = true;
                // The old bubble is removed even when the field was cleared; a new bubble is added
                // only for a non-empty value.
                if (old != null) BubblesViewModel.Bubbles.Remove(old);
                if (!string.IsNullOrEmpty(value))
                    BubblesViewModel.Bubbles.Add(new Bubble2<HistoryFilterType>(type, BubblesViewModel.BubbleTextFromFilterType(type), value, value));
            }
            // The count covers every bubble, including those of other filter types.
            return new PageExitState { NumberOfAppliedFilters = BubblesViewModel.Bubbles.Count, StateChanged = changed };
        }

        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override string LeftText => "Done";
        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => DoneClick_Handler;
        public override EventHandler LeftTextClick => DoneClick_Handler;
        public override string RightText => "Reset all";
        public override Color RightTextColor => Colors.DefaultRed;
        public override EventHandler RightTextClick => ResetAllClick_Handler;

        /// <summary>
        /// Apply runs before the pop, and its result is handed back to the page below.
        /// </summary>
        async void DoneClick_Handler(object sender, EventArgs e) => await NavPage.PopProviderAsync(Apply());

        void ResetAllClick_Handler(object sender, EventArgs e)
        {
            Amount = CardNumber = CardholderName = Custom01 = Batch = null;
        }
    }
}
