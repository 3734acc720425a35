using System;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public abstract partial class AbstractNewTransactionViewModel
    {
        /// <summary>A card reader's transaction (AbstractVP3300ViewModel), run as every transaction of the flow is.</summary>
        protected Task ProcessTransaction<U>(CommandType commandType, Func<U, Amount> amountProducer, Func<Task<ServiceResult<U>>> serviceMethodToExecute) where U : Transaction
            => ProcessTransactionRequest(commandType, amountProducer, serviceMethodToExecute);
    }
}
