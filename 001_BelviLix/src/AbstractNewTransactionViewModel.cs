using System;
using System.Threading.Tasks;
using BelviLix.Domain.Args;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the newer keyed flow's screens (AbstractManualViewModel and the others built on this base) use of
    /// their base: the selected payment method, the amount, the permission and popup helpers.
    /// </summary>
    public abstract partial class AbstractNewTransactionViewModel
    {
        /// <summary>
        /// For screens made without a flow: they get a sale flow of their own, which their dispose
        /// unhooks; their amount is a plain amount entry (the VP3300 screens hear its changes from
        /// their constructor on) and they set their processed view model.
        /// </summary>
        protected AbstractNewTransactionViewModel()
        {
            flow = new SaleFlow();
            ChargeAmountTitle = Localization.Charge;
            ChargeAmountModel = new ChargeAmountViewModel();
        }

        private class SaleFlow : AbstractNewTransactionFlow
        {
            public SaleFlow() : base(Common.CommandType.Sale, new Domain.Services.NothingRequiredCache(), new Domain.Services.NoCustomLabelsCache()) { }
        }

        public string ProcessPaymentText => ChargeAmountTitle;

        /// <summary>
        /// The page's appearing and disappearing, with whether a modal's pop or push caused them (this base
        /// passes false).
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            OnAppearing(false);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            OnDisappearing(false);
        }

        protected virtual void OnAppearing(bool causedByModalPop)
        {
        }

        protected virtual void OnDisappearing(bool causedByModalPush)
        {
        }

        /// <summary>
        /// Whether the modals the screen pushes keep it from running its appearing logic again when they close.
        /// </summary>
        protected virtual bool EnablePushPopModalChildProtection => true;

        /// <summary>
        /// The amount entered on the screen, when its charge model is the plain amount entry.
        /// </summary>
        protected ChargeAmountViewModel AmountViewModel => chargeAmountModel as ChargeAmountViewModel;

        /// <summary>
        /// The payment-method switch the user asked for last, and its name.
        /// </summary>
        protected ManualCommand SelectedCommand { get; set; }

        protected string SelectedUserCommand { get; set; }

        protected RoundRobinAnimator RoundRobinAnimator { get; } = new RoundRobinAnimator();

        /// <summary>
        /// The permissions the form asks for; a derived form may give its own (IPermissionViewModel, as the fast link's do).
        /// </summary>
        public virtual IPermissionViewModel PermissionViewModel { get; } = new PermissionViewModel();

        /// <summary>
        /// The check form's view model, which resolves the bank account entered.
        /// </summary>
        protected BaseViewModel ManualCheckInputViewModel { get; set; }

        protected static AutoMapper.IMapper Mapper => DIContainer.Instance.Resolve<AutoMapper.IMapper>();

        protected bool _isTransactionProcessedPopupOpen;

        /// <summary>
        /// True while a user view (a popup of the form) is shown over the buttons.
        /// </summary>
        protected bool bl_user_view_loaded;

        protected virtual bool HasAdvancedOptions => false;

        protected virtual bool IsCanadaLanguageType() => false;

        protected virtual void ProvideDiscountForUnmanagedSdk(ref IBaseTransactionArgs args)
        {
        }

        protected virtual Task HandleIsCheckEditing(bool isCheck) => Task.CompletedTask;

        protected Task ShowBindablePopup(Page popup) => NavPage.PushProviderModalAsync(popup);

        /// <summary>
        /// Closes the popup on top of the screen.
        /// </summary>
        protected Task CloseTransactionProcessedPopupAsync() => NavPage.PopProviderModalAsync();
    }

    /// <summary>
    /// The payment-method switches of the manual form.
    /// </summary>
    public enum ManualCommand
    {
        None,
        CardToCheck,
        CheckToCard,
        Check21
    }

    /// <summary>
    /// Runs the swap between the card and the check form.
    /// </summary>
    public class RoundRobinAnimator
    {
        public bool IsLocked { get; private set; }

        public Task PerformAnimation()
        {
            IsLocked = true;
            return Task.CompletedTask;
        }

        public void UnlockFlow() => IsLocked = false;
    }

    /// <summary>
    /// The location and camera permissions a check transaction needs.
    /// </summary>
    public class PermissionViewModel : IPermissionViewModel
    {
        public PermissionViewModel()
        {
        }

        /// <summary>
        /// The title and message of the request shown before the system's prompt.
        /// </summary>
        public PermissionViewModel(string requestTitle, string requestMessage)
        {
            RequestTitle = requestTitle;
            RequestMessage = requestMessage;
        }

        public string RequestTitle { get; }

        public string RequestMessage { get; }

        public bool LocationAndCameraPermissionsGranted { get; private set; }

        public bool ShouldSendNoCheckUnlessCancel { get; set; }

        public async Task CheckAndRequestPermssion(Permission permission)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
            if (status != PermissionStatus.Granted)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);
                results.TryGetValue(permission, out status);
            }

            var camera = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            var location = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
            LocationAndCameraPermissionsGranted = camera == PermissionStatus.Granted && location == PermissionStatus.Granted;
        }

        // A device permission grants no user rights: every right reads as not held.
        public bool HasAccessTo(PermissionType type) => false;
        public bool IsHigherUserRole() => false;
        public Domain.Models.RoleType RoleType => Domain.Models.RoleType.None;
        public bool AllowCCSale => false;
        public bool AllowCCSave => false;
        public bool AllowCCAuthOnly => false;
        public bool AllowCCCredit => false;
        public bool AllowCCPostAuth => false;
        public bool AllowCCAdjust => false;
        public bool AllowCCVoid => false;
        public bool AllowCCSettle => false;
        public bool AllowCheckVoid => false;
        public bool AllowCCVoidRelease => false;
        public bool AllowCCRefund => false;
        public bool AllowCCCapture => false;
        public bool AllowCheckSale => false;
        public bool AllowCheckSave => false;
        public bool AllowCheckRefund => false;
        public bool AllowCheckAdjust => false;
        public bool AllowGiftIssue => false;
        public bool AllowGiftReedem => false;
        public bool AllowGiftAdjust => false;
        public bool AllowEbtfsVoid => false;
        public bool AllowEbtcbVoid => false;
        public bool AllowEbtwVoid => false;
        public bool AllowReportAll => false;
        public bool AllowReportApproved => false;
        public bool AllowReportBatch => false;
        public bool BatchReportEnabled => false;
        public bool IsFraudAccount => false;
        public event Action OnPermissionChanged;
        public event Action OnRoleTypeChanged;
        public event Action OnAllowCCSaleChanged;
        public event Action OnAllowCCSaveChanged;
        public event Action OnAllowCCAuthOnlyChanged;
        public event Action OnAllowCCCreditChanged;
        public event Action OnAllowCCPostAuthChanged;
        public event Action OnAllowCCAdjustChanged;
        public event Action OnAllowCCVoidChanged;
        public event Action OnAllowCCSettleChanged;
        public event Action OnAllowCheckVoidChanged;
        public event Action OnAllowCCVoidReleaseChanged;
        public event Action OnAllowCCRefundChanged;
        public event Action OnAllowCCCaptureChanged;
        public event Action OnAllowCheckSaleChanged;
        public event Action OnAllowCheckSaveChanged;
        public event Action OnAllowCheckRefundChanged;
        public event Action OnAllowCheckAdjustChanged;
        public event Action OnAllowGiftIssueChanged;
        public event Action OnAllowGiftRedeemChanged;
        public event Action OnAllowGiftAdjustChanged;
        public event Action OnAllowEbtfsVoidChanged;
        public event Action OnAllowEbtcbVoidChanged;
        public event Action OnAllowEbtwVoidChanged;
        public event Action OnAllowReportAllChanged;
        public event Action OnAllowReportApprovedChanged;
        public event Action OnAllowReportBatchChanged;
        public event Action OnBatchReportEnableddChanged;
        public event Action OnIsFraudAccountChanged;
    }

    /// <summary>
    /// Shows a list of options and runs the command with the ones chosen.
    /// </summary>
    public class BindableOptionsView : OptionsView
    {
        public BindableOptionsView(ObservableCollectionFast<BindableOptionsViewItem> items, Command<System.Collections.Generic.List<BindableOptionsViewItem>> clickHanlder)
            : base(new OptionsViewModel(string.Empty, false, items) { OptionSelectedCommand = clickHanlder })
        {
        }
    }
}
