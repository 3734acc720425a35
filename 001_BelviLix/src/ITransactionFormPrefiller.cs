using BelviLix.Common;
using BelviLix.Domain.Args;

namespace BelviLix
{
    public interface ITransactionFormPrefiller
    {
        /// <summary>
        /// Fills the transaction form from earlier arguments, for example when repeating a charge.
        /// </summary>
        void Prefill(IBaseTransactionArgs args);
    }
}
