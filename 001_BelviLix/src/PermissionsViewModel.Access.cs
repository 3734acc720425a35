/*
 * Turns a key's details into the flags this view model holds and into a map from each screen type
 * to whether it opens. UpdatePermissions copies every flag and the role from the key, derives a
 * few grouped rights from them, and rebuilds the map in one step. HasAccessTo and IsHigherUserRole
 * answer from that state, and listeners are told once the map is replaced.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// The flags from a key's details, and which screens they open: a screen is open when the key
    /// allows one of the operations it does.
    /// </summary>
    public partial class PermissionsViewModel
    {
        /// <summary>
        /// False while the map is null, before any update has run, and false for a type the map has
        /// no entry for.
        /// </summary>
        public bool HasAccessTo(PermissionType type)
            => PermissionAccess != null && PermissionAccess.TryGetValue(type, out var access) && access;

        /// <summary>
        /// An administrator or an advanced user.
        /// </summary>
        public bool IsHigherUserRole() => _roleType == RoleType.Admin || _roleType == RoleType.Advanced;

        /// <summary>
        /// Runs synchronously and returns a completed task; each call replaces the whole map rather
        /// than editing the old one.
        /// </summary>
        public Task UpdatePermissions(KeyDetails newPermissions)
        {
            RoleType = newPermissions.Role;
            AllowCCSale = newPermissions.AllowCCSale;
            AllowCCSave = newPermissions.AllowCCSave;
            AllowCCAuthOnly = newPermissions.AllowCCAuthOnly;
            AllowCCCredit = newPermissions.AllowCCCredit;
            AllowCCPostAuth = newPermissions.AllowCCPostAuth;
            AllowCCAdjust = newPermissions.AllowCCAdjust;
            AllowCCVoid = newPermissions.AllowCCVoid;
            AllowCCSettle = newPermissions.AllowCCSettle;
            AllowCheckVoid = newPermissions.AllowCheckVoid;
            AllowCCVoidRelease = newPermissions.AllowCCVoidRelease;
            AllowCCRefund = newPermissions.AllowCCRefund;
            AllowCCCapture = newPermissions.AllowCCCapture;
            AllowCheckSale = newPermissions.AllowCheckSale;
            AllowCheckSave = newPermissions.AllowCheckSave;
            AllowCheckRefund = newPermissions.AllowCheckRefund;
            AllowCheckAdjust = newPermissions.AllowCheckAdjust;
            AllowGiftIssue = newPermissions.AllowGiftIssue;
            AllowGiftReedem = newPermissions.AllowGiftRedeem;
            AllowGiftAdjust = newPermissions.AllowGiftAdjust;
            AllowEbtfsVoid = newPermissions.AllowEbtfsVoid;
            AllowEbtcbVoid = newPermissions.AllowEbtcbVoid;
            AllowEbtwVoid = newPermissions.AllowEbtwVoid;
            AllowReportAll = newPermissions.AllowReportAll;
            AllowReportApproved = newPermissions.AllowReportApproved;
            AllowReportBatch = newPermissions.AllowReportBatch;

            // Computed after all the copies above, so the grouped rights reflect the new key; e.g.
            // a key with only check sale and check save opens new transactions, customers and
            // schedules, but not payment requests, which need card sale.
            var transact = _allowCCSale || _allowCCAuthOnly || _allowCCCredit || _allowCheckSale;
            var report = _allowReportAll || _allowReportApproved;
            var save = _allowCCSave || _allowCheckSave;
            // Every type listed here gets an entry; Settings reads the role set at the top of this
            // method.
            PermissionAccess = new Dictionary<PermissionType, bool>
            {
                { PermissionType.NewTransaction, transact },
                { PermissionType.NewTransactionForCustomer, transact && save },
                { PermissionType.TransactionHistory, report },
                { PermissionType.TransactionHistoryDetails, report },
                { PermissionType.Dashboard, report },
                { PermissionType.Batch, _allowReportBatch },
                { PermissionType.Customers, save },
                { PermissionType.CustomerDetails, save },
                { PermissionType.NewCustomer, save },
                { PermissionType.RecurringSchedules, save },
                { PermissionType.SendPaymentRequest, _allowCCSale },
                { PermissionType.Settings, IsHigherUserRole() },
            };
            // Listeners are told only after the new map is in place.
            RunOnCorrectThread(OnPermissionChanged);
            return Task.CompletedTask;
        }
    }
}
