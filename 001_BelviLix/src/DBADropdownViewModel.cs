/*
 * Keeps the companies loaded from the principal service, a filtered copy driven by search text,
 * and the currently selected company. OnAppearing loads the companies, resets the filter to show
 * all of them, and reselects whichever one the service flags as selected. Picking an item first
 * validates its key through the authentication service. The selection changes and OnDbaChanged
 * fires only when the key is valid; every listed error outcome shows its message instead.
 * ValidatingKey blocks overlapping picks, and each change to Filtered re-raises
 * CompanyResultsExist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
	public class DBADropdownViewModel : BaseViewModel
    {
        #region private
        private readonly IPrincipalService principalService;
        private readonly IAuthenticationService authenticationService;

        private bool clearSearchVisible;
        /// <summary>
        /// Shown whenever SelectedCompanyName would otherwise be null or whitespace.
        /// </summary>
        private const string PlaceholderCompanyName = "Choose company...";
        #endregion

        public DBADropdownViewModel(IPrincipalService principalService, IAuthenticationService authenticationService)
        {
            this.principalService = principalService;
            this.authenticationService = authenticationService;

            // OnClearSearch is raised first so listeners can react to the clear. The empty search
            // then refills Filtered with every company, because IndexOf with an empty string
            // returns 0.
            ClearSearchCommand = new Command(() =>
            {
                OnClearSearch?.Invoke();
                SearchReactive(string.Empty);
            });

            Companies = new ObservableCollectionFast<BindableCompany>();
            Filtered = new ObservableCollectionFast<BindableCompany>();
            // Keeps CompanyResultsExist notifications in step with every add, remove or replace on
            // Filtered.
            Filtered.CollectionChanged += Filtered_CollectionChanged;

            //Preselect identification key
            var preSelect = this.principalService.GetSelectedPrincipal();
            // Convert returns null when no principal is selected, so the name falls back to the
            // placeholder.
            SelectedCompany = Convert(preSelect);
        }

        public event Action OnDbaChanged;

        public ObservableCollectionFast<BindableCompany> Companies { get; }

        public ObservableCollectionFast<BindableCompany> Filtered { get; }

        public bool CompanyResultsExist
        {
            get => Filtered != null && Filtered.Any();
        }

        public bool ClearSearchVisible
        {
            get => clearSearchVisible;
            set => SetProperty(ref clearSearchVisible, value);
        }

        private string selectedCompanyName = PlaceholderCompanyName;
        public string SelectedCompanyName
        {
            get => selectedCompanyName;
            set
            {
                // For example, null or "  " becomes "Choose company...".
                var toSet = string.IsNullOrWhiteSpace(value) ? PlaceholderCompanyName: value;
                SetProperty(ref selectedCompanyName, toSet);
            }
        }

        private BindableCompany _selectedCompany;
		public BindableCompany SelectedCompany
        {
			get => _selectedCompany;
			set
            {
                SetProperty(ref _selectedCompany, value);
                // Clearing the selection yields a null name, which the SelectedCompanyName setter
                // turns into the placeholder.
                SelectedCompanyName = value?.CompanyNameAndMID;
            }
        }

        public event Action OnClearSearch;

        public Command ClearSearchCommand { get; }

        private bool _validatingKey;
		public bool ValidatingKey
        {
			get => _validatingKey;
			set => SetProperty(ref _validatingKey, value);
        }

        /// <summary>
        /// Maps the principal's key, MID, company name and selected flag onto a bindable item. A
        /// null principal gives null.
        /// </summary>
        private BindableCompany Convert(BelviLix.Domain.Models.PrincipalSimple p)
        {
            BindableCompany bindable = null;
            if (p != null)
            {
                bindable = new BindableCompany(p.Key, p.MID)
                {
                    CompanyName = p.CompanyName,
                    Selected = p.Selected
                };
            }
            return bindable;
        }

        /// <summary>
        /// This method is async void, so callers continue without waiting. Exceptions are
        /// swallowed, so a failed or null load leaves Companies, Filtered and SelectedCompany
        /// unchanged.
        /// </summary>
        private async void BindCompaniesAsync()
        {
            try
            {
                var principals = await principalService.GetPrincipalsSimpleAsync();
                if (principals != null)
                {
                    var bindables = principals.Select(e => Convert(e)).ToList();
                    Companies?.Clear();
                    Companies.ReplaceWith(bindables);
                    SearchReactive(string.Empty);
                    // The service's Selected flag decides the selection. If no company is flagged,
                    // the selection becomes null.
                    SelectedCompany = bindables.FirstOrDefault(b => b.Selected);
                }
            }
            catch (Exception)
            {
            }
        }

        public async void SelectCompanyItem(object bindableItem)
        {
            // Taps are ignored while a validation runs and for 300 ms after it ends.
            if (ValidatingKey) return;

            ValidatingKey = true;
            var company = (BelviLix.BindableCompany)bindableItem;
            // The selection change is deferred until the key is known to be valid. When a company
            // is already selected, that company's selection is toggled before the new one is
            // selected.
            Action toInvoke;
            if(SelectedCompany == null) {
                toInvoke = () => {
                    company.Select();
                    SelectedCompany = company;
                };
            } else {
                toInvoke = () => {
                    SelectedCompany?.ToggleSelection();
                    company.Select();
                    SelectedCompany = company;
                };
            }
            var keyValidationOutcome = await authenticationService.TryValidateKey(company.CompanyId);

            switch(keyValidationOutcome.Data) {
                case ValidateKeyResultType.SuccessKeyValid:
                    toInvoke();
                    break;
                case ValidateKeyResultType.ErrorNoKeyInPrincipal:
                case ValidateKeyResultType.ErrorOnDeviceKeyPersist:
                case ValidateKeyResultType.ErrorMemoryKeyPersist:
                case ValidateKeyResultType.ErrorInactiveKey:
                case ValidateKeyResultType.ErrorNoInternetConnection:
                    await DisplayError(keyValidationOutcome.ErrorMessage.Message, "Ok");
                    break;
                // Any outcome not listed above throws.
                default: throw new NotImplementedException($"Not implemented - {keyValidationOutcome.Data}");
            }

            // Runs after every outcome and is not awaited. It reloads the list so the Selected
            // flags match the service again.
            BindCompaniesAsync();

            if (keyValidationOutcome.Data == ValidateKeyResultType.SuccessKeyValid)
            {
                OnDbaChanged?.Invoke();
            }
            // Holds ValidatingKey true a little longer so that quick repeated taps are dropped.
            await Task.Delay(300);
            ValidatingKey = false;
        }

        public async override void OnAppearing()
        {
            base.OnAppearing();
            BindCompaniesAsync();
        }

        private void Filtered_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(CompanyResultsExist));
        }

        //Searching
        public void SearchReactive(string newTextValue)
        {
            // The clear button shows only while there is search text.
            ClearSearchVisible = !string.IsNullOrEmpty(newTextValue);
            var observableDBASearch = System.Reactive.Linq.Observable.Create<List<BindableCompany>>(o =>
            {
                // This is a case-insensitive substring match on CompanyName; for example, "ab"
                // matches "Cabin Supplies".
                var value = Companies.Where(e => e.CompanyName.IndexOf(newTextValue, StringComparison.OrdinalIgnoreCase) > -1).ToList();
                if (value != null && value.Any())
                {
                    //really only used to clear/remove listview if nothing found
                    o.OnNext(value);
                }
                else
                {
                    // A null value tells the subscriber to clear Filtered when nothing matches.
                    o.OnNext(null);
                }
                return Task.FromResult(true);
            });

            observableDBASearch.Subscribe(filteredCompanies =>
            {
                // Filtered is changed on the main thread, so its collection-change notifications
                // are raised there too.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    //filter
                    if (filteredCompanies != null && filteredCompanies.Any())
                    {
                        Filtered?.ReplaceWith(filteredCompanies);
                    }
                    else
                    {
                        Filtered?.Clear();
                    }
                });
            });
        }
    }
}
