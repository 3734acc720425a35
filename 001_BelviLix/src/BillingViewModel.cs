/*
 * Holds a transaction form's billing contact and address fields as properties, each stored through
 * SetProperty. CleanForm empties the form, Prefil fills it from transaction arguments, and
 * ReceivedCountry replaces the country after the picker command runs. Every path into Country goes
 * through its setter, which uses the lookup service's default country whenever it is given a blank
 * value.
 */
using BelviLix.Domain.Args;
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class BillingViewModel : BaseViewModel, IFormCleaner, ICountryPickedReceiver, ITransactionFormPrefiler
    {
        public BillingViewModel(ILookupService lookupService)
        {
            // Must be assigned before Country is set below, because the Country setter reads
            // lookupService when its value is blank.
            this.lookupService = lookupService;
            // The lambda reads Country only when the command runs, so the picker gets the current
            // value; it also passes this view model, which implements ICountryPickedReceiver.
            OpenBillingCountryPickerCommand = new Command(async () => await CountryPickerMediator.ShowPicker(this, Country));
            Country = this.lookupService.DefaultCountry;
        }

        public Command OpenBillingCountryPickerCommand { get; }
        private readonly ILookupService lookupService;

        private string _firstName;
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        private string _lastName;
        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        private string company;
        public string Company
        {
            get => company;
            set => SetProperty(ref company, value);
        }

        private string address;
        public string Address
        {
            get => address;
            set => SetProperty(ref address, value);
        }

        private string city;
        public string City
        {
            get => city;
            set => SetProperty(ref city, value);
        }

        private string _province;
        public string Province
        {
            get => _province;
            set => SetProperty(ref _province, value);
        }

        private string _postcode;
        public string Postcode
        {
            get => _postcode;
            set => SetProperty(ref _postcode, value);
        }

        private string _country;
        public string Country
        {
            get => _country;
            set
            {
                // Null, empty or whitespace input is replaced, so after CleanForm or a blank
                // prefill Country holds DefaultCountry instead of an empty string.
                if (string.IsNullOrWhiteSpace(value))
                    SetProperty(ref _country, lookupService.DefaultCountry);
                else
                    SetProperty(ref _country, value);
            }
        }

        private string phoneNumber;
        public string PhoneNumber
        {
            get => phoneNumber;
            set => SetProperty(ref phoneNumber, value);
        }

        public void CleanForm()
        {
            // The chained assignment passes string.Empty to each setter, starting with
            // PhoneNumber, and Country's setter turns that into lookupService.DefaultCountry
            // rather than leaving it empty.
            FirstName =
                LastName =
                Company =
                Address =
                City =
                Province =
                Postcode =
                Country =
                PhoneNumber = string.Empty;
        }

        public void ReceivedCountry(string countryName)
        {
            Country = countryName;
        }

        public void Prefil(IBaseTransactionArgs args)
        {
            // If args is null, or does not implement IBillingArgs, this first cast fails before
            // any field changes; a blank BillingCountry falls back to the default through the
            // Country setter.
            Address = ((IBillingArgs)args).BillingAddress;
            City = ((IBillingArgs)args).BillingCity;
            Company = ((IBillingArgs)args).BillingCompany;
            Country = ((IBillingArgs)args).BillingCountry;
            FirstName = ((IBillingArgs)args).BillingFirstName;
            LastName = ((IBillingArgs)args).BillingLastName;
            PhoneNumber = ((IBillingArgs)args).BillingPhoneNumber;
            Postcode = ((IBillingArgs)args).BillingPostcode;
            Province = ((IBillingArgs)args).BillingProvince;
        }
    }
}
