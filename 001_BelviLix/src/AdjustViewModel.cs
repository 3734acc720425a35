/*
 * Backs the screen that edits the free-text fields of an existing transaction. The constructor
 * copies the transaction's reference number and trimmed text fields into bindable properties. The
 * navigation bar's Save text runs HandleSave, which copies those fields into the service's
 * adjust-transaction arguments, sends them with the reference number and reports the outcome as a
 * toast. The back icon and the back text both pop the page.
 */
using System;
using BelviLix;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    //Adjust ViewModel
    public class AdjustViewModel : BaseViewModel
    {
        //Constructor
	    public AdjustViewModel(ITransactionService transactionService, TransactionHistory model)
	    {
            TransactionService = transactionService;
            ReferenceNumber = model.ReferenceNumber;
            // The null-conditional keeps a missing field as null instead of throwing, and " INV-7
            // " becomes "INV-7".
            Description = model.Description?.Trim();
            OrderId = model.OrderId?.Trim();
            Custom01 = model.Custom01?.Trim();
            Custom02 = model.Custom02?.Trim();
            Custom03 = model.Custom03?.Trim();
        }

        private ITransactionService TransactionService { get; }
        /// <summary>
        /// Identifies the transaction to adjust; it is fixed at construction and read only by
        /// HandleSave.
        /// </summary>
        private double ReferenceNumber { get; }

        private bool _saving;
        public bool Saving { get => _saving; set => SetProperty(ref _saving, value); }

        private string _description;
        public string Description { get => _description; set => SetProperty(ref _description, value); }
        private string _orderId;
        public string OrderId { get => _orderId; set => SetProperty(ref _orderId, value); }
        private string _custom01;
        public string Custom01 { get => _custom01; set => SetProperty(ref _custom01, value); }
        private string _custom02;
        public string Custom02 { get => _custom02; set => SetProperty(ref _custom02, value); }
        private string _custom03;
        public string Custom03 { get => _custom03; set => SetProperty(ref _custom03, value); }

        #region Action
        //Adjust Method
        private async void HandleSave()
        {
            try
            {
                // Saving stays true for the whole request and is reset in finally, so it returns
                // to false on success, failure or exception.
                Saving = true;

                // Runs the argument setup and the service call through Task.Run, so the caller is
                // not blocked while they complete.
                var result = await System.Threading.Tasks.Task.Run(async () =>
                {
                    // The args object comes from the service, and its fields are overwritten with
                    // the current edits on every save.
                    var args = TransactionService.AdjustTransactionArgs;

                    args.Description = Description;
                    args.OrderId = OrderId;
                    args.Custom01 = Custom01;
                    args.Custom02 = Custom02;
                    args.Custom03 = Custom03;

                    return await TransactionService.CreateAdjustTransaction(ReferenceNumber, args);
                });

                // The page stays open after either outcome; only a toast reports the result.
                if (result.IsSuccess)
                {
                    this.ToastProvider.ShowSuccessToast("Transaction adjusted");
                }
                else
                {
                    this.ToastProvider.ShowFailureToast(result.ErrorMessage.Message);
                }
            }
            catch (Exception ex)
            {
                // Because HandleSave is async void, exceptions are caught here, and they surface
                // only as a failure toast.
                this.ToastProvider.ShowFailureToast(ex.Message);
            }
            finally
            {
                Saving = false;
            }
        }
        #endregion
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => BackClick;
        public override string LeftText => $"Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;
        public override EventHandler LeftTextClick => BackClick;

        public override string RightText => "Save";
        public override Color RightTextColor => Colors.DefaultRed;
        public override EventHandler RightTextClick => RightClick;

        private void RightClick(object sender, EventArgs e)
        {
            HandleSave();
        }

        private async void BackClick(object sender, EventArgs e)
        {
            await NavPage.PopProviderAsync();
        }


    }
}
