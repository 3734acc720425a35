/*
 * Fills a transaction form's fields from the given transaction arguments.
 */
using BelviLix.Domain.Args;

namespace BelviLix
{
    public interface ITransactionFormPrefiler
    {
        void Prefil(IBaseTransactionArgs args);
    }
}
