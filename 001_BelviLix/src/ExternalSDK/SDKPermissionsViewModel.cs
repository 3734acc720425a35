/*
 * Supplies a fixed permission set for the external SDK: the role is User, every Allow flag and
 * BatchReportEnabled are true, and IsFraudAccount is false. Every getter is expression-bodied and
 * returns a constant with no backing field or setter, so the values stay the same for the object's
 * whole lifetime. Nothing in this class raises its change events.
 */
using System;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.ExternalSDK;

namespace BelviLix.ExternalSDK
{
    public partial class SDKPermissionsViewModel : BaseViewModel, IPermissionViewModel, IPermissionHandler
    {
        /// <summary>
        /// Adds no setup beyond the BaseViewModel constructor, because none of the permission
        /// values needs initialising.
        /// </summary>
        public SDKPermissionsViewModel() : base()
        {
        }

        /// <summary>
        /// Always User; no setter can change the role.
        /// </summary>
        public RoleType RoleType => RoleType.User;
        /// <summary>
        /// Each Allow flag from here down returns true, so a check against any of them passes.
        /// </summary>
        public bool AllowCCSale => true;
        public bool AllowCCSave => true;
        public bool AllowCCAuthOnly => true;
        public bool AllowCCCredit => true;
        public bool AllowCCPostAuth => true;
        public bool AllowCCAdjust => true;
        public bool AllowCCVoid => true;
        public bool AllowCCSettle => true;
        public bool AllowCheckVoid => true;
        public bool AllowCCVoidRelease => true;
        public bool AllowCCRefund => true;
        public bool AllowCCCapture => true;
        public bool AllowCheckSale => true;
        public bool AllowCheckSave => true;
        public bool AllowCheckRefund => true;
        public bool AllowCheckAdjust => true;
        public bool AllowGiftIssue => true;
        public bool AllowGiftReedem => true;
        public bool AllowGiftAdjust => true;
        public bool AllowEbtfsVoid => true;
        public bool AllowEbtcbVoid => true;
        public bool AllowEbtwVoid => true;
        public bool AllowReportAll => true;
        public bool AllowReportApproved => true;
        public bool AllowReportBatch => true;
        public bool BatchReportEnabled => true;
        /// <summary>
        /// The only member returning false.
        /// </summary>
        public bool IsFraudAccount => false;

        /// <summary>
        /// Field-like events stay null until a handler subscribes, and nothing here invokes them,
        /// so subscribers are not called by this class.
        /// </summary>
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
}
