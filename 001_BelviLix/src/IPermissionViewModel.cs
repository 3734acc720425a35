/*
 * Exposes a user's rights: screens through HasAccessTo, and the role, each transaction or report
 * right and the fraud flag as get-only values paired with an On...Changed event. Several
 * device-permission members have default bodies that report nothing granted and ignore writes. An
 * implementation only has to supply those when it really asks the platform.
 */
using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public interface IPermissionViewModel
    {
        /// <summary>
        /// Answers for whole screens by PermissionType, while the Allow flags below cover single
        /// transaction kinds and reports.
        /// </summary>
        bool HasAccessTo(PermissionType type);

        /// <summary>
        /// The device permissions a check transaction needs (camera and location), and asking for them. A set of
        /// user rights asks for none of them: none is granted.
        /// </summary>
        bool LocationAndCameraPermissionsGranted => false;
        /// <summary>
        /// The default getter returns false and the setter discards the value, so writes through
        /// the interface do nothing unless an implementer supplies its own.
        /// </summary>
        bool ShouldSendNoCheckUnlessCancel { get => false; set { } }
        /// <summary>
        /// The default completes at once without asking for the permission.
        /// </summary>
        System.Threading.Tasks.Task CheckAndRequestPermssion(Plugin.Permissions.Abstractions.Permission permission) => System.Threading.Tasks.Task.CompletedTask;

        /// <summary>
        /// The reader's permission screens (the swipe screens' PermissionViewModelFirstTime): the one
        /// shown, its loading hidden, and asking for the reader's permissions; a set of user rights shows
        /// none and is granted none.
        /// </summary>
        Permissioning CurrentPage { get => Permissioning.None; set { } }
        void HideLoading() { }
        /// <summary>
        /// The default returns false without prompting, in line with the other defaults that grant
        /// nothing.
        /// </summary>
        System.Threading.Tasks.Task<bool> CheckAndRequestPermissionAsync() => System.Threading.Tasks.Task.FromResult(false);
        bool IsHigherUserRole();
        event Action OnPermissionChanged;

        /// <summary>
        /// Each event here and below is a plain Action with no arguments, so a subscriber must read
        /// the property again to learn the new value.
        /// </summary>
        RoleType RoleType { get; }
        event Action OnRoleTypeChanged;

        bool AllowCCSale { get; }
        event Action OnAllowCCSaleChanged;
        bool AllowCCSave { get; }
        event Action OnAllowCCSaveChanged;
        bool AllowCCAuthOnly { get; }
        event Action OnAllowCCAuthOnlyChanged;
        bool AllowCCCredit { get; }
        event Action OnAllowCCCreditChanged;
        bool AllowCCPostAuth { get; }
        event Action OnAllowCCPostAuthChanged;
        bool AllowCCAdjust { get; }
        event Action OnAllowCCAdjustChanged;
        bool AllowCCVoid { get; }
        event Action OnAllowCCVoidChanged;
        bool AllowCCSettle { get; }
        event Action OnAllowCCSettleChanged;
        bool AllowCheckVoid { get; }
        event Action OnAllowCheckVoidChanged;
        bool AllowCCVoidRelease { get; }
        event Action OnAllowCCVoidReleaseChanged;
        bool AllowCCRefund { get; }
        event Action OnAllowCCRefundChanged;
        bool AllowCCCapture { get; }
        event Action OnAllowCCCaptureChanged;
        bool AllowCheckSale { get; }
        event Action OnAllowCheckSaleChanged;
        bool AllowCheckSave { get; }
        event Action OnAllowCheckSaveChanged;
        bool AllowCheckRefund { get; }
        event Action OnAllowCheckRefundChanged;
        bool AllowCheckAdjust { get; }
        event Action OnAllowCheckAdjustChanged;
        bool AllowGiftIssue { get; }
        event Action OnAllowGiftIssueChanged;
        bool AllowGiftReedem { get; }
        event Action OnAllowGiftRedeemChanged;
        bool AllowGiftAdjust { get; }
        event Action OnAllowGiftAdjustChanged;
        bool AllowEbtfsVoid { get; }
        event Action OnAllowEbtfsVoidChanged;
        bool AllowEbtcbVoid { get; }
        event Action OnAllowEbtcbVoidChanged;
        bool AllowEbtwVoid { get; }
        event Action OnAllowEbtwVoidChanged;
        bool AllowReportAll { get; }
        event Action OnAllowReportAllChanged;
        bool AllowReportApproved { get; }
        event Action OnAllowReportApprovedChanged;
        bool AllowReportBatch { get; }
        event Action OnAllowReportBatchChanged;
        bool BatchReportEnabled { get; }
        event Action OnBatchReportEnableddChanged;
        bool IsFraudAccount { get; }
        event Action OnIsFraudAccountChanged;
    }
}
