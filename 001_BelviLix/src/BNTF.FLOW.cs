using System;
using System.Threading.Tasks;

using BelviLix.Common;
using BelviLix.Common.Util;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using static BelviLix.Domain.CommonTransaction;
using BelviLix.Domain.Enums;
using BelviLix.Domain.Services;

using PropertyChanged;

namespace BelviLix
{
    /// <summary>
    /// Contains all flow transactional information directly derived from the user interaction
    /// Must be linked and consumed by an AbstractNewTransactionViewModel
    /// </summary>
    public abstract partial class AbstractNewTransactionFlow : BaseViewModel
    {
        #region Main

        /// <summary>
        /// Base for a transaction flow. It holds the selected command and the required-field and
        /// label data for the screen.
        /// </summary>
        public virtual Task<Principal> Principal() => DIContainer.Instance.Resolve<IPrincipalService>().GetPrincipalAsync();

        public virtual bool CanOpenSwipe => false;
        public virtual bool CanOpenManual => false;

        public BelviLix.Domain.LoadTransactionRequiredFieldsData RequiredFields { get; private set; }
        public BelviLix.Domain.LoadTransactionCustomLabelsData CustomLabels { get; private set; }

        public AbstractNewTransactionFlow(
            BelviLix.Common.CommandType command,

            BelviLix.Domain.Services.ITransactionRequiredFieldsCache requiredFieldsCache,
            BelviLix.Domain.Services.ITransactionCustomLabelsCache customLabelsCache
        )
        {
            this.RequiredFields = requiredFieldsCache.GetTransactionRequiredFieldsCache();
            this.CustomLabels = customLabelsCache.GetTransactionCustomLabelsCache();

            // This sets the backing field, so the initial command raises neither PropertyChanged
            // nor SelectedProcessTypeChanged.
            this._selectedProcessType = command;
        }
        #endregion

        #region Basics

        private BelviLix.Common.CommandType _selectedProcessType;

        public CommandType SelectedProcessType
        {
            get => _selectedProcessType;
            set
            {
                // Both notifications fire only on an actual change, with PropertyChanged raised
                // before the event.
                if (_selectedProcessType != value)
                {
                    _selectedProcessType = value;
                    OnPropertyChanged();

                    SelectedProcessTypeChanged?.Invoke(value);
                }
            }
        }
        #endregion

        #region Selected Command
        /// <summary>
        /// Receives the new command type after PropertyChanged has been raised.
        /// </summary>
        public event Action<CommandType> SelectedProcessTypeChanged;
        #endregion

        #region Swipe / Manual 
        /// <summary>
        /// Only this class can set it, but the shown code never assigns it, so it stays false.
        /// </summary>
        public bool IsOpeningManual { private set; get; }

        public virtual Task OpenSwipeAsync() => Task.CompletedTask;

        /// <summary>
        /// To be called when a swipe or manual cardread request needs to be called
        /// 
        /// - Here a typical use would be to validate if the current request responds to OfflineMode (or another criterion) to 
        /// then evaluate the flow between manual / Swipe 
        /// </summary>
        protected virtual Task OpenManualImplementationAsync() => Task.CompletedTask;

        public virtual Task CloseSwipeManualAsync() => Task.CompletedTask;

        /// <summary>
        /// If required, this delegate function is called when the Swipe page is about to be shown
        /// 
        /// This is useful when, for example, you need to know the state of an internet connection when opening the swipe
        /// popup
        /// </summary>
        public Func<Task> OpenSwipeOnBeforeShowDelegate { set; private get; }
        #endregion
    }
}
