using BelviLix.Common;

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
