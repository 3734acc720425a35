/*
 * Holds a role value and a fixed set of boolean permission flags, each kept in a private field and
 * paired with its own Action event. Every setter compares the incoming value with the stored one,
 * writes the field only on a real change, and then passes that property's event to
 * RunOnCorrectThread. RunOnCorrectThread either invokes the event directly on the UI thread or
 * queues it there through Xamarin.Essentials MainThread. Subscribers can therefore attach to just
 * the flags they care about and always receive callbacks on the main thread. The constructor
 * stores only the principal service, so flags start false and the role starts at its default.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BelviLix
{
    public partial class PermissionsViewModel : BaseViewModel, IPermissionViewModel, IPermissionHandler
    {
        /// <summary>
        /// Supplied once through the constructor and readonly afterwards, so every use within this
        /// instance sees the same service object.
        /// </summary>
        private readonly IPrincipalService principalService;

        /// <summary>
        /// Filled by UpdatePermissions; null until the first update, so no access is granted before.
        /// </summary>
        private Dictionary<PermissionType, bool> PermissionAccess;

        /// <summary>
        /// Stores the service as given and sets nothing else. Every flag therefore reads false and
        /// RoleType reads default(RoleType) until a setter assigns it, and no change events fire
        /// during construction.
        /// </summary>
        public PermissionsViewModel(IPrincipalService principalService)
        {
            this.principalService = principalService;
        }

        public event Action OnPermissionChanged;

        /// <summary>
        /// Raised by the RoleType setter only after _roleType has been updated, so a handler that
        /// reads RoleType sees the new value.
        /// </summary>
        public event Action OnRoleTypeChanged;

        RoleType _roleType;
        public BelviLix.Domain.Models.RoleType RoleType
        {
            get => _roleType;
            set
            {
                // The equality guard makes writing the current value a no-op, with no field write
                // and no event. A refresh that reassigns unchanged values therefore does not wake
                // subscribers.
                if (_roleType != value)
                {
                    _roleType = value;
                    // On the main thread, handlers run before the setter returns. From a
                    // background thread they are queued, so the setter returns first, and a
                    // handler may see the value from a later write if one lands before the queued
                    // call runs.
                    RunOnCorrectThread(OnRoleTypeChanged);
                }
            }
        }

        /// <summary>
        /// Like the other per-property events here, this carries no arguments, so a handler must
        /// read AllowCCSale to learn the new value.
        /// </summary>
        public event Action OnAllowCCSaleChanged;

        private bool _allowCCSale;

        public bool AllowCCSale
        {
            get => _allowCCSale;
            set
            {
                // Example: with _allowCCSale false, setting true stores it and raises
                // OnAllowCCSaleChanged once. Setting true again leaves the field alone and raises
                // nothing, and setting false then raises the event again.
                if (_allowCCSale != value)
                {
                    _allowCCSale = value;
                    RunOnCorrectThread(OnAllowCCSaleChanged);
                }
            }
        }


        public event Action OnAllowCCSaveChanged;

        private bool _allowCCSave;

        public bool AllowCCSave
        {
            get => _allowCCSave;
            set
            {
                if (_allowCCSave != value)
                {
                    _allowCCSave = value;
                    RunOnCorrectThread(OnAllowCCSaveChanged);
                }
            }
        }


        public event Action OnAllowCCAuthOnlyChanged;

        private bool _allowCCAuthOnly;

        public bool AllowCCAuthOnly
        {
            get => _allowCCAuthOnly;
            set
            {
                if (_allowCCAuthOnly != value)
                {
                    _allowCCAuthOnly = value;
                    RunOnCorrectThread(OnAllowCCAuthOnlyChanged);
                }
            }
        }


        public event Action OnAllowCCCreditChanged;

        private bool _allowCCCredit;

        public bool AllowCCCredit
        {
            get => _allowCCCredit;
            set
            {
                if (_allowCCCredit != value)
                {
                    _allowCCCredit = value;
                    RunOnCorrectThread(OnAllowCCCreditChanged);
                }
            }
        }


        public event Action OnAllowCCPostAuthChanged;

        private bool _allowCCPostAuth;

        public bool AllowCCPostAuth
        {
            get => _allowCCPostAuth;
            set
            {
                if (_allowCCPostAuth != value)
                {
                    _allowCCPostAuth = value;
                    RunOnCorrectThread(OnAllowCCPostAuthChanged);
                }
            }
        }

        public event Action OnAllowCCAdjustChanged;

        private bool _allowCCAdjust;

        public bool AllowCCAdjust
        {
            get => _allowCCAdjust;
            set
            {
                if (_allowCCAdjust != value)
                {
                    _allowCCAdjust = value;
                    RunOnCorrectThread(OnAllowCCAdjustChanged);
                }
            }
        }


        public event Action OnAllowCCVoidChanged;

        private bool _allowCCVoid;

        public bool AllowCCVoid
        {
            get => _allowCCVoid;
            set
            {
                if (_allowCCVoid != value)
                {
                    _allowCCVoid = value;
                    RunOnCorrectThread(OnAllowCCVoidChanged);
                }
            }
        }


        public event Action OnAllowCCSettleChanged;

        private bool _allowCCSettle;

        public bool AllowCCSettle
        {
            get => _allowCCSettle;
            set
            {
                if (_allowCCSettle != value)
                {
                    _allowCCSettle = value;
                    RunOnCorrectThread(OnAllowCCSettleChanged);
                }
            }
        }


        public event Action OnAllowCheckVoidChanged;

        private bool _allowCheckVoid;

        public bool AllowCheckVoid
        {
            get => _allowCheckVoid;
            set
            {
                if (_allowCheckVoid != value)
                {
                    _allowCheckVoid = value;
                    RunOnCorrectThread(OnAllowCheckVoidChanged);
                }
            }
        }


        public event Action OnAllowCCVoidReleaseChanged;

        private bool _allowCCVoidRelease;

        public bool AllowCCVoidRelease
        {
            get => _allowCCVoidRelease;
            set
            {
                if (_allowCCVoidRelease != value)
                {
                    _allowCCVoidRelease = value;
                    RunOnCorrectThread(OnAllowCCVoidReleaseChanged);
                }
            }
        }


        public event Action OnAllowCCRefundChanged;

        private bool _allowCCRefund;

        public bool AllowCCRefund
        {
            get => _allowCCRefund;
            set
            {
                if (_allowCCRefund != value)
                {
                    _allowCCRefund = value;
                    RunOnCorrectThread(OnAllowCCRefundChanged);
                }
            }
        }

        public event Action OnAllowCCCaptureChanged;

        private bool _allowCCCapture;

        public bool AllowCCCapture
        {
            get => _allowCCCapture;
            set
            {
                if (_allowCCCapture != value)
                {
                    _allowCCCapture = value;
                    RunOnCorrectThread(OnAllowCCCaptureChanged);
                }
            }
        }


        public event Action OnAllowCheckSaleChanged;

        private bool _allowCheckSale;

        public bool AllowCheckSale
        {
            get => _allowCheckSale;
            set
            {
                if (_allowCheckSale != value)
                {
                    _allowCheckSale = value;
                    RunOnCorrectThread(OnAllowCheckSaleChanged);
                }
            }
        }


        public event Action OnAllowCheckSaveChanged;

        private bool _allowCheckSave;

        public bool AllowCheckSave
        {
            get => _allowCheckSave;
            set
            {
                if (_allowCheckSave != value)
                {
                    _allowCheckSave = value;
                    RunOnCorrectThread(OnAllowCheckSaveChanged);
                }
            }
        }


        public event Action OnAllowCheckRefundChanged;

        private bool _allowCheckRefund;

        public bool AllowCheckRefund
        {
            get => _allowCheckRefund;
            set
            {
                if (_allowCheckRefund != value)
                {
                    _allowCheckRefund = value;
                    RunOnCorrectThread(OnAllowCheckRefundChanged);
                }
            }
        }


        public event Action OnAllowCheckAdjustChanged;

        private bool _allowCheckAdjust;

        public bool AllowCheckAdjust
        {
            get => _allowCheckAdjust;
            set
            {
                if (_allowCheckAdjust != value)
                {
                    _allowCheckAdjust = value;
                    RunOnCorrectThread(OnAllowCheckAdjustChanged);
                }
            }
        }


        public event Action OnAllowGiftIssueChanged;

        private bool _allowGiftIssue;

        public bool AllowGiftIssue
        {
            get => _allowGiftIssue;
            set
            {
                if (_allowGiftIssue != value)
                {
                    _allowGiftIssue = value;
                    RunOnCorrectThread(OnAllowGiftIssueChanged);
                }
            }
        }


        /// <summary>
        /// The AllowGiftReedem property below raises this event, so code following that property
        /// must subscribe here; the two names are spelled differently.
        /// </summary>
        public event Action OnAllowGiftRedeemChanged;

        private bool _allowGiftReedem;

        public bool AllowGiftReedem
        {
            get => _allowGiftReedem;
            set
            {
                if (_allowGiftReedem != value)
                {
                    _allowGiftReedem = value;
                    RunOnCorrectThread(OnAllowGiftRedeemChanged);
                }
            }
        }


        public event Action OnAllowGiftAdjustChanged;

        private bool _allowGiftAdjust;

        public bool AllowGiftAdjust
        {
            get => _allowGiftAdjust;
            set
            {
                if (_allowGiftAdjust != value)
                {
                    _allowGiftAdjust = value;
                    RunOnCorrectThread(OnAllowGiftAdjustChanged);
                }
            }
        }


        public event Action OnAllowEbtfsVoidChanged;

        private bool _allowEbtfsVoid;

        public bool AllowEbtfsVoid
        {
            get => _allowEbtfsVoid;
            set
            {
                if (_allowEbtfsVoid != value)
                {
                    _allowEbtfsVoid = value;
                    RunOnCorrectThread(OnAllowEbtfsVoidChanged);
                }
            }
        }


        public event Action OnAllowEbtcbVoidChanged;

        private bool _allowEbtcbVoid;

        public bool AllowEbtcbVoid
        {
            get => _allowEbtcbVoid;
            set
            {
                if (_allowEbtcbVoid != value)
                {
                    _allowEbtcbVoid = value;
                    RunOnCorrectThread(OnAllowEbtcbVoidChanged);
                }
            }
        }


        public event Action OnAllowEbtwVoidChanged;

        private bool _allowEbtwVoid;

        public bool AllowEbtwVoid
        {
            get => _allowEbtwVoid;
            set
            {
                if (_allowEbtwVoid != value)
                {
                    _allowEbtwVoid = value;
                    RunOnCorrectThread(OnAllowEbtwVoidChanged);
                }
            }
        }


        public event Action OnAllowReportAllChanged;

        private bool _allowReportAll;

        /// <summary>
        /// The three report flags are independent fields. Setting AllowReportAll does not change
        /// AllowReportApproved or AllowReportBatch, and each raises only its own event.
        /// </summary>
        public bool AllowReportAll
        {
            get => _allowReportAll;
            set
            {
                if (_allowReportAll != value)
                {
                    _allowReportAll = value;
                    RunOnCorrectThread(OnAllowReportAllChanged);
                }
            }
        }


        public event Action OnAllowReportApprovedChanged;

        private bool _allowReportApproved;

        public bool AllowReportApproved
        {
            get => _allowReportApproved;
            set
            {
                if (_allowReportApproved != value)
                {
                    _allowReportApproved = value;
                    RunOnCorrectThread(OnAllowReportApprovedChanged);
                }
            }
        }


        public event Action OnAllowReportBatchChanged;

        private bool _allowReportBatch;

        public bool AllowReportBatch
        {
            get => _allowReportBatch;
            set
            {
                if (_allowReportBatch != value)
                {
                    _allowReportBatch = value;
                    RunOnCorrectThread(OnAllowReportBatchChanged);
                }
            }
        }


        /// <summary>
        /// Raised by the BatchReportEnabled setter, so subscribers must use this exact event name
        /// to follow that property.
        /// </summary>
        public event Action OnBatchReportEnableddChanged;

        private bool _batchReportEnabled;

        public bool BatchReportEnabled
        {
            get => _batchReportEnabled;
            set
            {
                if (_batchReportEnabled != value)
                {
                    _batchReportEnabled = value;
                    RunOnCorrectThread(OnBatchReportEnableddChanged);
                }
            }
        }


        public event Action OnIsFraudAccountChanged;

        private bool _isFraudAccount;

        public bool IsFraudAccount
        {
            get => _isFraudAccount;
            set
            {
                // IsFraudAccount follows the same guard-then-notify pattern as the permission
                // flags: it changes only through this setter and notifies only on a real
                // transition between true and false.
                if (_isFraudAccount != value)
                {
                    _isFraudAccount = value;
                    RunOnCorrectThread(OnIsFraudAccountChanged);
                }
            }
        }

        public async Task HandlePermissions()
        {
        }

        public async Task HandleHostedPermissions(KeyDetails permissions)
        {
        }

        public async Task HandlePermissions(KeyDetails newPermissions)
        {
        }

        /// <summary>
        /// Receives the event's delegate as it stands when the setter calls it, and the queued
        /// lambda captures that same instance. Handlers added or removed afterwards therefore do
        /// not affect a call already queued.
        /// </summary>
        private void RunOnCorrectThread(Action work)
        {
            // A null delegate means nobody has subscribed, so such a change updates the backing
            // field and does nothing else.
            if (work != null)
            {
                // MainThread.IsMainThread chooses between a synchronous call and posting to the UI
                // thread. Because Action is multicast, either path runs all handlers in
                // subscription order, and an exception from one handler stops the rest. On the
                // direct path, that exception propagates out of the property setter after the
                // field has already changed.
                if (MainThread.IsMainThread)
                    work();
                else
                    MainThread.BeginInvokeOnMainThread(() => work());
            }
        }
    }
}
