/*
 * Holds the bindable state of a shipping address form: nine text values, each with a matching
 * enabled flag, all stored through SetProperty. The form can be blanked, filled from a
 * transaction's shipping fields, or enabled and disabled as a whole. Country is not left blank: a
 * null or whitespace value from clearing, prefilling or the picker is replaced by the lookup
 * service's default country. The object listens to its own PropertyChanged so that a change to
 * CountryEnabled refreshes the picker command's CanExecute and the computed picker background.
 */
using BelviLix.Domain;
using BelviLix.Domain.Args;
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace BelviLix
{
    public class ShippingViewModel : BaseViewModel, IFormCleaner, ICountryPickedReceiver, ITransactionFormPrefiler
    {
        #region Private fields

        private readonly ILookupService lookupService;

        /// <summary>
        /// All enabled flags start false, so every field and the country picker are disabled until
        /// SetFieldsEnabled(true) is called.
        /// </summary>
        private bool _firstNameEnabled;
        private bool _lastNameEnabled;
        private bool _companyEnabled;
        private bool _addressEnabled;
        private bool _cityEnabled;
        private bool _provinceEnabled;
        private bool _postcodeEnabled;
        private bool _countryEnabled;
        private bool _phoneEnabled;

        private string _firstName;
        private string _lastName;
        private string _company;
        private string _address;
        private string _city;
        private string _province;
        private string _postcode;
        private string _country;
        private string _phoneNumber;

        #endregion

        public Command OpenShippingCountryPickerCommand { get; }

        public ShippingViewModel(ILookupService lookupService)
        {
            // Assigned first because the Country setter, run at the end of the constructor, reads
            // lookupService.DefaultCountry; setting Country before this would dereference a null
            // field.
            this.lookupService = lookupService;
            // The picker is shown with the Country value current when the command runs, and
            // CanExecute simply mirrors CountryEnabled.
            OpenShippingCountryPickerCommand = new Command(async () => await CountryPickerMediator.ShowPicker(this, Country),
                () => OpenShippingCountryPicker_CanExecute());
            PropertyChanged += ShippingViewModel_PropertyChanged;
            Country = this.lookupService.DefaultCountry;
        }

        /// <summary>
        /// CountryPickerBackground and the command's CanExecute are both derived from
        /// CountryEnabled and have no setters of their own, so this handler re-announces them
        /// whenever CountryEnabled changes.
        /// </summary>
        private void ShippingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CountryEnabled):
                    OpenShippingCountryPickerCommand?.ChangeCanExecute();
                    RaisePropertyChanged(nameof(CountryPickerBackground));
                    return;
            }
        }

        /// <summary>
        /// The chained assignment runs right to left, PhoneEnabled first and FirstNameEnabled last,
        /// and each setter gets the plain enabled value; setting CountryEnabled here is what
        /// triggers the picker refresh in the property-changed handler.
        /// </summary>
        public void SetFieldsEnabled(bool enabled)
        {
            FirstNameEnabled = LastNameEnabled = CompanyEnabled = AddressEnabled = CityEnabled = ProvinceEnabled = PostcodeEnabled = CountryEnabled = PhoneEnabled = enabled;
        }

        #region Bindable properties

        public bool FirstNameEnabled
        {
            get => _firstNameEnabled;
            set => SetProperty(ref _firstNameEnabled, value);
        }

        public bool LastNameEnabled
        {
            get => _lastNameEnabled;
            set => SetProperty(ref _lastNameEnabled, value);
        }

        public bool CompanyEnabled
        {
            get => _companyEnabled;
            set => SetProperty(ref _companyEnabled, value);
        }

        public bool AddressEnabled
        {
            get => _addressEnabled;
            set => SetProperty(ref _addressEnabled, value);
        }

        public bool CityEnabled
        {
            get => _cityEnabled;
            set => SetProperty(ref _cityEnabled, value);
        }

        public bool ProvinceEnabled
        {
            get => _provinceEnabled;
            set => SetProperty(ref _provinceEnabled, value);
        }

        public bool PostcodeEnabled
        {
            get => _postcodeEnabled;
            set => SetProperty(ref _postcodeEnabled, value);
        }

        public bool CountryEnabled
        {
            get => _countryEnabled;
            set => SetProperty(ref _countryEnabled, value);
        }

        public bool PhoneEnabled
        {
            get => _phoneEnabled;
            set => SetProperty(ref _phoneEnabled, value);
        }
        #endregion

        /// <summary>
        /// Each property receives string.Empty, not the value read back from the previous setter,
        /// so Country becomes the default country through its own setter while Postcode, City and
        /// the rest stay empty.
        /// </summary>
        public void CleanForm()
        {
            FirstName = LastName = Company = Address = City = Province = Postcode = Country = PhoneNumber = string.Empty;
        }

        #region Bindable properties

        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        public string Company
        {
            get => _company;
            set => SetProperty(ref _company, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public string City
        {
            get => _city;
            set => SetProperty(ref _city, value);
        }

        public string Province
        {
            get => _province;
            set => SetProperty(ref _province, value);
        }

        public string Postcode
        {
            get => _postcode;
            set => SetProperty(ref _postcode, value);
        }

        public string Country
        {
            get => _country;
            set
            {
                // Example: Prefil with a null ShippingCountry, or CleanForm passing an empty
                // string, both store lookupService.DefaultCountry instead of the blank value.
                if (string.IsNullOrWhiteSpace(value))
                    SetProperty(ref _country, lookupService.DefaultCountry);
                else
                    SetProperty(ref _country, value);
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>
        /// Transparent while the picker is enabled, otherwise the disabled input colour; recomputed
        /// on each read.
        /// </summary>
        public Color CountryPickerBackground => CountryEnabled ? Color.Transparent : Colors.ShippingInputDisabledColor;

        #endregion

        #region Command CanExecute methods

        private bool OpenShippingCountryPicker_CanExecute()
        {
            return CountryEnabled;
        }

        #endregion

        /// <summary>
        /// Takes the name chosen in the country picker; a blank name falls back to the default
        /// through the Country setter.
        /// </summary>
        public void ReceivedCountry(string countryName)
        {
            Country = countryName;
        }

        /// <summary>
        /// Copies the transaction's shipping fields one by one; Country passes through its setter,
        /// so a missing shipping country shows the default.
        /// </summary>
        public void Prefil(IBaseTransactionArgs args)
        {
            Address = args.ShippingAddress;
            City = args.ShippingCity;
            Company = args.ShippingCompany;
            Country = args.ShippingCountry;
            FirstName = args.ShippingFirstName;
            LastName = args.ShippingLastName;
            PhoneNumber = args.ShippingPhoneNumber;
            Postcode = args.ShippingPostcode;
            Province = args.ShippingProvince;
        }
    }
}
