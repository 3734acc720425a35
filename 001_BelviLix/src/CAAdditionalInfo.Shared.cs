/*
 * Keeps the state of the additional-info form: receipt email, billing phone, invoice, the two send
 * toggles and their error texts. The constructor reads the required-fields and custom-labels
 * caches and keeps the portal flags cache. SetInitials then refreshes settings, builds the entry
 * labels and sets the toggles from the merchant defaults. Prefill copies values from transaction
 * args, and CleanForm clears the toggles and the invoice. The popup view model reads these values
 * and writes the error texts after validating.
 */
using System;

using PropertyChanged;

using Xamarin.Forms;

using BelviLix.Common;
using BelviLix.Common.Extensions;
using BelviLix.Domain.Args;
using BelviLix.Domain.Enums;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common.Util.Extensions;

namespace BelviLix
{
    public partial class AdditionalInfoSharedViewModel : BaseViewModel, IFormCleaner, ITransactionFormPrefiller
    {

        #region Dependencies
        /// <summary>
        /// Kept so RefreshSettings can reload the flags each time it is called, unlike the two
        /// caches below, which are read once in the constructor.
        /// </summary>
        private readonly BelviLix.Domain.Services.IPortalFlagsCache PortalFlagsCache;

        private readonly BelviLix.Domain.LoadTransactionRequiredFieldsData RequiredFields;
        private readonly BelviLix.Domain.LoadTransactionCustomLabelsData CustomLabels;
        #endregion

        /// <summary>
        /// Copies the three values through their setters, so each real change raises a
        /// notification; null values from the args are stored as given.
        /// </summary>
        public void Prefill(IBaseTransactionArgs args)
        {
            this.ReceiptEmailAddress = args.EmailReceiptAddress;
            this.BillingPhoneNumber = args.BillingPhoneNumber;
            this.Invoice = args.Invoice;
        }

        #region Main
        public AdditionalInfoSharedViewModel(
            BelviLix.Domain.Services.IPortalFlagsCache portalFlagsCache,
            BelviLix.Domain.Services.ITransactionCustomLabelsCache customLabelsCache,
            BelviLix.Domain.Services.ITransactionRequiredFieldsCache requiredFieldsCache,
            ISDKTransactionArgs sdkCreateArgs = null,
            ICheckTransactionArgs checkFollowUpTransactionArgs = null,
            IDeepLinkCardNumberTransactionArgs deepLinkArgs = null,
            ITokenTransactionArgs tokenFollowUpTransactionArgs = null
        )
        {
            this.RequiredFields = requiredFieldsCache.GetTransactionRequiredFieldsCache();
            this.CustomLabels = customLabelsCache.GetTransactionCustomLabelsCache();

            this.PortalFlagsCache = portalFlagsCache;

            // Runs last, after both caches are read, because RefreshSettings uses RequiredFields
            // and CustomLabels.
            SetInitials();
        }
        #endregion

        #region Form logic

        /// <summary>
        /// Resets the toggles and the invoice only; the email address and phone number keep their
        /// values.
        /// </summary>
        public void CleanForm()
        {
            this.ShouldSendEmailReceipt = false;
            this.ShouldSendSMSReceipt = false;
            this.Invoice = string.Empty;
        }

        /// <summary>
        /// RefreshSettings runs before the labels are built and before the toggles are set from the
        /// merchant defaults.
        /// </summary>
        private void SetInitials()
        {
            RefreshSettings();

            this._BillingPhoneNumberLabel = new TwoStringProperty(Localization.PhoneNumber, Localization.ToReceiveReceiptByMessage);
            this._ReceiptEmailLabel = new TwoStringProperty(Localization.EmailAddress, Localization.ToReceiveEmailReceipt);
            this._invoiceLabel = new TwoStringProperty(Localization.Invoice, Localization.InvoiceNumberToken);

            SetInitialShouldSendEmailReceipt();
            SetInitialShouldSendSMSReceipt();
        }

        /// <summary>
        /// Internal, so code in the same assembly can reload the merchant flags and invoice state
        /// after construction.
        /// </summary>
        internal void RefreshSettings()
        {
            this.merchantFlags = PortalFlagsCache.LoadPortalFlagsCache();
            // The value given is true when RequiredFields is null or its Invoice flag is false,
            // and false only when Invoice is true; for example, Invoice = true gives
            // _invoiceRequired = false.
            PropertyChange.SetInitialValue(ref this._invoiceRequired, () => !(RequiredFields?.Invoice ?? false));

            refreshDependentProtectedSettings(CustomLabels);
        }
        #endregion
        #region Entry labels
        /// <summary>
        /// These string properties return TwoStringProperty fields, which relies on an implicit
        /// conversion from TwoStringProperty to string.
        /// </summary>
        public string BillingPhoneNumberLabel => _BillingPhoneNumberLabel;

        public string ReceiptEmailLabel => _ReceiptEmailLabel;
        #endregion
        #region Email Receipt
        private TwoStringProperty _BillingPhoneNumberLabel;

        private TwoStringProperty _ReceiptEmailLabel;

        private Command _toggleSendEmailReceiptCommand;
        public Command ToggleSendEmailReceiptCommand
        {
            get
            {
                if (_toggleSendEmailReceiptCommand == null)
                {
                    // Flips the flag through the setter, so the change is notified and
                    // ReceiptEmailShouldValidate follows it; the command is built once and cached.
                    _toggleSendEmailReceiptCommand = new Command(() =>
                    {
                        this.ShouldSendEmailReceipt = !ShouldSendEmailReceipt;
                    });
                }

                return _toggleSendEmailReceiptCommand;
            }
        }

        /// <summary>
        /// Used to initialize ShouldSendEmailReceipt
        /// </summary>
        private void SetInitialShouldSendEmailReceipt()
        {
            // A null merchant default counts as off; for example, DefaultSendResultViaEmail = null
            // gives false.
            this.ShouldSendEmailReceipt = App.AppState.DefaultMerchantSettings.DefaultSendResultViaEmail ?? false;
        }

        public string ReceiptEmailAddress
        {
            get => _receiptEmailAddress;
            set
            {
                // Assigns and notifies only on a real change, so writing the same text again
                // raises nothing.
                if (_receiptEmailAddress != value)
                {
                    _receiptEmailAddress = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _receiptEmailAddress;
        private string _receiptEmailAddressErrorText;
        private bool _shouldSendEmailReceipt;

        /// <summary>
        /// Write-only: the popup view model sets it after validation, and an empty string means no
        /// error.
        /// </summary>
        public string ReceiptEmailAddressErrorText
        {
            set
            {
                if (_receiptEmailAddressErrorText != value)
                {
                    _receiptEmailAddressErrorText = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ShouldSendEmailReceipt
        {
            get => _shouldSendEmailReceipt;
            set
            {
                if (_shouldSendEmailReceipt != value)
                {
                    _shouldSendEmailReceipt = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// If the email receipt must be validated against the Email regex
        /// </summary>
        public bool ReceiptEmailShouldValidate => ShouldSendEmailReceipt;
        #endregion
        #region Invoice

        private TwoStringProperty _invoiceLabel;

        public string InvoiceLabel => _invoiceLabel;

        private string _invoice;

        private string _invoiceErrorText;


        public string Invoice
        {
            // The private getter drops everything from the last colon on: "INV-7:abc" gives
            // "INV-7". Without a colon, LastIndexOf gives -1 and the whole value is returned. A
            // null _invoice gives a null endIndex, which is not -1, and the null-conditional
            // Substring returns null.
            private get
            {
                var endIndex = _invoice?.LastIndexOf(":");

                if (endIndex != -1)
                {
                    return _invoice?.Substring(0, endIndex ?? 0);
                }

                return _invoice;
            }
            set
            {
                // The comparison uses the raw stored text, including any part after the colon.
                if (_invoice != value)
                {
                    _invoice = value;

                    OnPropertyChanged();
                }
            }
        }

        public string InvoiceErrorText
        {
            set
            {
                if (_invoiceErrorText != value)
                {
                    _invoiceErrorText = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool InvoiceShouldValidate => true;

        /// <summary>
        /// If the invoice field can be modified -> Controls the Editor state
        /// </summary>
        public bool InvoiceRequired => _invoiceRequired;

        #endregion
        #region Phone SMS

        private Command _toggleSendSMSReceiptCommand;
        public Command ToggleSendSMSReceiptCommand
        {
            get
            {
                if (_toggleSendSMSReceiptCommand == null)
                {
                    _toggleSendSMSReceiptCommand = new Command(() =>
                    {
                        this.ShouldSendSMSReceipt = !ShouldSendSMSReceipt;
                    });
                }

                return _toggleSendSMSReceiptCommand;
            }
        }


        private bool _shouldSendSMSReceipt;

        private string _phoneNumber;

        private string _billingPhoneNumberErrorText;


        /// <summary>
        /// The phone is validated only while SMS receipts are on; the popup uses this to choose
        /// between checking the number and clearing its error.
        /// </summary>
        public bool BillingPhoneNumberShouldValidate => ShouldSendSMSReceipt;

        public bool ShouldSendSMSReceipt
        {
            get => _shouldSendSMSReceipt;
            set
            {
                if (_shouldSendSMSReceipt != value)
                {
                    _shouldSendSMSReceipt = value;
                    OnPropertyChanged();
                }

            }
        }

        public string BillingPhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (_phoneNumber != value)
                {
                    _phoneNumber = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Write-only; holds the popup's phone validation message, empty when the number passes or
        /// validation is off.
        /// </summary>
        public string BillingPhoneNumberErrorText
        {
            set
            {
                if (_billingPhoneNumberErrorText != value)
                {
                    _billingPhoneNumberErrorText = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Used to initialize ShouldSendSMSReceipt
        /// </summary>
        private void SetInitialShouldSendSMSReceipt()
        {
            // Same rule as the email toggle: a null DefaultSendResultViaBillingPhoneNumber leaves
            // SMS receipts off.
            this.ShouldSendSMSReceipt = App.AppState.DefaultMerchantSettings.DefaultSendResultViaBillingPhoneNumber ?? false;
        }
        #endregion
    }
}
