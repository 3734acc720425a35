/*
 * Backs the home screen, where a transaction type and an amount are chosen before moving on to the
 * sale form. The constructor picks the supported transaction types, using the follow-up set when
 * follow-up args are given, and preselects Charge. It also wires property-changed handlers so the
 * Continue command's CanExecute is rechecked when the amount or company changes. OnAppearing
 * subscribes to the DBA and card reader events, may start auto scanning, and loads user settings
 * once to apply a default type; OnDisappearing removes those subscriptions. The type picker is a
 * modal options view whose selection updates SelectedProcessType and whose Continue button pops
 * the modal and pushes the sale page. The navigation bar items are computed from PickerOpen and
 * the card reader state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using BelviLix.Domain;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Domain.Args;
using BelviLix.Domain.Services;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using Autofac.Core;
using Autofac;
namespace BelviLix
{
    public class HomeViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigned once in the constructor, and both SelectedProcessType and the picker are
        /// limited to these values.
        /// </summary>
        public TransactionProcessType[] TransactionTypeItems { get; }

        private TransactionProcessType _selectedProcessType;
        public TransactionProcessType SelectedProcessType
        {
            get => _selectedProcessType;
            set
            {
                // SetProperty returns true only when the value actually changed, so the dependent
                // display text and minus flag are raised only then.
                if (SetProperty(ref _selectedProcessType, value))
                {
                    RaisePropertyChanged(nameof(SelectedProcessTypeDisplayValue));
                    RaisePropertyChanged(nameof(ShowMinus));
                }
            }
        }

        public string SelectedProcessTypeDisplayValue => GetDisplayValueFor(SelectedProcessType);
        /// <summary>
        /// A minus sign is shown for Credit and GiftIssue, for example with an amount entered under
        /// "Refund".
        /// </summary>
        public bool ShowMinus => SelectedProcessType == TransactionProcessType.Credit || SelectedProcessType == TransactionProcessType.GiftIssue;

        private string GetDisplayValueFor(TransactionProcessType type)
        {
            switch (type)
            {
                case TransactionProcessType.Charge: return "Charge";
                case TransactionProcessType.Credit: return "Refund";
                case TransactionProcessType.AuthOnly: return "Auth Only";
                case TransactionProcessType.GiftRedeem: return "Gift: Redeem";
                case TransactionProcessType.GiftIssue: return "Gift: Issue";
                case TransactionProcessType.Capture: return "Capture";
                // Refund and any unlisted value throw NotSupportedException.
                // HandleOpenTransactionTypePicker calls this for every entry of
                // TransactionTypeItems, so such values in that list would throw when the picker
                // opens.
                case TransactionProcessType.Refund:
                default: throw new NotSupportedException();
            }
        }

        private Command _openTransactionTypePickerCommand;
        /// <summary>
        /// The command is created on first read and cached, so bindings always see the same
        /// instance.
        /// </summary>
        public Command OpenTransactionTypePickerCommand => _openTransactionTypePickerCommand ?? (_openTransactionTypePickerCommand = new Command(HandleOpenTransactionTypePicker));

        /// <summary>
        /// This property builds a new Command on each read; it is read once, when the options view
        /// model is built.
        /// </summary>
        private Command CloseTransactionTypePickerCommand =>
            new Command(async () => await NavPage.PopProviderModalAsync());

        private Command<BindableOptionsViewItem> _transactionTypePickerItemSelectedCommand;
        public Command<BindableOptionsViewItem> TransactionTypePickerItemSelectedCommand => _transactionTypePickerItemSelectedCommand ?? (_transactionTypePickerItemSelectedCommand = new Xamarin.Forms.Command<BindableOptionsViewItem>((BindableOptionsViewItem list) => HandleTransactionTypePickerItemSelected(list)));

        private Command _transactionTypesPickerButtonClickedCommand;
        public Command TransactionTypesPickerButtonClickedCommand => _transactionTypesPickerButtonClickedCommand ?? (_transactionTypesPickerButtonClickedCommand = new Command(async () =>
       {
           // Needed to not trigger amount entry numeric keyboard to open, since we are going to have an already formatted amount
           shouldAmountFocusOnScreenEnter = false;

           await NavPage.PopProviderModalAsync();
           // The modal is awaited closed before continuing. The amount check is repeated on the
           // main thread because this button is not gated by ContinueToTransactionFormCommand's
           // CanExecute.
           await Device.InvokeOnMainThreadAsync(() =>
           {
               if (CanExecuteContinueToTransactionForm())
               {
                   HandleContinueToTransactionForm();
               }
           });
       }));

        private void HandleTransactionTypePickerItemSelected(BindableOptionsViewItem item)
        {
            // The cast assumes the options were generated from TransactionProcessType values, as
            // HandleOpenTransactionTypePicker does.
            var selectedProcessType = (TransactionProcessType)item.Value;
            SelectedProcessType = selectedProcessType;
            // Whether an amount is required depends on the type, so Continue's enabled state is
            // rechecked after every selection.
            ContinueToTransactionFormCommand.ChangeCanExecute();
        }

        private async void HandleOpenTransactionTypePicker()
        {
            var map = new Dictionary<TransactionProcessType, string>();
            // Dictionary.Add throws on a duplicate key, so TransactionTypeItems must not repeat a
            // type.
            foreach (var tti in TransactionTypeItems) map.Add(tti, GetDisplayValueFor(tti));

            var mappedItems = OptionsViewModel.Generate<TransactionProcessType>(map);
            // The current type is preselected. First throws InvalidOperationException if no
            // non-separator item matches SelectedProcessType.
            mappedItems.First(mappedItem => !mappedItem.IsSeparator && (TransactionProcessType)mappedItem.Value == SelectedProcessType).Select();

            // The three commands route item selection, the Continue button and closing back into
            // this view model.
            var opts = new OptionsViewModel("Transaction type", true, mappedItems, false, "Continue")
            {
                ExternalButtonClickCommand = TransactionTypesPickerButtonClickedCommand,
                ExternalOptionSelectedCommand = TransactionTypePickerItemSelectedCommand,
                CloseOptionsCommand = CloseTransactionTypePickerCommand
            };

            await NavPage.PushProviderModalAsync(new OptionsView(opts), true);
        }

        private Command _continueToTransactionFormCommand;
        /// <summary>
        /// The execute handler ignores its parameter; the predicate gates the command on the amount
        /// rule in CanExecuteContinueToTransactionForm.
        /// </summary>
        public Command ContinueToTransactionFormCommand => _continueToTransactionFormCommand ?? (_continueToTransactionFormCommand = new Command(_ => HandleContinueToTransactionForm(), _ => CanExecuteContinueToTransactionForm()));

        private async void HandleContinueToTransactionForm()
        {
            // The card reading view model and the selected type are passed as resolution
            // parameters, and Type is also set directly on the result.
            var saleViewModel = ViewModelResolver.ResolveFromCurrentScope<SaleViewModel>(CardReadingViewModel.ToDIParameter(), SelectedProcessType.ToDIParameter());
            saleViewModel.Type = SelectedProcessType;

            var salePage = PageResolver.Resolve<SaleViewModel>(saleViewModel);

            await NavPage.PushProviderAsync(salePage);
        }

        private bool CanExecuteContinueToTransactionForm()
        {
            //This is false only when a manual amount is required AND the entered amount is 0

            if (NewTransactionHelper.IsAmountRequiredFor(SelectedProcessType))
            {
                // For a type that requires an amount, an entered 0 gives false and 12.50 gives
                // true; types with no amount requirement always pass.
                return ChargeAmountModel.AmountNumeric > 0;
            }

            return true;
        }

        public VisibleView CurrentVisibleView
        {
            get => _currentVisibleView;
            set => SetProperty(ref _currentVisibleView, value);
        }

        public Command TogglePicker { get; }

        public event Action OnPickerToggled;


        public override void OnAppearing()
        {
            base.OnAppearing();

            // Handlers are attached before the child view models' OnAppearing runs, so events they
            // raise while appearing are already handled.
            DbaDropdownViewModel.OnDbaChanged += DbaDropdownViewModel_OnDbaChanged;
            CardReadingViewModel.OnStateChange += CardReadingViewModel_OnStateChange;
            // Raising PickerOpen runs HomeViewModel_PropertyChanged, which calls NavPage.SetState
            // and refreshes the navigation bar on each appearance.
            RaisePropertyChanged(nameof(PickerOpen));
            DbaDropdownViewModel.OnAppearing();
            CardReadingViewModel.OnAppearing();
            OnAppearing_AutoScan();

            // The flag is set in the constructor and cleared before loading, so settings load only
            // on the first appearance.
            if (shouldLoadUserSettings)
            {
                shouldLoadUserSettings = false;
                LoadUserSettings();
            }
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            // These removals pair with the subscriptions in OnAppearing, so handlers don't pile up
            // when the page appears again.
            DbaDropdownViewModel.OnDbaChanged -= DbaDropdownViewModel_OnDbaChanged;
            CardReadingViewModel.OnStateChange -= CardReadingViewModel_OnStateChange;
        }

        

        private void CardReadingViewModel_OnStateChange(CardReadingState newState)
        {
            // The navigation bar reads the reader's IsConnected and IsScanning, so SetState is
            // posted to the main thread whenever the reader state changes.
            Device.BeginInvokeOnMainThread(() => NavPage.SetState(this));
        }

        private void OnAppearing_AutoScan()
        {
            LogMessage($"{nameof(HomeViewModel)} - {nameof(OnAppearing_AutoScan)} - state: {CardReadingViewModel.State}");

            // Scanning starts automatically only when the reader is in the ScanAuto state; other
            // states only log.
            if (CardReadingViewModel.State == CardReadingState.ScanAuto)
            {
                LogMessage($"HomeViewModel - DoAutoScan - state - {CardReadingViewModel.State}, calling reconnect.");

                CardReadingViewModel.StartScanningCommand.Execute(null);
            }
        }

        private void DbaDropdownViewModel_OnDbaChanged()
        {
            try
            {
                // ClosePicker throws InvalidOperationException when the charge view is already
                // showing. The catch swallows it, and in that case the currency refresh below does
                // not run.
                ClosePicker();
                RefreshCurrencySymbolDelegate?.Invoke();

            }
            catch (Exception e)
            {
                // no interest
            }
        }

        void DbaDropdownViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DbaDropdownViewModel.SelectedCompany):
                    // A company change can change whether Continue is allowed, so its CanExecute
                    // is rechecked.
                    ChangeAmountCommandsPredicate(); break;
            }
        }

        void HomeViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(PickerOpen):
                    // Every navigation bar property below depends on PickerOpen, so the bar is
                    // rebuilt whenever it changes.
                    NavPage.SetState(this); break;
            }
        }

        /// <summary>
        /// With the picker open the bar shows a back arrow, "Done" and "Log out"; closed, it shows
        /// "Cancel" and the card reader icon.
        /// </summary>
        public override string LeftIcon => PickerOpen ? Images.ArrowLeft : base.LeftIcon;
        public override Color LeftIconColor => PickerOpen ? Colors.NavigationBackButtonImageTint : base.LeftIconColor;
        /// <summary>
        /// A new EventHandler is created on each read of these click properties.
        /// </summary>
        public override EventHandler LeftIconClick => new EventHandler(LeftTextIconClickHandler);

        public override string LeftText => PickerOpen ? "Done" : "Cancel";
        public override Color LeftTextColor => PickerOpen ? Colors.NavigationBackButtonTextColor : Colors.DefaultRed;
        public override EventHandler LeftTextClick => new EventHandler(LeftTextIconClickHandler);

        public override string RightText => PickerOpen ? "Log out" : string.Empty;
        public override Color RightTextColor => PickerOpen ? Colors.DefaultRed : default;
        public override EventHandler RightTextClick => new EventHandler(RightTextClickHandler);


        public override string RightIcon => PickerOpen ? null : "card_reader_20.png";
        public override EventHandler RightIconClick => new EventHandler(Handle_RightIconClick);
        public void Handle_RightIconClick(object sender, EventArgs e)
        {
            // Tapping the reader icon does something only while disconnected. Clearing the focus
            // flag keeps the amount keyboard from opening when the connect flow returns.
            if (!CardReadingViewModel.IsConnected)
            {
                shouldAmountFocusOnScreenEnter = false;
                CardReadingViewModel.OpenCardReaderConnectFlow(sender, e);
            }
        }
        public override Color RightIconColor
        {
            get
            {
                if (PickerOpen) {
                    return default;
                }
                else
                {
                    // Connected takes precedence over scanning; with neither, the icon is gray.
                    if (CardReadingViewModel.IsConnected) return Colors.CardReaderConnected; 
                    else if (CardReadingViewModel.IsScanning) return Colors.CardReaderScanning; 
                    else return Colors.Gray4;
                }
            }
        }

        public override EventHandler RightIconWithLeftTextClick => PickerOpen ? null : new EventHandler(CardReadingViewModel.OpenCardReaderConnectFlow);
        public override string RightIconWithLeftText
        {
            get
            {
                if (PickerOpen)
                {
                    return null;
                }
                else {
                    // An empty string, not null, is returned when the reader is idle and the
                    // picker is closed.
                    if (CardReadingViewModel.IsConnected) return "Connected";
                    else if (CardReadingViewModel.IsScanning) return "Scanning";
                    else return "";
                }
            }
        }
        public override Color RightIconWithLeftTextColor
        {
            get {
                if (PickerOpen)
                {
                    return default;
                }
                else
                {
                    if (CardReadingViewModel.IsConnected) return Colors.CardReaderConnected;
                    else if (CardReadingViewModel.IsScanning) return Colors.CardReaderScanning;
                    else return default;
                }
            }
        }

        private void LeftTextIconClickHandler(object sender, EventArgs e)
        {
            // "Done" closes the picker. "Cancel" stops listening to reader state, stops scanning
            // without awaiting it, and replaces the root with the transaction history screen.
            if (PickerOpen)
            {
                ClosePicker();
            }
            else
            {
                CardReadingViewModel.OnStateChange -= CardReadingViewModel_OnStateChange;
                FireStopScanning();

                ViewModelResolver.ResolveStartViewModel(out TransactionHistoryViewModel vm);
                var page = PageResolver.Resolve(vm);
                App.UseRootScreen(page, usePageAsIs: false);
            }
        }

        public override bool OnBackButtonClick()
        {
            // The hardware back button does the same as the left bar button, and true is returned
            // after it is handled.
            LeftTextIconClickHandler(null, null);
            return true;
        }

        /// <summary>
        /// Because this is async void, callers don't wait for StopScanning, and its exceptions are
        /// not passed back to them.
        /// </summary>
        private async void FireStopScanning()
        {
            if (CardReaderManager != null)
                await CardReaderManager?.StopScanning();
        }

        public override Task<bool> OnBackButton()
        {
            FireStopScanning();
            return base.OnBackButton();
        }

        private void ClosePicker()
        {
            // Closing is valid only while the picker view is showing; calling it from the charge
            // view throws.
            Guard.ThrowIfTrue<InvalidOperationException>(CurrentVisibleView == VisibleView.Charge, "view is in incorrect state");

            CurrentVisibleView = VisibleView.Charge;
            // The view, the flag and the toggle event change together, matching the TogglePicker
            // command.
            PickerOpen = false;
            OnPickerToggled?.Invoke();
        }

        private void RightTextClickHandler(object sender, EventArgs e)
        {
            if (PickerOpen) LogoutClick(sender, e);
        }

        public async void LogoutClick(object sender, EventArgs a)
        {
            // The logout is awaited before the login screen replaces the root.
            await newTransactionManager.Logout();
            App.UseLoginScreen();
        }

        void ChargeAmountViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ChargeAmountModel.AmountNumeric):
                    ChangeAmountCommandsPredicate();
                    break;
            }
        }

        /// <summary>
        /// Used to revalidate CanExecute of our next level commands
        /// </summary>
        private void ChangeAmountCommandsPredicate()
        { 
            // ChangeCanExecute makes bound controls query CanExecuteContinueToTransactionForm
            // again.
            ContinueToTransactionFormCommand.ChangeCanExecute();
        }

        public bool PickerOpen
        {
            get => _pickerOpen;
            set => SetProperty(ref _pickerOpen, value);
        }

        private BelviLix.Domain.Args.ITokenTransactionArgs FollowUpArgs { get; }
        private CardReadingViewModel CardReadingViewModel { get; }
        private ICardReaderManager CardReaderManager { get; }
        public DBADropdownViewModel DbaDropdownViewModel { get; }
        public ChargeAmountViewModel ChargeAmountModel { get; }
        public HomeViewModel(INewTransactionManager newTransactionManager, ChargeAmountViewModel chargeAmountModel, CardReadingViewModel cardReadingViewModel, ICardReaderManager cardReaderManager, DBADropdownViewModel dbaDropdownViewModel, ISettingService settingService, BelviLix.Domain.Args.IBaseTransactionArgs prefillArgs = null, BelviLix.Domain.Args.ITokenTransactionArgs followUpArgs = null)
        {
            CardReadingViewModel = cardReadingViewModel;
            CardReaderManager = cardReaderManager;
            DbaDropdownViewModel = dbaDropdownViewModel;
            this.newTransactionManager = newTransactionManager;
            ChargeAmountModel = chargeAmountModel;
            this.prefillArgs = prefillArgs;
            FollowUpArgs = followUpArgs;
            this.settingService = settingService;
            // This flag is consumed by the first OnAppearing.
            shouldLoadUserSettings = true;

            // Request focus to the amount
            shouldAmountFocusOnScreenEnter = true;

            if (followUpArgs != null)
            {
                // When follow-up args are present, the follow-up command set decides which
                // transaction types are offered.
                TransactionTypeItems = TransactionProcessTypeExtensions.ConvertToTransactionProcessTypes(SupportedCommands.GetAppFollowUpSupportedCommands());
            }
            else
            {
                TransactionTypeItems = TransactionProcessTypeExtensions.ConvertToTransactionProcessTypes(SupportedCommands.GetAppSupportedCommands());
            }

            // First throws if Charge is missing, so both supported lists must include Charge.
            SelectedProcessType = TransactionTypeItems.First(e => e == TransactionProcessType.Charge);
            TogglePicker = new Command(_ =>
            {
                // The flag and the visible view flip together; ToggleCurrentVisibleView throws if
                // the view is None.
                PickerOpen = !PickerOpen;
                ToggleCurrentVisibleView();
                OnPickerToggled?.Invoke();
            });

            // These three subscriptions are made once, here, unlike the ones attached in
            // OnAppearing.
            PropertyChanged += HomeViewModel_PropertyChanged;
            DbaDropdownViewModel.PropertyChanged += DbaDropdownViewModel_PropertyChanged;
            ChargeAmountModel.PropertyChanged += ChargeAmountViewModel_PropertyChanged;

            // Starts on the charge view, which matches PickerOpen being false.
            CurrentVisibleView = VisibleView.Charge;
        }

        private void ToggleCurrentVisibleView()
        {
            switch (CurrentVisibleView)
            {
                case VisibleView.Charge:
                    CurrentVisibleView = VisibleView.Picker;
                    break;
                case VisibleView.Picker:
                    CurrentVisibleView = VisibleView.Charge;
                    break;
                case VisibleView.None:
                default:
                    throw new InvalidOperationException("Unsupported visible view type");
            }
        }

        private async void LoadUserSettings()
        {
            try
            {
                // The settings call runs on the thread pool. The continuation resumes on the
                // caller's context, so SelectedProcessType is set there.
                var response = await Task.Run(
                    async () =>
                    {
                        return await settingService.LoadUserSettings();
                    });

                if (response.IsSuccess)
                {
                    var defaultTransactionType = TransactionProcessTypeExtensions.ConvertTransactionTypeFromString(response.Data.DefaultTransactionType);
                    // The saved default is applied only if it is one of the offered types;
                    // otherwise the Charge preselection stays. Any exception is logged and
                    // swallowed.
                    if (TransactionTypeItems != null && TransactionTypeItems.Contains(defaultTransactionType))
                    {
                        SelectedProcessType = TransactionTypeItems.First(e => e == defaultTransactionType);
                    }
                }
            }
            catch (Exception e)
            {
                LogError(e);
            }
        }

        /// <summary>
        /// The stored delegate is invoked after each DBA change to refresh the currency symbol.
        /// </summary>
        public void SetRefreshCurrencySymbolDelegate(RefreshDelegate refreshDelegate)
        {
            this.RefreshCurrencySymbolDelegate = refreshDelegate;
        }

        private RefreshDelegate RefreshCurrencySymbolDelegate;
        private VisibleView _currentVisibleView;
        private readonly ISettingService settingService;
        private readonly INewTransactionManager newTransactionManager;
        private readonly IBaseTransactionArgs prefillArgs;
        private bool _pickerOpen;
        private bool shouldLoadUserSettings;
        /// <summary>
        /// Set true in the constructor, and cleared before leaving through the picker's Continue
        /// button or the reader connect flow.
        /// </summary>
        bool shouldAmountFocusOnScreenEnter;
    }
}
