/*
 * Shows one batch in a popup. The constructor turns the batch into display text and builds a
 * per-card breakdown over a one-item list. The close command dismisses the popup, and the other
 * command switches the app's root screen to transaction history filtered to this batch. The source
 * batch stays in a field so that command can reuse its id later. The file also declares an
 * exception type that carries only a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac.Core;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public class BatchDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Kept after construction because HandleOpenBatchTransactions needs the raw BatchId, not
        /// the "ID# " display string.
        /// </summary>
        Batch originBatch;
        BreakdownByCardViewModel _breakdownByCardViewModel;
        string _batchId;
        string _dateAndTime;
        public BreakdownByCardViewModel BreakdownByCardViewModel
        {
            get { return _breakdownByCardViewModel; }
            set { SetProperty(ref _breakdownByCardViewModel, value, nameof(BreakdownByCardViewModel)); }
        }
        public string BatchId
        {
            get { return _batchId; }
            set { SetProperty(ref _batchId, value, nameof(BatchId)); }
        }
        public string DateAndTime
        {
            get { return _dateAndTime; }
            set { SetProperty(ref _dateAndTime, value, nameof(DateAndTime)); }
        }
        public Command ClosePopupCommand { get; }
        public Command OpenBatchTransactions { get; }

        public BatchDetailsViewModel(Batch batch, bool isClosedBatch)
        {
            originBatch = batch;

            BatchId = "ID# " + originBatch.BatchId;

            // Shows "-" unless both parts are non-empty, so a batch with a date but an empty time
            // shows "-" rather than half a value.
            DateAndTime = !string.IsNullOrEmpty(originBatch.BatchDate) && !string.IsNullOrEmpty(originBatch.BatchTime) ? originBatch.BatchDate + " " + originBatch.BatchTime : "-";

            // The breakdown always gets a single-batch list, and its flag is the inverse of
            // isClosedBatch, so it is true for an open batch.
            BreakdownByCardViewModel = new BreakdownByCardViewModel(new List<Batch> { originBatch }, !isClosedBatch) { };

            ClosePopupCommand = new Command(() => HandelClosePopup());
            OpenBatchTransactions = new Command(() => HandleOpenBatchTransactions());
        }

        async void HandelClosePopup()
        {
            await NavPage.PopProviderModalAsync(animated: true);
        }

        void HandleOpenBatchTransactions()
        {
            var selectedFilterDetailValue = new FilterBubblesViewModel(DIContainer.Instance.Resolve<ITransactionService>());

            // The batch id is used as both the bubble's key and its display value.
            var bubbleToAdd = new Bubble2<HistoryFilterType>(HistoryFilterType.Batch, nameof(HistoryFilterType.Batch), originBatch.BatchId, originBatch.BatchId);

            selectedFilterDetailValue.Bubbles.Add(bubbleToAdd);

            var transactionHistoryRecordsArgs = new TransactionHistoryRecordsArgs() { MaxRecords = 0 };

            // The filter, the last-90-days range and the record arguments go in as DI parameters
            // to build the history view model.
            this.ViewModelResolver.ResolveStartViewModel(out TransactionHistoryViewModel transactionHistoryViewModel
                                                         , selectedFilterDetailValue.ToDIParameter()
                                                         , ((object)HistoryDate.Last90Days).ToDIParameter()
                                                         , transactionHistoryRecordsArgs.ToDIParameter());

            var transactionHistoryViewPage = this.PageResolver.Resolve(transactionHistoryViewModel);

            // Replaces the root screen rather than pushing onto it, and this method does not pop
            // the popup.
            App.UseRootScreen(transactionHistoryViewPage, false);
        }
    }

    public class BatchException : Exception
    {
        public BatchException(string message) : base(message) { }
    }
}
