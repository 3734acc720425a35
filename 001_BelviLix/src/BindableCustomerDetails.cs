/*
 * Wraps a Customer as bindable properties that a Xamarin.Forms page can edit, validates some
 * fields as they change, and builds a Customer back from the edits. The constructor copies every
 * field from the customer, decides whether shipping matches billing, and only then listens to its
 * own PropertyChanged. From then on, each property change runs Validate, which updates
 * ValidationStates, and then calls the delegate passed in. GetCustomerFromProperties trims the
 * edited text, turns blank text into null, clears the shipping fields when shipping matches
 * billing, and writes the result into the customer held since construction.
 */
using BelviLix.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using BelviLix.Domain.Models;

namespace BelviLix {
    public class BindableCustomerDetails : BaseViewModel {
        /// <summary>
        /// Called with no null check after every property change once construction ends, so it must
        /// stay non-null for as long as properties can change.
        /// </summary>
        public RaiseCustomerPropertyChangedDelegate RaiseCustomerPropertyChanged;

        /// <summary>
        /// GetCustomerFromProperties writes into this customer and returns it. Fields it does not
        /// write, such as CustomerId, CreatedDate, DefaultPaymentMethodId, the countries and the
        /// middle names, keep the values held here.
        /// </summary>
        private readonly Customer orginalCustomer;

        #region Properties
        string _defaultPaymentMethodId;
        public string DefaultPaymentMethodId { get => _defaultPaymentMethodId; set => SetProperty(ref _defaultPaymentMethodId, value); }

        string _customerId;
        public string CustomerId { get => _customerId; set => SetProperty(ref _customerId, value); }

        string _customerNumber;
        public string CustomerNumber { get => _customerNumber; set => SetProperty(ref _customerNumber, value); }

        string _createdDate;
        public string CreatedDate { get => _createdDate; set => SetProperty(ref _createdDate, value); }

        string _revision;
        public string Revision { get => _revision; set => SetProperty(ref _revision, value); }

        string _email;
        public string Email { get => _email; set => SetProperty(ref _email, value); }

        string _billFirstName;
        public string BillFirstName { get => _billFirstName; set => SetProperty(ref _billFirstName, value); }

        string _billLastName;
        public string BillLastName { get => _billLastName; set => SetProperty(ref _billLastName, value); }

        string _billMiddleName;
        public string BillMiddleName { get => _billMiddleName; set => SetProperty(ref _billMiddleName, value); }

        string _billCompany;
        public string BillCompany { get => _billCompany; set => SetProperty(ref _billCompany, value); }

        string _billStreet;
        public string BillStreet { get => _billStreet; set => SetProperty(ref _billStreet, value); }

        string _billCity;
        public string BillCity { get => _billCity; set => SetProperty(ref _billCity, value); }

        string _billState;
        public string BillState { get => _billState; set => SetProperty(ref _billState, value); }

        string _billZip;
        public string BillZip { get => _billZip; set => SetProperty(ref _billZip, value); }

        string _billCountry;
        public string BillCountry { get => _billCountry; set => SetProperty(ref _billCountry, value); }

        string _billPhone;
        public string BillPhone { get => _billPhone; set => SetProperty(ref _billPhone, value); }

        string _shipFirstName;
        public string ShipFirstName { get => _shipFirstName; set => SetProperty(ref _shipFirstName, value); }

        string _shipLastName;
        public string ShipLastName { get => _shipLastName; set => SetProperty(ref _shipLastName, value); }

        string _shipMiddleName;
        public string ShipMiddleName { get => _shipMiddleName; set => SetProperty(ref _shipMiddleName, value); }

        string _shipCompany;
        public string ShipCompany { get => _shipCompany; set => SetProperty(ref _shipCompany, value); }

        string _shipStreet;
        public string ShipStreet { get => _shipStreet; set => SetProperty(ref _shipStreet, value); }

        string _shipCity;
        public string ShipCity { get => _shipCity; set => SetProperty(ref _shipCity, value); }

        string _shipState;
        public string ShipState { get => _shipState; set => SetProperty(ref _shipState, value); }

        string _shipZip;
        public string ShipZip { get => _shipZip; set => SetProperty(ref _shipZip, value); }

        string _shipCountry;
        public string ShipCountry { get => _shipCountry; set => SetProperty(ref _shipCountry, value); }

        string _shipPhone;
        public string ShipPhone { get => _shipPhone; set => SetProperty(ref _shipPhone, value); }

        string _customerCustom01;
        public string CustomerCustom01 { get => _customerCustom01; set => SetProperty(ref _customerCustom01, value); }

        string _customerCustom02;
        public string CustomerCustom02 { get => _customerCustom02; set => SetProperty(ref _customerCustom02, value); }

        string _customerCustom03;
        public string CustomerCustom03 { get => _customerCustom03; set => SetProperty(ref _customerCustom03, value); }

        IEnumerable<BasicScheduleData> _basicScheduleData;
        public IEnumerable<BasicScheduleData> BasicScheduleData { get => _basicScheduleData; set => SetProperty(ref _basicScheduleData, value); }

        /// <summary>
        /// Stays null until the first Email or billing-name change, so readers must handle null.
        /// The only keys ever written are "Email" and "RequiredFields".
        /// </summary>
        public Dictionary<string, bool> ValidationStates { get; private set; }

        bool _isSameAsBilling;
        /// <summary>
        /// True means the shipping fields are ignored and saved as null. Changing it still reaches
        /// the delegate through PropertyChanged, although Validate has no case for it.
        /// </summary>
        public bool IsSameAsBilling { get => _isSameAsBilling; set => SetProperty(ref _isSameAsBilling, value); }

        public Command ToggleIsSameAsBillingCommand { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// The order of steps matters. Values are loaded first, the flag is then worked out from
        /// them, and the handler is attached last, so the initial load neither validates nor calls
        /// the delegate.
        /// </summary>
        public BindableCustomerDetails(Customer customer, RaiseCustomerPropertyChangedDelegate raiseCustomerPropertyChangedDelegate) {
            orginalCustomer = customer;
            SetCustomerProperties(customer);

            ToggleIsSameAsBillingCommand = new Command(() => IsSameAsBilling = !IsSameAsBilling);
            // Must come after SetCustomerProperties, because it reads the Ship fields that call
            // has just filled.
            IsSameAsBilling = CalculateIsShipingSameSaBilling();

            RaiseCustomerPropertyChanged = raiseCustomerPropertyChangedDelegate;

            // Subscribing before RaiseCustomerPropertyChanged is assigned would let a property
            // change call a null delegate and throw NullReferenceException.
            PropertyChanged += BindableCustomerDetails_PropertyChanged;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Once the constructor has finished, each of these assignments can raise PropertyChanged,
        /// so reloading a customer runs Validate and the delegate once per raised change.
        /// IsSameAsBilling is not recalculated here.
        /// </summary>
        public void SetCustomerProperties(Customer customer) {
            BasicScheduleData    = customer.BasicScheduleData;
            BillCity             = customer.BillCity;
            BillCompany          = customer.BillCompany;
            BillCountry          = customer.BillCountry;
            BillFirstName        = customer.BillFirstName;
            BillLastName         = customer.BillLastName;
            BillMiddleName       = customer.BillMiddleName;
            BillPhone            = customer.BillPhone;
            BillState            = customer.BillState;
            BillStreet           = customer.BillStreet;
            BillZip              = customer.BillZip;
            CreatedDate          = customer.CreatedDate;
            CustomerCustom01     = customer.CustomerCustom01;
            CustomerCustom02     = customer.CustomerCustom02;
            CustomerCustom03     = customer.CustomerCustom03;
            CustomerId           = customer.CustomerId;
            CustomerNumber       = customer.CustomerNumber;
            DefaultPaymentMethodId   = customer.DefaultPaymentMethodId;
            Email                = customer.Email;
            Revision             = customer.Revision;
            ShipCity             = customer.ShipCity;
            ShipCompany          = customer.ShipCompany;
            ShipCountry          = customer.ShipCountry;
            ShipFirstName        = customer.ShipFirstName;
            ShipLastName         = customer.ShipLastName;
            ShipPhone            = customer.ShipPhone;
            ShipState            = customer.ShipState;
            ShipStreet           = customer.ShipStreet;
            ShipZip              = customer.ShipZip;
        }

        /// <summary>
        /// Every written text field follows one rule: text that is null or only whitespace becomes
        /// null, and any other text is trimmed. For example, " Boston " becomes "Boston" and "   "
        /// becomes null.
        /// </summary>
        public Customer GetCustomerFromProperties() {
            Customer theCustomer = orginalCustomer;
            theCustomer.BillCity = !string.IsNullOrWhiteSpace(BillCity) ? BillCity.Trim() : null;
            theCustomer.BillCompany = !string.IsNullOrWhiteSpace(BillCompany) ? BillCompany.Trim() : null;
            theCustomer.BillFirstName = !string.IsNullOrWhiteSpace(BillFirstName) ? BillFirstName.Trim() : null;
            theCustomer.BillLastName = !string.IsNullOrWhiteSpace(BillLastName) ? BillLastName.Trim() : null;
            theCustomer.BillPhone = !string.IsNullOrWhiteSpace(BillPhone) ? BillPhone.Trim() : null;
            theCustomer.BillState = !string.IsNullOrWhiteSpace(BillState) ? BillState.Trim() : null;
            theCustomer.BillStreet = !string.IsNullOrWhiteSpace(BillStreet) ? BillStreet.Trim() : null;
            theCustomer.BillZip = !string.IsNullOrWhiteSpace(BillZip) ? BillZip.Trim() : null;
            theCustomer.CustomerCustom01 = !string.IsNullOrWhiteSpace(CustomerCustom01) ? CustomerCustom01.Trim() : null;
            theCustomer.CustomerCustom02 = !string.IsNullOrWhiteSpace(CustomerCustom02) ? CustomerCustom02.Trim() : null;
            theCustomer.CustomerCustom03 = !string.IsNullOrWhiteSpace(CustomerCustom03) ? CustomerCustom03.Trim() : null;
            theCustomer.CustomerNumber = !string.IsNullOrWhiteSpace(CustomerNumber) ? CustomerNumber.Trim() : null;
            theCustomer.Email = !string.IsNullOrWhiteSpace(Email) ? Email.Trim() : null;
            theCustomer.Revision = !string.IsNullOrWhiteSpace(Revision) ? Revision.Trim() : null;
            // Clearing all eight shipping fields means CalculateIsShipingSameSaBilling returns
            // true again when this customer is loaded later, so the choice survives a save and
            // reload. The edited Ship values are not saved in this case.
            if (IsSameAsBilling) {
                theCustomer.ShipCity = null;
                theCustomer.ShipCompany = null;
                theCustomer.ShipFirstName = null;
                theCustomer.ShipLastName = null;
                theCustomer.ShipPhone = null;
                theCustomer.ShipState = null;
                theCustomer.ShipStreet = null;
                theCustomer.ShipZip = null;
            } else {
                theCustomer.ShipCity = !string.IsNullOrWhiteSpace(ShipCity) ? ShipCity.Trim() : null;
                theCustomer.ShipCompany = !string.IsNullOrWhiteSpace(ShipCompany) ? ShipCompany.Trim() : null;
                theCustomer.ShipFirstName = !string.IsNullOrWhiteSpace(ShipFirstName) ? ShipFirstName.Trim() : null;
                theCustomer.ShipLastName = !string.IsNullOrWhiteSpace(ShipLastName) ? ShipLastName.Trim() : null;
                theCustomer.ShipPhone = !string.IsNullOrWhiteSpace(ShipPhone) ? ShipPhone.Trim() : null;
                theCustomer.ShipState = !string.IsNullOrWhiteSpace(ShipState) ? ShipState.Trim() : null;
                theCustomer.ShipStreet = !string.IsNullOrWhiteSpace(ShipStreet) ? ShipStreet.Trim() : null;
                theCustomer.ShipZip = !string.IsNullOrWhiteSpace(ShipZip) ? ShipZip.Trim() : null;
            }
            return theCustomer;
        }
        #endregion

        #region Delegates
        public delegate void RaiseCustomerPropertyChangedDelegate();
        #endregion

        #region Private Methods
        /// <summary>
        /// Validation runs before the delegate, so a listener reading ValidationStates from inside
        /// the delegate sees the state for this change.
        /// </summary>
        void BindableCustomerDetails_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            Validate(e.PropertyName);
            RaiseCustomerPropertyChanged();
        }

        /// <summary>
        /// Returns true only when all eight checked shipping fields are null or whitespace.
        /// ShipMiddleName and ShipCountry are not checked, so a customer with only ShipCountry set
        /// still counts as same as billing.
        /// </summary>
        private bool CalculateIsShipingSameSaBilling() {
            if (string.IsNullOrWhiteSpace(ShipFirstName) &&
                string.IsNullOrWhiteSpace(ShipLastName) &&
                string.IsNullOrWhiteSpace(ShipCompany) &&
                string.IsNullOrWhiteSpace(ShipPhone) &&
                string.IsNullOrWhiteSpace(ShipStreet) &&
                string.IsNullOrWhiteSpace(ShipCity) &&
                string.IsNullOrWhiteSpace(ShipState) &&
                string.IsNullOrWhiteSpace(ShipZip)) {
                // Assume is same as billing
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Only Email and the three billing-name properties affect validation. Changes to any other
        /// property leave ValidationStates as it is.
        /// </summary>
        private void Validate(string propertyName) {
            switch (propertyName) {
                case nameof(Email):
                    SaveValidationState(propertyName, Regex.IsMatch(Email ?? string.Empty,
                        @"^([a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+(\.[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})[,]?)+$", RegexOptions.CultureInvariant));
                    break;

                case nameof(BillCompany):
                case nameof(BillFirstName):
                case nameof(BillLastName):
                    // All three of BillCompany, BillFirstName and BillLastName are rechecked
                    // whichever one changed, and one shared key holds the result. It is true when
                    // at least one of them is not blank, so clearing BillFirstName while
                    // BillCompany is "Acme" stays valid.
                    SaveValidationState("RequiredFields",
                        (!string.IsNullOrWhiteSpace(BillCompany) || !string.IsNullOrWhiteSpace(BillFirstName) || !string.IsNullOrWhiteSpace(BillLastName)));
                    break;
            }
        }

        /// <summary>
        /// Creates the dictionary on first use, then overwrites any earlier state under the same
        /// key, so each key holds only the latest result.
        /// </summary>
        private void SaveValidationState(string propertyName, bool newState) {
            if (ValidationStates == null) ValidationStates = new Dictionary<string, bool>();
            ValidationStates[propertyName] = newState;
        }
        #endregion
    }
}
