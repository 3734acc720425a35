/*
 * Adds a choice between paying by check and by card on top of the abstract manual transaction
 * screen. Setting IsCheckSelected saves the choice (outside check flows) and raises change events
 * for the tab bar, left icon, process text and payment message. In flows that use checks, the view
 * model listens to its own PropertyChanged so that each toggle rewrites Args.Amount.
 * ProvideInitialArgs records the flow and either opens the token-import page or starts the
 * non-external-token path, and OnCleanForm returns the form to card mode. Follow-up token or check
 * args from the wrappers decide whether a follow-up transaction is in progress.
 */
#nullable disable

using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Microsoft.Maui.Controls.Shapes;

namespace BelviLix;

public class AppManualViewModel : AbstractManualViewModel
{
    /// <summary>
    /// Starts false, so the screen opens in card mode.
    /// </summary>
    private bool _isCheckSelected = false;
    private AppFlow _flow;
    private readonly ITransactionService _transactionService;
    private readonly ICurrencyService _currencyService;
    private readonly IAppReviewService _appReviewService;
    private readonly IDefaultNewTransactionScreenService _defaultNewTransactionScreenService;
    private readonly ISettingLoaderService _settingLoaderService;
    private readonly IUserService _userService;
    private readonly TotalAmountViewModel _totalAmountViewModel;

    public override bool IsCheckFormVisible => IsCheckSelected;

    public override bool IsCheckSelected
    {
        set
        {
            // Repeated assignments return here, so the setting is saved and events are raised only
            // on a real change.
            if (_isCheckSelected == value) return;

            _isCheckSelected = value;
            // The field is assigned first, so the handler reads the new selection when it saves
            // it.
            HandleToggleCreditCardCheck(value);
            OnPropertyChanged();

            // These members are computed from IsCheckSelected, so bindings must be told they
            // changed too.
            OnPropertyChanged(nameof(ShowTabbar));
            OnPropertyChanged(nameof(PaymentMethodMessageVisible));
            OnPropertyChanged(nameof(LeftIcon));
            OnPropertyChanged(nameof(ProcessTransactionText));
        }
    }

    protected override void HandleToggleCreditCardCheck(bool isCheck)
    {
        // Only flows that do not use checks remember the last card-or-check choice in settings.
        if (!FlowCheck.UsesCheck(_flow))
        {
            if (_isCheckSelected)
            {
                _settingLoaderService.SetSetting(Setting.LastCardOrCheck, DomainConstants.PaymentSelectorCheck);
            }
            else
            {
                _settingLoaderService.SetSetting(Setting.LastCardOrCheck, DomainConstants.PaymentSelectorCreditCard);
            }
        }
    }

    public override bool CardOrCheckSelectorVisible => FlowCheck.IsFlowWhereCardOrCheckSelectorVisible(_flow);

    private AppFlow Flow
    {
        set
        {
            _flow = value;
            // Subscribes only when the flow uses checks; OnManagedDispose removes the handler
            // again.
            TrySubscribeOnPropertyChanged(FlowCheck.UsesCheck(value));
            Args.Flow = value;
        }
    }

    /// <summary>
    /// In check mode the tab bar shows only when there is no follow-up transaction and no popup is
    /// open.
    /// </summary>
    public override bool ShowTabbar => IsCheckSelected
        ? (!HasFollowUpArgs && PopupStack.IsEmpty)
        : base.ShowTabbar;

    public override string LeftIcon => IsCheckSelected ? "icon_credit_card_inverted" : base.LeftIcon;

    /// <summary>
    /// In check mode the left button shows a card icon, and tapping it switches back to card mode.
    /// </summary>
    public override EventHandler LeftItemClick => IsCheckSelected ? (a, b) => IsCheckSelected = false : base.LeftItemClick;

    internal override string ProcessTransactionText => IsCheckSelected ? LanguageExtension.Localize("ProcessCheck") : base.ProcessTransactionText;

    private ITransactionService TransactionService => _transactionService;
    private ICurrencyService CurrencyService => _currencyService;
    private IAppReviewService AppReviewService => _appReviewService;
    private IDefaultNewTransactionScreenService DefaultNewTransactionScreenService => _defaultNewTransactionScreenService;
    private ISettingLoaderService SettingLoaderService => _settingLoaderService;
    private IUserService UserService => _userService;

    private TotalAmountViewModel TotalAmountViewModel => _totalAmountViewModel;

    public override void OnManagedDispose()
    {
        base.OnManagedDispose();
        TrySubscribeOnPropertyChanged(false);
    }

    private void TrySubscribeOnPropertyChanged(bool subscribe)
    {
        if (subscribe)
            PropertyChanged += This_IsCheckChanged_UpdateTotal;
        else
            PropertyChanged -= This_IsCheckChanged_UpdateTotal;
    }

    private void This_IsCheckChanged_UpdateTotal(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(IsCheckSelected))
            TryDisplayCheckTotal();
    }

    private void TryDisplayCheckTotal()
    {
        // For example, a check amount of 25 sets Amount to 25; switching back to card sets it to
        // 0.
        Args.Amount = new Amount(IsCheckSelected ? Args.Check.Amount :0 );
    }

    protected override void ProvideInitialArgs(ref IBaseTransactionArgs args)
    {
        // Base args are prepared first, then the flow setter copies the flow into Args and may
        // subscribe the check handler.
        base.ProvideInitialArgs(ref args);

        Flow = args.Flow;

        switch (_flow)
        {
            case AppFlow.CreditCardExternalTokenImport:
                ProcessTransactionText = LanguageExtension.Localize("ProcessCreditCard");
                PopupStack.PushPage(new ManualPageViewModel(ManualPageContent.ImportTokenData, this));
                break;

            default:
                HandleGhostMenuItemClick_HandleNonExternalTokenStart();
                break;
        }
        // External-token flows also receive the token result expected for their starting flow.
        if (FlowCheck.UsesExternalTokenSource(args.Flow))
        {
            SetTokenData((TokenFlowResult)DomainConstants.TokenFlowResult_AsExpectedForExternalInitFlow(args.Flow));
        }
    }

    public override bool PaymentMethodMessageVisible => !IsCheckSelected && base.PaymentMethodMessageVisible;

    protected override void HandleToggleDifferentPaymentMethod()
    {
        // Toggles are ignored until loading has finished.
        if (!_isFinishedLoading) return;

        // When the follow-up uses the same card, its token string and Track2 are copied into Args
        // before the dropdown flips.
        if (DomainConstants.PaymentMethod_HasSameCardForFollowUpTransaction(Args.PaymentMethodType))
        {
            SetDefaultValuesForFollowUpTransaction();
        }

        var newValue = !Args.ShowPaymentDropdown.Value;
        Args.ShowPaymentDropdown = newValue;
    }

    private void SetDefaultValuesForFollowUpTransaction()
    {
        var aCC = (IPaymentMethodHolder)Args;
        aCC.TokenString = FollowUpArgs.TokenString;
        aCC.Track2 = FollowUpArgs.Track2;
    }

    protected override void OnCleanForm()
    {
        base.OnCleanForm();

        // Cleaning the form returns it to card mode and restores the user's DBA and API key.
        IsCheckSelected = false;
        UseSameCardSwitch = false;

        Args.DBA = UserService.DBA;
        Args.ApiKey = UserService.ApiKey;
        HandleGhostMenuItemClick_HandleNonExternalTokenStart();
    }

    /// <summary>
    /// After the processed popup closes, a rate-us alert may be pushed, unless Args.DenyReview is
    /// set or the review service declines.
    /// </summary>
    protected override async void TransactionProcessedPopup_OnAfterClose()
    {
        base.TransactionProcessedPopup_OnAfterClose();

        if (!Args.DenyReview && await AppReviewService.ShouldShowReviewPopup())
        {
            // Created before the alert, but used only by the "Later" button.
            var reviewPopup = new RateUsViewModel(await UserService.GetCurrentUserName());

            PopupStack.PushPage(new CKAlertViewModel(
                title: LanguageExtension.Localize("RateUsPopupTitle"),
                message: LanguageExtension.Localize("RateUsPopupMessage"),
                positiveButtonText: LanguageExtension.Localize("RateUsPopupPositiveButtonText"),
                actionAfterPositiveButtonClicked: async () =>
                {
                    // The store link opens on the main thread; a failure is logged and does not
                    // propagate.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        try
                        {
                            var str = $"{Constants.AppStoreFormat}{Constants.AppStoreId}/";
                            await Launcher.OpenAsync(new Uri(str));
                        }
                        catch (Exception x)
                        {
                            App.Logger.Error($"{x}, {x.Message}");
                        }
                    });
                },
                negativeButtonText: LanguageExtension.Localize("Later"),
                actionAfterNegativeButtonClicked: async () =>
                {
                    try
                    {
                        await reviewPopup.Message();
                    }
                    catch (Exception x)
                    {
                        App.Logger.Error($"{x}, {x.Message}");
                    }
                }));
        }
    }

    /// <summary>
    /// A follow-up is in progress when either the card-token wrapper or the check-token wrapper
    /// holds args.
    /// </summary>
    protected override bool HasFollowUpArgs => FollowUpArgs is not null || CheckFollowUpArgs is not null;

    private ITokenTransactionArgs FollowUpArgs => (ITokenTransactionArgs)TokenCollectForTransactionWrapper.Get();
    private ICheckTransactionArgs CheckFollowUpArgs => (ICheckTransactionArgs)CheckTokenCollectForTransactionWrapper.Get();

    protected void OnCheckTokenCollectForTransaction(ref ICheckTransactionArgs args)
    {
        args.Amount = Totals.TotalAmounts();
    }

    protected void OnTokenCollectForTransaction(ref ITokenTransactionArgs args)
    {
        // In check mode the amount is left as it is, so the check amount set on toggle is kept.
        if (!IsCheckSelected)
            args.Amount = Totals.TotalAmounts();
    }
}
