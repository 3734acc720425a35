/*
 * Zone names from the lookup service become BindableTimezone items once, in the constructor. Each
 * item starts selected only if it matches the preselected name, and each carries a callback into
 * this view model. Filtered is the bound list, rebuilt from the full array each time SearchTerm
 * changes, whether from text typed in the attached entry or from the clear command. A tap selects
 * that item alone, reports its name to the caller and pops the page.
 */
using System;
using System.Linq;
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Picks a time zone from the lookup list, with a search over the names; a tap hands the zone
    /// to the caller and goes back.
    /// </summary>
    public class TimezonePickerViewModel : BaseViewModel
    {
        private readonly Action<string> onTimezoneSelected;
        /// <summary>
        /// The full list; Filtered only holds these same instances, so Selected changes show in the
        /// list whatever the filter.
        /// </summary>
        private readonly BindableTimezone[] timezones;
        private CKEntry searchTarget;
        private string _searchTerm;

        public static TimezonePickerViewModel Create(Action<string> onTimezoneSelected, string preselectTimezone)
        {
            return new TimezonePickerViewModel(DIContainer.Instance.Resolve<ILookupService>(), onTimezoneSelected, preselectTimezone);
        }

        public TimezonePickerViewModel(ILookupService lookupService, Action<string> onTimezoneSelected, string preselectTimezone)
        {
            this.onTimezoneSelected = onTimezoneSelected;
            // Exact, case-sensitive comparison: a preselected "utc" would not mark "UTC".
            timezones = lookupService.GetTimezones()
                .Select(name => new BindableTimezone(name, name == preselectTimezone, HandleItemClicked))
                .ToArray();
            Filtered = new ObservableCollectionFast<BindableTimezone>();
            // SearchTerm is null at first, so every zone is shown until text is typed.
            Filtered.ReplaceWith(timezones);
            // Assigning through the property runs its setter, which refills the list with every
            // zone and hides the clear button.
            ClearSearchCommand = new Command(() => SearchTerm = string.Empty);
        }

        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;
        public override EventHandler LeftTextClick => Handle_CancelClick;
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => Handle_CancelClick;

        public ObservableCollectionFast<BindableTimezone> Filtered { get; }

        public Command ClearSearchCommand { get; }

        public bool ClearSearchVisible => !string.IsNullOrEmpty(SearchTerm);

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                SetProperty(ref _searchTerm, value);
                RaisePropertyChanged(nameof(ClearSearchVisible));
                // Case-insensitive match anywhere in the name, so "east" matches "Eastern"; a null
                // or empty term keeps every zone.
                Filtered.ReplaceWith(timezones.Where(e => string.IsNullOrEmpty(value) || e.Name.IndexOf(value, StringComparison.OrdinalIgnoreCase) > -1));
            }
        }

        /// <summary>
        /// The page's search field; what is typed there filters the list.
        /// </summary>
        public CKEntry SearchTarget
        {
            set
            {
                // Unsubscribing the old entry stops it from changing the filter once it is
                // replaced or cleared.
                if (searchTarget != null)
                    searchTarget.TextChanged -= SearchTarget_TextChanged;
                searchTarget = value;
                if (searchTarget != null)
                    searchTarget.TextChanged += SearchTarget_TextChanged;
            }
        }

        private void SearchTarget_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchTerm = e.NewTextValue;
        }

        private async void HandleItemClicked(BindableTimezone clicked)
        {
            // Every item is updated, including ones hidden by the filter, so only the tapped zone
            // stays selected.
            foreach (var timezone in timezones)
                timezone.Selected = timezone == clicked;
            // The caller receives the name before the page is popped.
            onTimezoneSelected?.Invoke(clicked.Name);
            await NavPage.PopProviderAsync();
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            // Assigning null runs the setter's unsubscribe, so the entry no longer calls into this
            // disposed view model.
            SearchTarget = null;
        }
    }

    /// <summary>
    /// A time zone of the picker's list.
    /// </summary>
    public class BindableTimezone : BaseViewModel
    {
        private bool _selected;

        public BindableTimezone(string name, bool selected, Action<BindableTimezone> onClicked)
        {
            Name = name;
            Selected = selected;
            // The item passes itself so the picker knows which one was tapped.
            ItemClickedCommand = new Command(() => onClicked(this));
        }

        public string Name { get; }

        public bool Selected { get => _selected; set => SetProperty(ref _selected, value); }

        public Command ItemClickedCommand { get; }
    }
}
