using System;
using System.Linq;
using System.Runtime.CompilerServices;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public abstract partial class AbstractManualViewModel
    {
        /// <summary>
        /// The form's services, its shared parts (amount, card capture, receipt fields, advanced options, field
        /// rules), its labels and commands. The derived forms are made without arguments (base()), so the parts are
        /// made here: the amount and advanced options as the new-transaction module makes them, the receipt fields
        /// over the domain's default caches (no portal flags, labels or required fields loaded).
        /// </summary>
        protected AbstractManualViewModel()
        {
            lookupService = DIContainer.Instance.Resolve<ILookupService>();
            transactionService = DIContainer.Instance.Resolve<ITransactionService>();
            CanadianLocalizationService = DIContainer.Instance.Resolve<ICanadianLocalizationService>();

            ChargeAmountModel = new ChargeAmountViewModel();
            _fieldVisibilityViewModel = new NewTransactionFieldsVisibilityViewModel(TransactionProcessType.Charge);
            _advancedOptionsViewModel = new AdvancedOptionsViewModel(new TransactionDetailsViewModel(), new ShippingViewModel(lookupService),
                new BillingViewModel(lookupService), new CustomFieldsViewModel(), null, null, null);
            CardReaderViewModel = new CameraCardCaptureViewModel();
            AdditionalInfoViewModel = new AdditionalInfoSharedViewModel(new DefaultPortalFlagsCache(), new NoCustomLabelsCache(), new NothingRequiredCache());

            _expirationMinimumDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            expirationSelectedDate = _expirationMinimumDate;
            _ccEditable = true;

            _CardNumberLabel = new TwoStringProperty("Gift Card Number", "Card Number");
            _ExpDateLabel = new TwoStringProperty("Gift Card Expiration Date", "Expiration Date");
            _CVVLabel = new TwoStringProperty("Gift Card PIN", "CVV");
            _AvsAddressLabel = new TwoStringProperty("Civic Address", "Street Address");
            _AvsZipLabel = new TwoStringProperty("Postal Code", "Zip Code");
            _CountryLabel = new TwoStringProperty("Country", "Country");

            _accountTypeValues = new ObservableCollectionFast<BindableOptionsViewItem>(
                new[] { AccountType.Checking, AccountType.Savings }.Select(a => BindableOptionsViewItem.AsItem(a.GetDescription(), a.ToString())));

            _selectCreditCardCommand = new Command(() => HandleToggleCreditCardCheck(false));
            _selectCheckCommand = new Command(() => HandleToggleCreditCardCheck(true));
            _toggleDifferentPaymentMethodCommand = new Command(HandleToggleDifferentPaymentMethod);
            _openAccountType = new Command(HandleOpenAccountType);
            _accountTypeSelected = new Command<System.Collections.Generic.List<BindableOptionsViewItem>>(HandleAccountTypeClick);
            _closePopupCommand = new Command(HandleClosePopup);
            _closeCancelAllPopup = new Command(async () => await (HideCancelAllPopupDelegate?.Invoke() ?? System.Threading.Tasks.Task.CompletedTask));
            _showClearAllPopupCommand = new Command(async () => await (ShowCancelAllPopupDelegate?.Invoke() ?? System.Threading.Tasks.Task.CompletedTask));
            _eraseFormCommand = new Command(CleanForm);
            _toggleAllowDuplicate = new Command(() => ShouldAllowDuplicate = !ShouldAllowDuplicate);
            _openAdvancedOptions = new Command(async () => await NavPage.PushProviderAsync(PageResolver.Resolve(AdvancedOptionsViewModel)));
            _openCountryPicker = new Command(async () => await CountryPickerMediator.ShowPicker(this, ChosenCountry));
            _closeTooltipsCommand = new Command(CloseTooltips);
        }

        /// <summary>
        /// Where IsCheckSelected keeps its value, for the forms that only override its setter.
        /// </summary>
        protected bool IsCheckSelectedCore { get; set; }

        /// <summary>
        /// Runs the change, then tells the bindings the property changed.
        /// </summary>
        protected void SetValue(Action change, [CallerMemberName] string propertyName = "")
        {
            change();
            OnPropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// A page that opens the side menu itself.
    /// </summary>
    public interface ISelfWiringView
    {
        void Handle_OpenMenu(object sender, EventArgs e);
    }

    /// <summary>
    /// The icons the SDK's keyed forms show in their nav bars.
    /// </summary>
    public static class StandardMobileResources
    {
        public const string IconGlyphWifi = "ic_wifi";
    }

    public static class AbstractTransactionWorkflow
    {
        public static string BackEnabled => Images.ArrowLeft;
    }
}
