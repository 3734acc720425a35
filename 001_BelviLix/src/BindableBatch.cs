/*
 * Turns a domain batch into display strings for one list row and opens that batch's details when
 * its command runs. The constructor stores the batch and the delegate, fills the bound properties
 * once through SetBatch, and then builds the command. Nothing re-reads the batch afterwards, so a
 * later change to it is not reflected until a new wrapper is built.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindableBatch : BaseViewModel
    {
        public Batch originBatch { get; private set; }
        private readonly OpenDelegate<Batch> openBatchDelegate;

        public BindableBatch(Batch batch, OpenDelegate<Batch> openBatchDelegate)
        {
            originBatch = batch;
            this.openBatchDelegate = openBatchDelegate;
            SetBatch();

            OpenBatchDetails = new Command(() => HandleOpenBatch());
        }

        public bool IsLoadMore { get; set; }

        private bool _isLoading = false;
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        private string _batchId;
        public string BatchId
        {
            get => _batchId;
            set => SetProperty(ref _batchId, value);
        }

        private string _dateAndTime;
        public string DateAndTime
        {
            get => _dateAndTime;
            set => SetProperty(ref _dateAndTime, value);
        }

        private string _total;
        public string Total
        {
            get => _total;
            set => SetProperty(ref _total, value);
        }

        private string _sale;
        public string Sale
        {
            get => _sale;
            set => SetProperty(ref _sale, value);
        }

        private string _credit;
        public string Credit
        {
            get => _credit;
            set => SetProperty(ref _credit, value);
        }

        public Command LoadMoreCommand { get; }
        public Command OpenBatchDetails { get; }

        /// <summary>
        /// Copies the batch into the bound strings; with a null batch every string stays null.
        /// </summary>
        void SetBatch()
        {
            if (originBatch != null)
            {
                BatchId = originBatch.BatchId;

                // A date string and a time string give "date time"; with no date only the time
                // shows, and with no time the date keeps a trailing space.
                if (!string.IsNullOrEmpty(originBatch.BatchDate))
                {
                    DateAndTime = originBatch.BatchDate + " ";
                }

                if (!string.IsNullOrEmpty(originBatch.BatchTime))
                {
                    DateAndTime += originBatch.BatchTime;
                }

                Total = originBatch.Total.ToString();
                // The explicit cast must succeed for the given batch, or construction throws.
                Sale = ((SaleCreditVoid)originBatch).Sale.ToString();
                Credit = ((SaleCreditVoid)originBatch).Credit.ToString(true);
            }
        }

        /// <summary>
        /// With no delegate supplied, running the command does nothing.
        /// </summary>
        private void HandleOpenBatch()
        {
            openBatchDelegate?.Invoke(originBatch);
        }
    }
}
