/*
 * Backs a popup that shows the receipt email, billing phone and invoice entries of a shared
 * AdditionalInfoSharedViewModel, which it exposes and writes validation messages into. The
 * constructor turns on all three local visibility flags, so each visible property here comes down
 * to the matching flag of the shared model. The continue command hands ContinueDelegate to
 * AppCoreUtils.RetryableApiAction with the required-fields message, and leaving the popup asks the
 * storage to store its settings.
 */
using System;
using Xamarin.Forms;
using PropertyChanged;
using BelviLix;
using BelviLix.Common.Extensions;
using BelviLix.Mobile.Common.Util.Extensions;

namespace BelviLix
{
    public class AdditionalInfoPopupViewModel : PopupViewModel
    {
        private readonly BelviLix.Domain.LoadTransactionRequiredFieldsData RequiredFields;

        private readonly IAdditionalFieldsSettingsStorage Storage;
        private bool _isTooltipMessageFrameVisible;

        private Command _continueCommand;
        private Command _closeTooltipsCommand;

        #region Main

        /// <summary>
        /// Write-only from outside; set it before ContinueCommand runs, because HandleContinue
        /// passes it to RetryableApiAction as it is, null included.
        /// </summary>
        public ContinueDelegate ContinueDelegate { set; private get; }

        public AdditionalInfoSharedViewModel SharedViewModel { get; }

        public AdditionalInfoPopupViewModel(
            AdditionalInfoSharedViewModel sharedViewModel,
            IAdditionalFieldsSettingsStorage storage,
            BelviLix.Domain.Services.ITransactionRequiredFieldsCache requiredFieldsCache
        )
        {
            Storage = storage;

            this.Ctor_SetInitialVisibility();

            this.RequiredFields = requiredFieldsCache.GetTransactionRequiredFieldsCache();

            this.SharedViewModel = sharedViewModel;
        }

        #endregion

        #region Visibility

        public bool IsTooltipMessageFrameVisible { get => _isTooltipMessageFrameVisible; set => SetProperty(ref _isTooltipMessageFrameVisible, value); }

        #endregion
        #region Commands

        public Command ContinueCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same Command
                // instance.
                if (_continueCommand == null)
                {
                    _continueCommand = new Command(() => HandleContinue());
                }

                return _continueCommand;
            }
        }

        #region Impl

        /// <summary>
        /// async void because a Command action cannot be awaited; the delegate itself runs inside
        /// RetryableApiAction with the CheckingRequiredFields text.
        /// </summary>
        private async void HandleContinue()
        {
            await AppCoreUtils.RetryableApiAction(Localization.CheckingRequiredFields, 0, ContinueDelegate);
        }

        #endregion

        public Command CloseTooltipsCommand
        {
            get
            {
                if (_closeTooltipsCommand == null)
                {
                    _closeTooltipsCommand = new Command(() => CloseTooltips());
                }

                return _closeTooltipsCommand;
            }
        }
        #endregion

        #region Can / Virtual

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            // Base handling runs first, then the storage stores its settings each time the popup
            // goes away.
            Storage.StoreSettings();
        }

        #endregion

        #region Fake Logic
        /// <summary>
        /// Sets the three local flags to true; the visibility properties AND these with the shared
        /// model's flags, so the shared model alone decides what shows.
        /// </summary>
        private void Ctor_SetInitialVisibility()
        {
            LocalSettingsPhoneNumberVisible = true;
            LocalSettingsInvoiceVisible = true;
            LocalSettingsEmailAddressVisible = true;
        }

        public bool LocalSettingsPhoneNumberVisible { get; private set; }
        public bool LocalSettingsInvoiceVisible { get; private set; }
        public bool LocalSettingsEmailAddressVisible { get; private set; }

        public bool CanOpen => false;

        public void ValidateEmail()
        {
            // Validation applies only while the email receipt toggle is on
            // (ReceiptEmailShouldValidate mirrors ShouldSendEmailReceipt); otherwise any earlier
            // message is cleared. An empty string means no error.
            if (SharedViewModel.ReceiptEmailShouldValidate)
            {
                SharedViewModel.ReceiptEmailAddressErrorText = SharedViewModel.ReceiptEmailAddress.IsValidEmailAddress() ?
                    "" :
                    Localization.EmailAddressInvalid_Text;
            }
            else
            {
                SharedViewModel.ReceiptEmailAddressErrorText = "";
            }
        }

        public void ValidatePhone()
        {
            // Same pattern for the phone: the 10-digit check runs only while SMS receipts are on,
            // and turning them off clears the message.
            if (SharedViewModel.BillingPhoneNumberShouldValidate)
            {
                SharedViewModel.BillingPhoneNumberErrorText = SharedViewModel.BillingPhoneNumber.IsValidInvariantPhoneNumber_10Digits() ?
                    "" :
                    Localization.PhoneNumberInvalid;
            }
            else
            {
                SharedViewModel.BillingPhoneNumberErrorText = "";
            }
        }

        /// <summary>
        /// This goes through the property setter, so a change notification is raised.
        /// </summary>
        public void CloseTooltips()
        {
            IsTooltipMessageFrameVisible = false;
        }

        /// <summary>
        /// With the local flag set to true in the constructor and never changed here, this equals
        /// SharedViewModel.InvoiceVisible.
        /// </summary>
        public bool InvoiceVisible => LocalSettingsInvoiceVisible && SharedViewModel.InvoiceVisible;
        bool InvoiceShouldValidate => true;

        public bool ReceiptEmailAddressVisible => LocalSettingsEmailAddressVisible && SharedViewModel.ReceiptEmailAddressVisible;
        bool ReceiptEmailShouldValidate => true;

        bool BillingPhoneNumberShouldValidate => true;
        public bool BillingPhoneNumberVisible => LocalSettingsPhoneNumberVisible && SharedViewModel.BillingPhoneNumberVisible;

        #endregion
    }
}
