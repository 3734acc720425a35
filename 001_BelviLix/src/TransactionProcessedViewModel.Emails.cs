/*
 * Gathers the addresses a transaction result's receipt can be sent to, in one list the screen
 * binds to. LoadEmailsOnInit empties the list, and derived screens can override it to refill the
 * list through CheckIfEmailExists. The customer and recurring result screens add constructors that
 * only pass their arguments to the base.
 */
using System.Collections.ObjectModel;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The addresses a result's receipt can go to: the customer's and schedule's, gathered when the result is shown.
    /// </summary>
    public partial class TransactionProcessedViewModel
    {
        /// <summary>
        /// Getter-only, so the list is cleared and refilled rather than replaced, and bindings to
        /// it stay attached.
        /// </summary>
        public ObservableCollection<string> ReceiptEmails { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Falls back to Model when no transaction is shown.
        /// </summary>
        protected Transaction TransactionResult => ShownTransaction ?? Model;

        protected ICustomerService CustomerService => DIContainer.Instance.Resolve<ICustomerService>();

        protected IRecurringSheduleService RecurringSheduleService => DIContainer.Instance.Resolve<IRecurringSheduleService>();

        protected virtual Task LoadEmailsOnInit()
        {
            ReceiptEmails.Clear();
            return Task.CompletedTask;
        }

        protected void CheckIfEmailExists(string email)
        {
            if (!string.IsNullOrWhiteSpace(email) && !ReceiptEmails.Contains(email))
                ReceiptEmails.Add(email);
        }
    }

    public partial class Customer_TransactionProcessedViewModel
    {
        public Customer_TransactionProcessedViewModel(ChargeAmountViewModel chargeModel, SignatureViewModel signatureViewModel, ITransactionService transactionService)
            : base(chargeModel, signatureViewModel, transactionService)
        {
        }
    }

    public partial class Recurring_TransactionProcessedViewModel
    {
        public Recurring_TransactionProcessedViewModel(ChargeAmountViewModel chargeModel, SignatureViewModel signatureViewModel, ITransactionService transactionService)
            : base(chargeModel, signatureViewModel, transactionService)
        {
        }
    }
}
