/*
 * Backs the country picker. It builds one BindableCountry per name from the lookup service, and
 * the preselected name is flagged by exact string equality. It shows them through Filtered, which
 * the search term narrows with a case-insensitive substring match. A row tap runs
 * HandleItemClicked: it marks only that row selected, passes its name to the caller's callback,
 * and pops the page.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Picks a country from the lookup list, with a search over the names; a tap hands the country
    /// to the caller and goes back.
    /// </summary>
    public class CountryPickerViewModel : BaseViewModel
    {
        /// <summary>
        /// May be null; HandleItemClicked uses ?. so a picker without a callback still closes.
        /// </summary>
        private readonly Action<string> onCountrySelected;
        /// <summary>
        /// The full list. Filtering only changes Filtered, so selection state survives searches.
        /// </summary>
        private readonly BindableCountry[] countries;
        private string _searchTerm;

        public static CountryPickerViewModel Create(Action<string> onCountrySelected, string preselectCountry)
        {
            return new CountryPickerViewModel(DIContainer.Instance.Resolve<ILookupService>(), onCountrySelected, preselectCountry);
        }

        public CountryPickerViewModel(ILookupService lookupService, Action<string> onCountrySelected, string preselectCountry)
        {
            this.onCountrySelected = onCountrySelected;
            // Each row gets HandleItemClicked as its click delegate, so any row tap comes back to
            // this view model.
            countries = lookupService.GetCountries()
                .Select(name => new BindableCountry(name, name == preselectCountry, HandleItemClicked))
                .ToArray();
            Filtered = new ObservableCollectionFast<BindableCountry>(countries);
            // Setting an empty term goes through the SearchTerm setter, which restores the full
            // list and hides the clear button.
            ClearSearchCommand = new Command(() => SearchTerm = string.Empty);
        }

        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;
        /// <summary>
        /// The text and the icon on the left both cancel through the same handler.
        /// </summary>
        public override EventHandler LeftTextClick => Handle_CancelClick;
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => Handle_CancelClick;

        public ObservableCollectionFast<BindableCountry> Filtered { get; }

        public Command ClearSearchCommand { get; }

        public bool ClearSearchVisible => !string.IsNullOrEmpty(SearchTerm);

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                SetProperty(ref _searchTerm, value);
                RaisePropertyChanged(nameof(ClearSearchVisible));
                // A null or empty term keeps every country. Otherwise a row stays when its name
                // contains the term in any case, e.g. "an" keeps "France" and "Canada" but not
                // "Peru".
                Filtered.ReplaceWith(countries.Where(e => string.IsNullOrEmpty(value) || e.Name.IndexOf(value, StringComparison.OrdinalIgnoreCase) > -1));
            }
        }

        private async void HandleItemClicked(BindableCountry clicked)
        {
            // Loops over all countries, not only the filtered ones, so a row hidden by the search
            // loses its mark too.
            foreach (var country in countries)
                country.Selected = country == clicked;
            onCountrySelected?.Invoke(clicked.Name);
            // The callback runs before the pop, so the receiver has the country before its own
            // page shows again.
            await NavPage.PopProviderAsync();
        }
    }

    /// <summary>
    /// A country of the picker's list.
    /// </summary>
    public class BindableCountry : BaseViewModel
    {
        private bool _selected;

        public BindableCountry(string name, bool selected, CountryClickedDelegate onClicked)
        {
            Name = name;
            Selected = selected;
            // Captures this, so the delegate gets the row that was tapped.
            ItemClickedCommand = new Command(() => onClicked(this));
        }

        public string Name { get; }

        public bool Selected { get => _selected; set => SetProperty(ref _selected, value); }

        public Command ItemClickedCommand { get; }
    }
}
