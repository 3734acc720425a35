using System;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// How the newer keyed flow shows and closes the result of a transaction: the view model it set up is
    /// presented as the result modal, and its close is announced to the flow's view models.
    /// </summary>
    public partial class TransactionProcessedPopup
    {
        public static event Action OnBeforeClose;
        public static event Action OnAfterClose;

        private static TransactionProcessedViewModel shownViewModel;

        public static async Task Setup(CommandType commandType, TransactionProcessedViewModel processedViewModel)
        {
            shownViewModel = processedViewModel;
            processedViewModel.OnBeforeClosePopup -= RaiseBeforeClose;
            processedViewModel.OnBeforeClosePopup += RaiseBeforeClose;
            processedViewModel.OnDisappearingEvent -= RaiseAfterClose;
            processedViewModel.OnDisappearingEvent += RaiseAfterClose;

            await processedViewModel.Present(processedViewModel.ShownTransaction, commandType.ConvertToTransactionProcessType());
        }

        /// <summary>
        /// Closes the result modal the flow opened, if it is still open.
        /// </summary>
        public static async Task ClosePopup(AnimationType animation)
        {
            var processedViewModel = shownViewModel;
            if (processedViewModel == null)
                return;

            await processedViewModel.ClosePopup_Handler();
        }

        private static void RaiseBeforeClose() => OnBeforeClose?.Invoke();

        private static void RaiseAfterClose()
        {
            var processedViewModel = shownViewModel;
            shownViewModel = null;
            if (processedViewModel != null)
            {
                processedViewModel.OnBeforeClosePopup -= RaiseBeforeClose;
                processedViewModel.OnDisappearingEvent -= RaiseAfterClose;
            }
            OnAfterClose?.Invoke();
        }
    }

    /// <summary>
    /// The animation a popup closes with.
    /// </summary>
    public enum AnimationType
    {
        NewTransaction_Processed_ToApp
    }
}
