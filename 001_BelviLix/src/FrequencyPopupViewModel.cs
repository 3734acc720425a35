/*
 * Drives a popup where the user picks a recurrence interval type and a count. The constructor
 * fills the type list (None, then Day to Year) and the count list (a blank entry, then "1" to
 * "999") and preselects the first entry of each. ButtonClickCommand packs the selection into a
 * Frequency model and forwards it to OptionSelectedCommand, which the caller assigns. The
 * command's can-execute is IsButtonEnabled, re-queried whenever either selection changes.
 */
using BelviLix.Domain.Models;
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class FrequencyPopupViewModel : BaseViewModel
    {
        private ObservableCollectionFast<IntervalTypeItem> _invariantTypes;
        private ObservableCollectionFast<string> _invariantCounts;

        private IntervalTypeItem _selectedInvariantType;
        private string _selectedInvariantCount;

        public FrequencyPopupViewModel()
        {
            InitInvariantTypes();
            InitInvariantCounts();

            // ButtonClickCommand is still null here, so the setters' ChangeCanExecute calls are
            // skipped; the command reads IsButtonEnabled on its own once it is created below.
            if (InvariantTypes != null && InvariantTypes.Count > 0)
            {
                SelectedInvariantType = InvariantTypes[0];
            }

            if (InvariantCounts != null && InvariantCounts.Count > 0)
            {
                SelectedInvariantCount = InvariantCounts[0];
            }

            ButtonClickCommand = new Command(() =>
            {
                var model = new BelviLix.Domain.Models.Frequency();
                model.InvarinatType = SelectedInvariantType.InvariantType;
                // The blank " " entry fails to parse and becomes a null count, so a type can be
                // sent without a count, while "12" becomes 12.
                if (int.TryParse(SelectedInvariantCount, out int count))
                {
                    model.InvariantCount = count;
                }
                else
                {
                    model.InvariantCount = null;
                }
                // If no handler has been assigned, pressing the button builds the model and then
                // drops it.
                OptionSelectedCommand?.Execute(model);
            }, () => IsButtonEnabled);
        }

        private void InitInvariantTypes()
        {
            InvariantTypes = new ObservableCollectionFast<IntervalTypeItem>();

            // None comes first so index 0 shows as the empty picker value " ".
            InvariantTypes.Add(new IntervalTypeItem(IntervalType.None));
            InvariantTypes.Add(new IntervalTypeItem(IntervalType.Day));
            InvariantTypes.Add(new IntervalTypeItem(IntervalType.Week));
            InvariantTypes.Add(new IntervalTypeItem(IntervalType.Month));
            InvariantTypes.Add(new IntervalTypeItem(IntervalType.Year));
        }

        private void InitInvariantCounts()
        {
            InvariantCounts = new ObservableCollectionFast<string>();

            // first value is the empty Picker value
            InvariantCounts.Add(" ");
            // Counts are stored as strings so the picker can show them directly; together with the
            // blank entry, the list holds 1000 items.
            for (var i = 1; i <= 999; i++)
            {
                InvariantCounts.Add(Convert.ToString(i));
            }
        }

        public ObservableCollectionFast<IntervalTypeItem> InvariantTypes
        {
            get { return _invariantTypes; }
            set { SetProperty(ref _invariantTypes, value); }
        }

        public ObservableCollectionFast<string> InvariantCounts
        {
            get { return _invariantCounts; }
            set { SetProperty(ref _invariantCounts, value); }
        }

        public IntervalTypeItem SelectedInvariantType
        {
            get => _selectedInvariantType;
            set
            {
                SetProperty(ref _selectedInvariantType, value);
                ButtonClickCommand?.ChangeCanExecute();
            }
        }

        public string SelectedInvariantCount
        {
            get => _selectedInvariantCount;
            set
            {
                SetProperty(ref _selectedInvariantCount, value);
                ButtonClickCommand?.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Any chosen count enables the button whatever the type; with a blank count, the type must
        /// not be None, e.g. blank+None is disabled, blank+Week is enabled and "3"+None is enabled.
        /// </summary>
        public bool IsButtonEnabled
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SelectedInvariantCount))
                {
                    return SelectedInvariantType?.InvariantType != IntervalType.None;
                }

                return true;
            }
        }

        public Command ClosePopupCommand { get; set; }
        public Command ButtonClickCommand { get; }
        public Command<Frequency> OptionSelectedCommand { get; set; }
    }
}
