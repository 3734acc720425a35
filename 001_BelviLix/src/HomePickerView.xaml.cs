/*
 * Shows the merchant picker over the DBADropdownViewModel set on it: its inner content is bound to
 * that view model, typed search text and tapped companies are forwarded to it, and the search
 * field is cleared when the view model raises OnClearSearch.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The merchant (DBA) picker: a search field over the user's companies; a tap on one switches
    /// to its key.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePickerView : ContentView
    {
        /// <summary>
        /// Setting ViewModel rebinds the inner element named content in the XAML to the new value.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(DBADropdownViewModel), typeof(HomePickerView),
            propertyChanged: (bindable, oldValue, newValue) => ((HomePickerView)bindable).content.BindingContext = newValue);

        public DBADropdownViewModel ViewModel
        {
            get => (DBADropdownViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public HomePickerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The clear-search handler is attached here and detached in OnDisappearing; a view model
        /// set after this call is not subscribed until the next call.
        /// </summary>
        public void OnAppearing()
        {
            if (ViewModel != null)
                ViewModel.OnClearSearch += ClearSearch;
        }

        public void OnDisappearing()
        {
            if (ViewModel != null)
                ViewModel.OnClearSearch -= ClearSearch;
        }

        private void ClearSearch() => searchEntry.Text = string.Empty;

        /// <summary>
        /// Every text change goes to the view model's search, not only a finished entry.
        /// </summary>
        private void SearchEntry_TextChanged(object sender, TextChangedEventArgs e) => ViewModel?.SearchReactive(e.NewTextValue);

        private void CompanyList_ItemTapped(object sender, ItemTappedEventArgs e) => ViewModel?.SelectCompanyItem(e.Item);
    }
}
