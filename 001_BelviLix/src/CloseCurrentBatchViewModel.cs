/*
 * Settles the open batch from a command whose can-execute state follows IsClosing, so the command
 * is disabled while a request runs. On success it pops this page, shows a toast and then runs the
 * shared BatchListViewModel's refresh. A failed result or an exception shows an alert instead. In
 * every case the finally block clears IsClosing. Back navigation pops the page without settling.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Closes (settles) the current open batch; on success it goes back to the batch list and
    /// reloads it.
    /// </summary>
    public class CloseCurrentBatchViewModel : BaseViewModel
    {
        readonly ITransactionService transactionService;
        readonly BatchListViewModel batchListViewModel;
        bool _isClosing;

        public CloseCurrentBatchViewModel(ITransactionService transactionService, BatchListViewModel batchListViewModel)
        {
            this.transactionService = transactionService;
            this.batchListViewModel = batchListViewModel;
            // Can-execute reads IsClosing, but is re-queried only through ChangeCanExecute in the
            // IsClosing setter.
            CloseBatchCommand = new Command(async () => await HandleCloseBatch(), () => !IsClosing);
        }

        /// <summary>
        /// The totals of the open batches as the list shows them.
        /// </summary>
        public BatchGraphicalSummaryViewModel Summary => batchListViewModel.OpenBatchesGraphicalSummaryViewModel;

        public bool IsClosing
        {
            get => _isClosing;
            set
            {
                // SetProperty reports a real change only, so setting the same value again does not
                // re-query the command.
                if (SetProperty(ref _isClosing, value))
                    CloseBatchCommand.ChangeCanExecute();
            }
        }

        public Command CloseBatchCommand { get; }

        async Task HandleCloseBatch()
        {
            try
            {
                IsClosing = true;
                var result = await Task.Run(async () => await transactionService.SettleTransaction());
                if (result.IsSuccess)
                {
                    await NavPage.PopProviderAsync(null);
                    ToastProvider.ShowSuccessToast("Batch closed");
                    // Refresh runs after the pop, on the list's own shared view model.
                    batchListViewModel.RefreshCommand.Execute(null);
                }
                else
                {
                    // The page stays open, so the command can be run again after a failure.
                    await DisplayAlert("Close batch", result.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                LogError(e);
                await DisplayAlert("Close batch", "An error occurred while closing the batch.", "Ok");
            }
            finally
            {
                // Runs even after an exception, so the command is always enabled again.
                IsClosing = false;
            }
        }

        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => BackClick_Handler;
        public override EventHandler LeftTextClick => BackClick_Handler;

        async void BackClick_Handler(object sender, EventArgs e) => await NavPage.PopProviderAsync(null);
    }
}
