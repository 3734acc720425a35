/*
 * Voids one transaction through the transaction service from a popup. The void command runs the
 * service call off the UI thread and always closes the popup once it returns. It then either pops
 * the page below with a refresh request or shows the gateway's error. IsVoiding disables the void
 * command while a void runs, so a second tap cannot start another.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Confirms and runs the void of a transaction; on success it closes the popup and the
    /// details, and tells the list to reload.
    /// </summary>
    public class VoidPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// The payload a page pops with when the page below must reload.
        /// </summary>
        public class ExitState : BelviLix.ExitState { }

        readonly ITransactionService service;
        readonly TransactionHistory transaction;
        bool _isVoiding;

        public VoidPopupViewModel(ITransactionService service, TransactionHistory transaction)
        {
            this.service = service;
            this.transaction = transaction;
            // The can-execute check reads IsVoiding, whose setter calls ChangeCanExecute on each
            // real change so bound buttons follow it.
            VoidCommand = new Command(async () => await HandleVoid(), () => !IsVoiding);
            CancelCommand = new Command(async () => await NavPage.PopProviderModalAsync(true));
        }

        public string Message => $"Void transaction #{transaction.ReferenceNumber} of {DomainRuleEnforcer.AmountRule(transaction.Amount)}?";

        public bool IsVoiding
        {
            get => _isVoiding;
            set
            {
                if (SetProperty(ref _isVoiding, value))
                    VoidCommand.ChangeCanExecute();
            }
        }

        public Command VoidCommand { get; }

        public Command CancelCommand { get; }

        async Task HandleVoid()
        {
            try
            {
                IsVoiding = true;
                // The reference number goes to the service as text; the call runs on a pool thread
                // and its result is awaited back here.
                var result = await Task.Run(async () => await service.VoidTransaction(transaction.ReferenceNumber.ToString()));
                // The popup closes before the result is looked at, so on failure the error is
                // shown after the popup is gone.
                await NavPage.PopProviderModalAsync(true);
                if (result.IsSuccess)
                    await NavPage.PopProviderAsync(new ExitState { RefreshData = true });
                else
                    await DisplayError(result.ErrorMessage.Message, "Ok");
            }
            catch (Exception e)
            {
                // A thrown error is only logged, and if it came before the pop the popup stays
                // open.
                LogError(e);
            }
            finally
            {
                // Runs on every path, so the void command is enabled again.
                IsVoiding = false;
            }
        }
    }
}
