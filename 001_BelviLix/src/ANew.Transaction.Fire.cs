using System;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// A card screen's transaction (AbstractVP3300ViewModel's FireTransactionBase): charged the
    /// screen's amount, run and shown as every transaction of the flow is.
    /// </summary>
    public abstract partial class AbstractNewTransactionViewModel
    {
        protected Task FireTransactionBase<T, TArgs>(TArgs args, Func<Task<ServiceResult<T>>> serviceMethodToExecute, Func<T, Amount> amountProducer, CommandType commandType)
            where T : Transaction
            where TArgs : IBaseTransactionArgs
        {
            args.ChargeAmount = chargeAmountModel?.AmountNumeric ?? 0;
            return ProcessTransactionRequest(commandType, amountProducer, serviceMethodToExecute);
        }
    }
}
