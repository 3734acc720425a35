using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AutoMapper;
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Domain.Utility;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace BelviLix
{
    public abstract partial class AbstractManualViewModel : AbstractNewTransactionViewModel,
        IKeyboardHandler,
        ICountryPickedReceiver,
        IFormCleaner
    {
        private Command _selectCreditCardCommand;
        private Command _selectCheckCommand;
        private bool _isCheckEditable;
        private bool _isCheckEnabled;
        private bool _isCheckApplied;

        private readonly bool _useKeyboardTopMenu;


        #region Shared Dependencies

        private CameraCardCaptureViewModel _cardReaderViewModel;

        private AdditionalInfoSharedViewModel _additionalInfoViewModel;

        readonly AdvancedOptionsViewModel _advancedOptionsViewModel;

        readonly NewTransactionFieldsVisibilityViewModel _fieldVisibilityViewModel;

        #endregion

        private Command _toggleDifferentPaymentMethodCommand;

        private bool _ccEditable;

        private string _tempAccountNumber;

        private string _tempAccountName;

        private string _tempCardNumber;

        private string _tempRoutingNumber;

        private DateTime expirationSelectedDate;

        private readonly DateTime _expirationMinimumDate;

        private string cardNumber;

        private string cvv;

        private string _authCode;

        private string _referenceNumber;

        private bool _shouldAllowDuplicate;

        private string chosenCountry;

        private Thickness _pageContentMargin;

        private bool _keyboardOpen;

        private AccountType _currentAccountType;

        private string cardHolderName;

        private string _avsStreet;

        private string _avsZip;

        private ISignaturePadHost _signatureHost;

        protected byte[] _signatureBuffer;

        private Command _openAccountType;

        private Command<System.Collections.Generic.List<BindableOptionsViewItem>> _accountTypeSelected;

        private Command _closePopupCommand;

        private string _tooltipMessageText;

        public Action FocusCardnumberDelegate;
        public Action UnfocusCardNumberDelegate;

        public Func<Task> HideCancelAllPopupDelegate;
        public Func<Task> ShowCancelAllPopupDelegate;
        private string _accountName;
        private string _routingNumber;
        private ObservableCollectionFast<BindableOptionsViewItem> _accountTypeValues;
        private string _accountNumber;

        private Command _closeCancelAllPopup;
        private Command _eraseFormCommand;
        private Command _showClearAllPopupCommand;
        private bool _clearAllPopupVisible;
        private Command _toggleAllowDuplicate;
        private Command _openAdvancedOptions;
        private Command _openCountryPicker;
        private readonly ILookupService lookupService;
        private readonly ITransactionService transactionService;
        private bool _isTooltipMessageFrameVisible;
        private Command _closeTooltipsCommand;
        private readonly ICanadianLocalizationService CanadianLocalizationService;
        private TwoStringProperty _CardNumberLabel;
        private TwoStringProperty _ExpDateLabel;
        private TwoStringProperty _CVVLabel;
        private TwoStringProperty _AvsAddressLabel;
        private TwoStringProperty _AvsZipLabel;
        private TwoStringProperty _CountryLabel;
        private string _accountNameErrorText;
        private string _routingNumberErrorText;
        private string _accountNumberErrorText;
        private string _cvvErrorText;
        private string _authCodeErrorText;
        private string _avsStreetErrorText;
        private string _avsZipErrorText;
        private string _cardNumberErrorText;
        private string _expDateErrorText;
        private bool _isFormInitialized;

        public abstract bool CardOrCheckSelectorVisible { get; }
        public abstract bool IsCheckFormVisible { get; }
        protected virtual Task<bool> ComputeIsCheckEnabled() => Task.FromResult(false);
        protected virtual Task<bool> ComputeIsCheckApplied() => Task.FromResult(false);
        public virtual bool IsCheckSelected { get => IsCheckSelectedCore; set => IsCheckSelectedCore = value; }

        protected virtual void ProvideInitialArgs(ref IBaseTransactionArgs args)
        {
        }
        protected virtual Task ProvideConvenienceFeeAndSalesTax(ref IBaseTransactionArgs args) => Task.CompletedTask;

        public Command SelectCreditCardCommand => _selectCreditCardCommand;

        public Command SelectCheckCommand => _selectCheckCommand;

        protected virtual void HandleToggleCreditCardCheck(bool isCheck)
        {
        }

        public bool IsCheckNotAllowedFormVisible => false;

        public virtual bool IsCheckEditable
        {
            get => _isCheckEditable;
            set
            {
                _isCheckEditable = value;
                OnPropertyChanged();
            }
        }

        private async void CheckIfChecksEnabledAndApplied()
        {
            IsCheckEnabled = await ComputeIsCheckEnabled();
            IsCheckApplied = await ComputeIsCheckApplied();
        }

        public bool IsCheckEnabled
        {
            get => _isCheckEnabled;
            set
            {
                _isCheckEnabled = value;
                OnPropertyChanged();
            }
        }

        public string ProcessTransactionButtonText
        {
            get
            {
                if (FieldVisibilityViewModel.PaymentMethodSelectorVisible)
                {
                    return "PROCESS\rCARD";
                }
                if (IsCheckSelected)
                {
                    return "PROCESS\rCHECK";
                }
                else
                {
                    return " PROCESS\rCARD";
                }
            }
        }

        protected bool IsCheckApplied
        {
            get => _isCheckApplied;
            set
            {
                _isCheckApplied = value;
                OnPropertyChanged();
            }
        }

        protected virtual bool HasFollowUpArgs => false;

        public override string LeftIcon
        {
            get
            {
                if (CardOrCheckSelectorVisible)
                {
                    if (HasFollowUpArgs)
                    {
                        return IsCheckSelected ? "ic_clipboard_check" : "ic_clipboard";
                    }
                    else
                    {
                        return IsCheckSelected ? "ic_white_refresh" : "ic_white_credit_card";
                    }

                }
                if (IsCheckFormVisible)
                {
                    return "ic_clipboard_check";
                }
                return "ic_clipboard";
            }
        }

        public override EventHandler LeftIconClick => LeftIconAndText_Click;

        public override string LeftText
        {
            get
            {
                if (CardOrCheckSelectorVisible)
                {
                    if (HasFollowUpArgs)
                    {
                        return IsCheckSelected ? UiStrings.DEBIT_TRANSACTION : UiStrings.CREDIT_TRANSACTION;
                    }
                    else
                    {
                        return IsCheckSelected ? UiStrings.USE_CREDIT_CARD : UiStrings.USE_ECHECK;
                    }
                }

                if (IsCheckFormVisible)
                {
                    return IsCheckFormVisible ? UiStrings.DEBIT_TRANSACTION : UiStrings.CREDIT_TRANSACTION;
                }

                return UiStrings.CREDIT_TRANSACTION;
            }
        }

        public override EventHandler LeftTextClick => LeftIconAndText_Click;

        public override string RightIcon
        {
            get
            {
                var backIcon = base.RightIcon;
                if (!string.IsNullOrEmpty(backIcon))
                {
                    return backIcon;
                }
                if (_isCheckApplied && FieldVisibilityViewModel.PaymentMethodSelectorVisible)
                {
                    return "ic_refresh_alt";
                }
                return NavigationService.DefaultHeaderIcon;
            }
        }

        public override EventHandler RightIconClick
        {
            get
            {
                var baseRightIconClick = base.RightIconClick;
                if (baseRightIconClick != null)
                {
                    return baseRightIconClick;
                }
                return RightIconClickHandler;
            }
        }

        private async void RightIconClickHandler(object sender, EventArgs e)
        {
            if (_isCheckApplied && FieldVisibilityViewModel.PaymentMethodSelectorVisible)
            {
                if (IsCheckSelected)
                {
                    SelectedUserCommand = "Credit";
                    SelectedCommand = ManualCommand.CheckToCard;
                    IsCheckSelected = false;
                }
                else
                {
                    SelectedUserCommand = null;

                    SelectedCommand = ManualCommand.CardToCheck;
                    IsCheckSelected = true;
                }
                await base.RoundRobinAnimator.PerformAnimation();
            }
            else if (PermissionViewModel.LocationAndCameraPermissionsGranted == false)
            {
                await PermissionViewModel.CheckAndRequestPermssion(Permission.Location);
                await PermissionViewModel.CheckAndRequestPermssion(Permission.Camera);
            }
        }

        public override EventHandler RightIconClick_2 => null;

        public async void LeftIconAndText_Click(object sender, EventArgs a)
        {
            if (IsCheckEditable)
            {
                await HandleIsCheckEditing(!IsCheckSelected);
            }
            else if (_isCheckApplied && FieldVisibilityViewModel.ClickingIconChangesPaymentType)
            {
                if (PermissionViewModel.LocationAndCameraPermissionsGranted)
                {
                    SelectedUserCommand = IsCheckSelected ? "Credit" : "Check";
                    SelectedCommand = IsCheckSelected ? ManualCommand.CheckToCard : ManualCommand.CardToCheck;

                    HandleToggleCreditCardCheck(!IsCheckSelected);
                    await base.RoundRobinAnimator.PerformAnimation();
                }
                else
                {
                    await PermissionViewModel.CheckAndRequestPermssion(Permission.Location);
                    await PermissionViewModel.CheckAndRequestPermssion(Permission.Camera);
                }
            }
        }

        private void ProvideManualFields(ref IBaseTransactionArgs args)
        {
            if (FieldVisibilityViewModel.ChargeAmountVisible)
            {
                args.ChargeAmount = AmountViewModel.Amount?.Value ?? 0;
            }

            if (FieldVisibilityViewModel.AuthCodeVisible && !string.IsNullOrWhiteSpace(AuthCode))
            {
                args.AuthCode = AuthCode;
            }

            if (FieldVisibilityViewModel.AllowDuplicateVisible)
            {
                args.AllowDuplicate = ShouldAllowDuplicate;
            }

            if (FieldVisibilityViewModel.CardNumberVisible)
            {
                if (args is ICardNumberTransactionArgs cardNumberArgs)
                    cardNumberArgs.CardNumber = CardNumber;
            }

            if (FieldVisibilityViewModel.ExpDateVisible)
            {
                args.ExpirationDate = ExpirationSelectedDate;
            }

            if (FieldVisibilityViewModel.ReferenceNumberVisible)
            {
                if (args is IReferenceNumberTransactionArgs ccTransactionArgs)
                {
                    ccTransactionArgs.ReferenceNumber = ReferenceNumber;
                }
            }

            if (FieldVisibilityViewModel.CountryVisible)
            {
                args.BillingCountry = ChosenCountry;
            }

            if (FieldVisibilityViewModel.CVVVisible)
            {
                args.Cvv = CVV;
            }

            if (FieldVisibilityViewModel.AvsStreetVisible)
            {
                args.Address = AvsStreet;
            }

            if (FieldVisibilityViewModel.AvsZipVisible)
            {
                args.PostalCode = AvsZip;
            }
        }


        public CameraCardCaptureViewModel CardReaderViewModel
        {
            get => _cardReaderViewModel;
            private set
            {
                if (_cardReaderViewModel != null)
                {
                    _cardReaderViewModel.PropertyChanged -= TempCardNumberObserver_PropertyChanged;
                    _cardReaderViewModel.SaveCardInfo -= CardReader_SaveCardInfo;

                    if (_cardReaderViewModel is CameraCardCaptureViewModel cameraVM)
                    {
                        cameraVM.UnfocusCardNumber -= UnfocusCardNumberDelegate;
                        cameraVM.FocusCardnumberEvent -= FocusCardnumberDelegate;

                    }
                }
                _cardReaderViewModel = value;
                if (_cardReaderViewModel != null)
                {
                    _cardReaderViewModel.PropertyChanged += TempCardNumberObserver_PropertyChanged;
                    _cardReaderViewModel.SaveCardInfo += CardReader_SaveCardInfo;
                }

                if (_cardReaderViewModel is CameraCardCaptureViewModel cameraVM2)
                {
                    cameraVM2.UnfocusCardNumber += UnfocusCardNumberDelegate;
                    cameraVM2.FocusCardnumberEvent += FocusCardnumberDelegate;

                }
            }
        }

        public AdditionalInfoSharedViewModel AdditionalInfoViewModel
        {
            get => _additionalInfoViewModel;
            set
            {
                if (_additionalInfoViewModel != null)
                {
                    this._additionalInfoViewModel.PropertyChanged -= AdditionalInfoViewModel_PropertyChanged;
                }
                _additionalInfoViewModel = value;
                this._additionalInfoViewModel.PropertyChanged += AdditionalInfoViewModel_PropertyChanged;
            }
        }

        private void AdditionalInfoViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected AdvancedOptionsViewModel AdvancedOptionsViewModel => _advancedOptionsViewModel;

        NewTransactionFieldsVisibilityViewModel FieldVisibilityViewModel => _fieldVisibilityViewModel;

        protected void Ctor_PrefilManualFields(IBaseTransactionArgs resolvedSdkCreateArgs)
        {
            switch (resolvedSdkCreateArgs)
            {
                case null:
                    return;
                case IAuthCodeTransactionArgs authCodeArgs:
                    AuthCode = authCodeArgs.AuthCode;
                    break;
                case ICardNumberTransactionArgs ccArgs:
                    CardNumber = ccArgs.CardNumber;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(resolvedSdkCreateArgs));
            }

            ExpirationSelectedDate = resolvedSdkCreateArgs.ExpirationDate;
            ChosenCountry = resolvedSdkCreateArgs?.BillingCountry;
            ShouldAllowDuplicate = resolvedSdkCreateArgs.AllowDuplicate;
            AmountViewModel.Amount = new Amount(resolvedSdkCreateArgs.ChargeAmount);
            CardHolderName = resolvedSdkCreateArgs.CardholderName;
            AvsStreet = resolvedSdkCreateArgs.Address;
            AvsZip = resolvedSdkCreateArgs.PostalCode;
        }

        private void CardReader_SaveCardInfo(CardInformation info)
        {
            ExpirationSelectedDate = info.ExpiryDate.DateValue;
            AvsZip = info.Avs;
        }

        private async void HandleClosePopup()
        {
            if (ClearAllPopupVisible)
            {
                await HideCancelAllPopupDelegate();
            }
            else
            {
                await CloseTransactionProcessedPopupAsync();
            }
        }

        private async void HandleAccountTypeClick(System.Collections.Generic.List<BindableOptionsViewItem> newClick)
        {
            //get the active value
            var selectedItem = newClick.FirstOrDefault(x => x.IsSelected == true);

            //close popup

            await CloseTransactionProcessedPopupAsync();
            if (selectedItem == null)
            {
                CurrentAccountType = AccountType.NotApplicable;
                return;
            }
            //parse
            if (!Enum.TryParse((string)selectedItem.Value, out AccountType ac))
            {
                if (int.TryParse((string)selectedItem.Value, out int result))
                {
                    if (result == (int)ManualCommand.Check21)
                    {
                        ac = AccountType.Savings;
                    }
                    else
                    {
                        ac = AccountType.NotApplicable;
                    }
                }
                else
                {
                    ac = AccountType.NotApplicable;
                }
            }
            CurrentAccountType = ac;
        }

        private async void HandleOpenAccountType()
        {
            await ShowBindablePopup(new BindableOptionsView(AccountTypeValues, clickHanlder: AccountTypeSelectedCommand));
        }

        public virtual bool PaymentMethodMessageVisible => true;

        public Command ToggleDifferentPaymentMethodCommand => _toggleDifferentPaymentMethodCommand;

        protected virtual void HandleToggleDifferentPaymentMethod()
        {
        }

        public bool CardNumberEditable
        {
            get => _ccEditable;
            set
            {
                _ccEditable = value;
                OnPropertyChanged();
            }
        }

        public string PaymentMethodMessage
        {
            get
            {
                if (IsCheckApplied)
                {
                    if (IsCheckSelected)
                    {
                        return I18NManager.Instance.GetString("IncorrectPaymentMethodCheck", ApplicationResourcesProvider.ParentApplicationResourceDictionary[Constants.DICTIONARY_STRING_RESOURCES] as System.Collections.Generic.Dictionary<object, object>);
                    }
                    else
                    {
                        return I18NManager.Instance.GetString("IncorrectPaymentMethodCard", ApplicationResourcesProvider.ParentApplicationResourceDictionary[Constants.DICTIONARY_STRING_RESOURCES] as System.Collections.Generic.Dictionary<object, object>);
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        protected string TempAccountNumber
        {
            get => _tempAccountNumber;
            set
            {
                _tempAccountNumber = value;
                OnPropertyChanged();
            }
        }

        protected string TempAccountName
        {
            get => _tempAccountName;
            set
            {
                _tempAccountName = value;
                OnPropertyChanged();
            }
        }

        protected string TempCardNumber
        {
            get => _tempCardNumber;
            set
            {
                _tempCardNumber = value;
                OnPropertyChanged();
            }
        }

        protected string TempRoutingNumber
        {
            get => _tempRoutingNumber;
            set
            {
                _tempRoutingNumber = value;
                OnPropertyChanged();
            }
        }

        private void TempCardNumberObserver_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public DateTime ExpirationSelectedDate
        {
            get => expirationSelectedDate;
            set
            {
                expirationSelectedDate = value;
                OnPropertyChanged();
            }
        }

        public DateTime ExpirationMinimumDate => _expirationMinimumDate;

        public string CardNumber
        {
            get => cardNumber;
            set
            {
                cardNumber = value;
                OnPropertyChanged();
            }
        }

        public string CVV
        {
            get => cvv;
            set
            {
                cvv = value;
                OnPropertyChanged();
            }
        }

        public string AuthCode
        {
            get => _authCode;
            set
            {
                _authCode = value;
                OnPropertyChanged();
            }
        }

        public string ReferenceNumber
        {
            get => _referenceNumber;
            set
            {
                _referenceNumber = value;
                OnPropertyChanged();
            }
        }

        public bool ShouldAllowDuplicate
        {
            get => _shouldAllowDuplicate;
            set
            {
                _shouldAllowDuplicate = value;
                OnPropertyChanged();
            }
        }

        public string ChosenCountry
        {
            get => chosenCountry;
            set
            {
                chosenCountry = value;
                OnPropertyChanged();
            }
        }

        public void ReceivedCountry(string countryName)
        {
        }

        bool IsAmountValid => FieldVisibilityViewModel.ChargeAmountVisible == false || IsCheckApplied || AmountViewModel.IsValid;

        public override void OnManagedDispose()
        {
            CardReaderViewModel = null;
        }

        double DefaultKeyboardTopMenuHeight =>
#if __IOS__
                    _useKeyboardTopMenu ? 50 : 0;
#else
                    0;
#endif
        double _keyboardTopMenuHeight = 0;

        public double KeyboardTopMenuHeight => KeyboardOpen || _useKeyboardTopMenu ? _keyboardTopMenuHeight + DefaultKeyboardTopMenuHeight : DefaultKeyboardTopMenuHeight;

        public Thickness PageContentMargin
        {
            get => _pageContentMargin;
            set
            {
                _pageContentMargin = value;
                OnPropertyChanged();
            }
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                _keyboardTopMenuHeight = keyboardHeight;
                KeyboardOpen = keyboardOpen;

                Debug.WriteLine($"ABSTRACT_CREATE_MANUAL+KEYBOARD_HANDLER_DEBUG => OnKeyboardEvent: keyboardHeight = {keyboardHeight}, keyboardOpen={keyboardOpen}");
                await NavigationService.HeaderViewModel.RebuildHeader();
#if __IOS__
                if (_useKeyboardTopMenu)
                {
                    PageContentMargin = new Thickness(0, 0, 0, KeyboardTopMenuHeight);
                    Debug.WriteLine($"ABSTRACT_CREATE_MANUAL+KEYBOARD_HANDLER_DEBUG => iosKeyboardHandler: keyboardHeight = {keyboardHeight}, keyboardOpen={keyboardOpen}");
                }
#elif __ANDROID__
                Device.BeginInvokeOnMainThread(() => PageContentMargin = new Thickness(0, 0, 0, KeyboardTopMenuHeight));
#endif
            });
        }

        public override bool ShowMinus => IsCheckApplied == false && FieldVisibilityViewModel.DiscountVisible &&
                            AmountViewModel.Amount?.AmountTotal >= 0.01M ;

        public bool ButtonContainerSmallVisible => !bl_user_view_loaded && !_useKeyboardTopMenu && KeyboardOpen;

        public bool ButtonContainerVisible => !bl_user_view_loaded && (!KeyboardOpen || _useKeyboardTopMenu);

        internal bool KeyboardOpen
        {
            get => _keyboardOpen;
            set
            {
                _keyboardOpen = value;
                OnPropertyChanged();
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _additionalInfoViewModel.OnAppearing();
            CardReaderViewModel.OnAppearing(IsCheckEditable);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            CardReaderViewModel.OnDisappearing();
        }

        public AccountType CurrentAccountType
        {
            get => _currentAccountType;
            set
            {
                _currentAccountType = value;
                OnPropertyChanged();
            }
        }

        public string CardHolderName
        {
            get => cardHolderName;
            set
            {
                cardHolderName = value;
                OnPropertyChanged();
            }
        }

        public string AvsStreet
        {
            get => _avsStreet;
            set
            {
                _avsStreet = value;
                OnPropertyChanged();
            }
        }

        public string AvsZip
        {
            get => _avsZip;
            set
            {
                _avsZip = value;
                OnPropertyChanged();
            }
        }

        private void DisposeSignature()
        {
            SignatureHost = null;
            _signatureBuffer = null;
        }
        public ISignaturePadHost SignatureHost
        {
            get => _signatureHost;
            set
            {
                if (_signatureHost != null)
                {
                    _signatureHost.OnSignatureBytes -= _signatureHost_OnSignatureBytes;
                }
                _signatureHost = value;
                if (_signatureHost != null)
                {
                    _signatureHost.OnSignatureBytes += _signatureHost_OnSignatureBytes;
                }
                OnPropertyChanged();
            }
        }

        private void _signatureHost_OnSignatureBytes(object sender, byte[] e)
        {
            _signatureBuffer = e;
        }

        protected void ConsumeAndDisposeSignatureBuffer(ref IBaseTransactionArgs args)
        {
            args.Signature = _signatureBuffer != null ? Convert.ToBase64String(_signatureBuffer) : null;
            DisposeSignature();
        }

        public Command OpenAccountTypeCommand => _openAccountType;

        public Command<System.Collections.Generic.List<BindableOptionsViewItem>> AccountTypeSelectedCommand => _accountTypeSelected;

        public Command ClosePopupCommand => _closePopupCommand;

        public string TooltipMessageText
        {
            get => _tooltipMessageText;
            set
            {
                _tooltipMessageText = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Cleans the contents of the form when the transaction processed popup is open.
        /// </summary>
        protected override void BeforeClose_TransactionProcessedPopup_Cleanup()
        {
            if (_isTransactionProcessedPopupOpen)
            {
                CleanForm_Card();
                CleanForm_AdvancedAndSharedInfo();
            }

        }

        void CleanForm_Card()
        {
            CardNumber = "";
            CardHolderName = "";
            CVV = "";
            _tempAccountNumber = null;
            _tempAccountName = null;
            _tempCardNumber = null;
            CleanForm_AdvancedAndSharedInfo();
        }

        private void CleanForm_AdvancedAndSharedInfo()
        {
            if (HasAdvancedOptions)
                AdvancedOptionsViewModel.CleanForm();

            if (FieldVisibilityViewModel.ZipCodeVisible)
                AvsZip = "";

            if (FieldVisibilityViewModel.AddressVisible)
                AvsStreet = "";

            AdditionalInfoViewModel?.CleanForm();
        }

        internal virtual string ProcessTransactionText => "";

        public bool CurrentCommandTypeShouldShowCheckPaymentOption => Mapper.Map<CommandType>(base.SelectedCommand) == CommandType.Sale;

        public string AccountName
        {
            get => _accountName;
            set
            {
                _accountName = value;
                OnPropertyChanged();
            }
        }

        public string RoutingNumber
        {
            get => _routingNumber;
            set
            {
                _routingNumber = value;
                OnPropertyChanged();
            }
        }

        public string CurrentAccountTypeDisplay => CurrentAccountType.GetDescription();

        public ObservableCollectionFast<BindableOptionsViewItem> AccountTypeValues => _accountTypeValues;

        public string AccountNumber
        {
            get => _accountNumber;
            set
            {
                _accountNumber = value;
                OnPropertyChanged();
            }
        }

        public Command CloseCancelAllPopupCommand => _closeCancelAllPopup;

        public Command EraseFormCommand => _eraseFormCommand;

        public Command ShowClearAllPopupCommand => _showClearAllPopupCommand;

        public bool ClearAllPopupVisible
        {
            get => _clearAllPopupVisible;
            set
            {
                _clearAllPopupVisible = value;
                OnPropertyChanged();
            }
        }

        protected override void OnSelectedCommandChange()
        {
        }

        protected virtual void OnCleanForm()
        {
        }

        public void CleanForm()
        {
            OnCleanForm();
        }

        public void Provide(ref IBaseTransactionArgs args)
        {
            if (CardOrCheckSelectorVisible && IsCheckSelected)
            {
                if (PermissionViewModel.LocationAndCameraPermissionsGranted == false)
                {
                    PermissionViewModel.ShouldSendNoCheckUnlessCancel = false;
                    RoundRobinAnimator.UnlockFlow();
                    return;
                }

                var result = ((IViewModel<(
                    ErrorType resultType,
                    (Domain.ServiceResult<BankAccountInformation>, string) checkInformation)>)ManualCheckInputViewModel)
                    .ResolveViewModel();

                if (result.resultType == ErrorType.Failed)
                {
                    var errorMsg = result.checkInformation.Item1.ErrorMessage?.Message;
                    throw new Exception(string.IsNullOrEmpty(errorMsg)
                        ? "Currently.. ptar doesn't return a result message, ptar doesn't know what went wrong."
                        : errorMsg);
                }


                if (result.checkInformation.Item1.IsError)
                {
                    if (result.checkInformation.Item1.IsException)
                    {
                        throw result.checkInformation.Item1.Exception;
                    }
                    throw new Exception(result.checkInformation.Item1.ErrorMessage?.Message);
                }

                var checkArgs = (ICheckTransactionArgs)args;
                checkArgs.DriversLicenseNumber = result.checkInformation.Item1.Data.DriversLicenseNumber;
                checkArgs.AccountName = result.checkInformation.Item1.Data.AccountName;
                checkArgs.RoutingNumber = result.checkInformation.Item1.Data.RoutingNumber;
                checkArgs.AccountNumber = result.checkInformation.Item1.Data.AccountNumber;
                if (string.IsNullOrEmpty(result.checkInformation.Item1.Data.AccountType))
                {
                    checkArgs.AccountType = AccountType.NotApplicable;
                }
                else
                {
                    checkArgs.AccountType = Mapper.Map<AccountType>(result.checkInformation.Item1.Data.AccountType);
                }
                ConsumeAndDisposeSignatureBuffer(ref args);
            }
            else
            {
                args.CardholderPresentType = FieldVisibilityViewModel.PaymentMethodSelectorVisible
                    ? CardholderPresentCode.Present
                    : Mapper.Map<CardholderPresentCode>(CardReaderViewModel?.CurrentCardPresenceState);

                if (args.CardholderPresentType == CardholderPresentCode.NotPresent)
                {
                    args.Entry = "Manual";
                    if (FieldVisibilityViewModel.DiscountVisible)
                    {
                        string country = FieldVisibilityViewModel.CountryVisible ? ChosenCountry : Constants.USA_COUNTRY_CODE;
                        args.BillingCountry = country;
                    }
                }
                ProvideManualFields(ref args);
                ProvideDiscountForUnmanagedSdk(ref args);
            }
        }

        void PermissionViewModel_OnPermissionChanged()
        {
        }


        public bool IsCommonFieldsVisible => ChargeAmountVisible || ExpDateVisible ||
            CardNumberVisible ||
            ZipCodeVisible || AddressVisible || CVVVisible;

        public Command ToggleAllowDuplicateCommand => _toggleAllowDuplicate;

        public Command OpenAdvancedOptionsCommand => _openAdvancedOptions;

        public Command OpenCountryPickerCommand => _openCountryPicker;

        public bool IsTooltipMessageFrameVisible
        {
            get => _isTooltipMessageFrameVisible;
            set
            {
                _isTooltipMessageFrameVisible = value;
                OnPropertyChanged();
            }
        }

        public Command CloseTooltipsCommand => _closeTooltipsCommand;

        public void CloseTooltips()
        {
            TooltipMessageText = null;
            IsTooltipMessageFrameVisible = false;
        }

        public string CardNumberLabel => _CardNumberLabel.GetLabelText(IsGiftTransaction);

        public string ExpDateLabel => _ExpDateLabel.GetLabelText(IsGiftTransaction);

        public string CVVLabel => _CVVLabel.GetLabelText(IsGiftTransaction);

        public string AvsAddressLabel => _AvsAddressLabel.GetLabelText(IsCanadaLanguageType());

        public string AvsZipLabel => _AvsZipLabel.GetLabelText(IsCanadaLanguageType());

        public string CountryLabel => _CountryLabel.GetLabelText(IsCanadaLanguageType());

        public string AccountNameErrorText
        {
            get => _accountNameErrorText;
            set
            {
                _accountNameErrorText = value;
                OnPropertyChanged();
            }
        }

        public string RoutingNumberErrorText
        {
            get => _routingNumberErrorText;
            set
            {
                _routingNumberErrorText = value;
                OnPropertyChanged();
            }
        }

        public string AccountNumberErrorText
        {
            get => _accountNumberErrorText;
            set
            {
                _accountNumberErrorText = value;
                OnPropertyChanged();
            }
        }

        public string CVVErrorText
        {
            get => _cvvErrorText;
            set
            {
                _cvvErrorText = value;
                OnPropertyChanged();
            }
        }

        public string AuthCodeErrorText
        {
            get => _authCodeErrorText;
            set
            {
                _authCodeErrorText = value;
                OnPropertyChanged();
            }
        }

        public string AvsStreetErrorText
        {
            get => _avsStreetErrorText;
            set
            {
                _avsStreetErrorText = value;
                OnPropertyChanged();
            }
        }

        public string AvsZipErrorText
        {
            get => _avsZipErrorText;
            set
            {
                _avsZipErrorText = value;
                OnPropertyChanged();
            }
        }

        public string CardNumberError
        {
            get => _cardNumberErrorText;
            set
            {
                _cardNumberErrorText = value;
                OnPropertyChanged();
            }
        }

        public string ExpDateErrorText
        {
            get => _expDateErrorText;
            set
            {
                _expDateErrorText = value;
                OnPropertyChanged();
            }
        }

        #region field validation
        bool IsGiftTransaction => CardOrCheckSelectorVisible == false & ReferenceNumberVisible & ReferenceNumberRequired == false;

        bool ReferenceNumberOnly => CardOrCheckSelectorVisible == false & ReferenceNumberVisible == false;

        bool NoReferenceNumberOnly => CardOrCheckSelectorVisible == false & ReferenceNumberVisible;
        public bool ChargeAmountVisible => FieldVisibilityViewModel.ChargeAmountVisible;

        public bool AuthCodeVisible => FieldVisibilityViewModel.AuthCodeVisible;

        public bool AllowDuplicateVisible
        {
            get => FieldVisibilityViewModel.AllowDuplicateVisible;
            protected set => FieldVisibilityViewModel.AllowDuplicateVisible = value;

        }

        bool CountryShouldValidate => CountryVisible && CountryRequired;

        public bool CountryVisible => FieldVisibilityViewModel.CountryVisible;
        public bool CountryRequired => FieldVisibilityViewModel.CountryRequired;

        bool ExpDateShouldValidate => ExpDateVisible && ExpirationDateRequired;

        public bool ExpDateVisible => FieldVisibilityViewModel.ExpDateVisible;

        public bool ExpirationDateRequired => FieldVisibilityViewModel.ExpDateRequired;

        bool CardNumberShouldValidate => CardNumberVisible && CardNumberRequired;

        public bool CardNumberVisible => FieldVisibilityViewModel.CardNumberVisible;

        public bool CardNumberRequired => FieldVisibilityViewModel.CardNumberRequired;

        public bool ReferenceNumberVisible => FieldVisibilityViewModel.ReferenceNumberVisible;
        public bool ReferenceNumberRequired => FieldVisibilityViewModel.ReferenceNumberRequired;

        bool ZipCodeShouldValidate => ZipCodeVisible && ZipCodeRequired;

        public bool ZipCodeVisible => FieldVisibilityViewModel.ZipCodeVisible;

        public bool ZipCodeRequired => FieldVisibilityViewModel.ZipCodeRequired;

        bool AddressShouldValidate => AddressVisible && AddressRequired;

        public bool AddressVisible => FieldVisibilityViewModel.AddressVisible;

        public bool AddressRequired => FieldVisibilityViewModel.AddressRequired;

        bool CVVShouldValidate => CVVVisible && CVVRequired;

        public bool CVVVisible => FieldVisibilityViewModel.CVVVisible;
        public bool CVVRequired => FieldVisibilityViewModel.CVVRequired;

        public bool IsAccountNameRequired => FieldVisibilityViewModel.AccountNameRequired;

        public bool IsAccountNummberRequired => FieldVisibilityViewModel.AccountNumberRequired;

        public bool IsRoutingNumberRequired => FieldVisibilityViewModel.RoutingNumberRequired;

        #region Validation Predicates
        bool Predicate_CVV => CVVRequired == false || CVV?.Length >= 3;
        bool Predicate_AccountName => IsAccountNameRequired == false || AccountName?.Length >= 1;
        bool Predicate_AccountNumber => IsAccountNummberRequired == false || AccountNumber?.Length >= 4;
        bool Predicate_RoutingNumber => IsRoutingNumberRequired == false || RoutingNumber?.Length == 9;
        bool Predicate_ReferenceNumber => ReferenceNumberRequired == false || ReferenceNumber?.Length >= 1;

        bool Predicate_Amount => IsAmountValid;


        bool Predicate_CardNumber => CardNumberRequired == false || CardNumber?.Length >= 4;
        bool Predicate_ExpirationSelectedDate => ExpirationDateRequired == false || ExpirationSelectedDate >= ExpirationMinimumDate;
        bool Predicate_AuthCode => string.IsNullOrWhiteSpace(_authCode) == false;
        bool Predicate_AvsZip => ZipCodeRequired == false || AvsZip?.Length >= 2;
        bool Predicate_AvsStreet => AddressRequired == false || AvsStreet?.Length >= 1;

        bool Predicate_CardHolderName => PermissionViewModel.LocationAndCameraPermissionsGranted || string.IsNullOrWhiteSpace(cardHolderName) == false;
        bool Predicate_ChosenCountry => CountryRequired == false || string.IsNullOrWhiteSpace(ChosenCountry) == false;

        #endregion

        #endregion
    }
}
