/*
 * Exposes a read-only view of the current user's role type and payment permission flags (card,
 * check, gift, EBT, reports, batch report and fraud account) by forwarding each property to the
 * member of the same name on PermissionsViewModel. It also declares a parameterless change event
 * for each flag. The getters keep no state of their own, so every read reflects
 * PermissionsViewModel at that moment, and a subscriber re-reads a property when its event fires.
 */
using BelviLix.Domain.Common.Caching;
using BelviLix.Domain.Models;
using SignaturePad.Forms;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// DeepLinkFastPermissionsViewModel
    /// </summary>
    public partial class DeepLinkFastPermissionsViewModel : BaseViewModel, IPermissionViewModel
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DeepLinkFastPermissionsViewModel()
        {
        }

        #endregion

        #region OnPermissionChanged

        /// <summary>
        /// Events are plain Action delegates with no arguments, so a handler learns only that
        /// something changed and must read the matching property to get the new value.
        /// </summary>
        public event Action OnPermissionChanged;

        /// <summary>
        /// Pairs with RoleType below; the other events follow the same pattern, one per flag.
        /// </summary>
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

        /// <summary>
        /// The name is used as it stands, and its matching property is BatchReportEnabled.
        /// </summary>
        public event Action OnBatchReportEnableddChanged;

        public event Action OnIsFraudAccountChanged;

        #endregion

        #region Permissions

        /// <summary>
        /// Computed on every access with no setter and no cached copy, so this class never changes
        /// a permission itself; changing a value means changing it on PermissionsViewModel.
        /// </summary>
        public RoleType RoleType =>
            PermissionsViewModel.RoleType;

        /// <summary>
        /// Each bool below is a pass-through getter with the same shape, and the names map one to
        /// one onto PermissionsViewModel's members.
        /// </summary>
        public bool AllowCCSale =>
            PermissionsViewModel.AllowCCSale;

        public bool AllowCCSave =>
            PermissionsViewModel.AllowCCSave;

        public bool AllowCCAuthOnly =>
            PermissionsViewModel.AllowCCAuthOnly;

        public bool AllowCCCredit =>
            PermissionsViewModel.AllowCCCredit;

        public bool AllowCCPostAuth =>
            PermissionsViewModel.AllowCCPostAuth;

        public bool AllowCCAdjust =>
            PermissionsViewModel.AllowCCAdjust;

        public bool AllowCCVoid =>
            PermissionsViewModel.AllowCCVoid;

        public bool AllowCCSettle =>
            PermissionsViewModel.AllowCCSettle;

        public bool AllowCheckVoid =>
            PermissionsViewModel.AllowCheckVoid;

        public bool AllowCCVoidRelease =>
            PermissionsViewModel.AllowCCVoidRelease;

        public bool AllowCCRefund =>
            PermissionsViewModel.AllowCCRefund;

        public bool AllowCCCapture =>
            PermissionsViewModel.AllowCCCapture;

        public bool AllowCheckSale =>
            PermissionsViewModel.AllowCheckSale;

        public bool AllowCheckSave =>
            PermissionsViewModel.AllowCheckSave;

        public bool AllowCheckRefund =>
            PermissionsViewModel.AllowCheckRefund;

        public bool AllowCheckAdjust =>
            PermissionsViewModel.AllowCheckAdjust;

        public bool AllowGiftIssue =>
            PermissionsViewModel.AllowGiftIssue;

        /// <summary>
        /// This property and its source keep the spelling AllowGiftReedem, while the event above is
        /// OnAllowGiftRedeemChanged, so match names exactly when wiring one to the other.
        /// </summary>
        public bool AllowGiftReedem =>
            PermissionsViewModel.AllowGiftReedem;

        public bool AllowGiftAdjust =>
            PermissionsViewModel.AllowGiftAdjust;

        public bool AllowEbtfsVoid =>
            PermissionsViewModel.AllowEbtfsVoid;

        public bool AllowEbtcbVoid =>
            PermissionsViewModel.AllowEbtcbVoid;

        public bool AllowEbtwVoid =>
            PermissionsViewModel.AllowEbtwVoid;

        public bool AllowReportAll =>
            PermissionsViewModel.AllowReportAll;

        public bool AllowReportApproved =>
            PermissionsViewModel.AllowReportApproved;

        public bool AllowReportBatch =>
            PermissionsViewModel.AllowReportBatch;

        public bool BatchReportEnabled =>
            PermissionsViewModel.BatchReportEnabled;

        /// <summary>
        /// Last of the forwarded flags; like the rest, it reads live from PermissionsViewModel
        /// rather than from a snapshot.
        /// </summary>
        public bool IsFraudAccount =>
            PermissionsViewModel.IsFraudAccount;

        #endregion
    }
}
