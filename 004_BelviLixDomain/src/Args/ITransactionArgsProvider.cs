/*
 * Fills in or adjusts a transaction argument object in place, and the returned task carries no
 * result.
 */
using System.Threading.Tasks;

namespace BelviLix.Domain.Args
{
    public interface ITransactionArgsProvider
    {
        Task Provide(IBaseTransactionArgs args);
    }
}
