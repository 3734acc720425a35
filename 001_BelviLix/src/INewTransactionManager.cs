/*
 * Exposes a single awaitable Logout operation.
 */
using System.Threading.Tasks;

namespace BelviLix
{
    public interface INewTransactionManager
    {
        Task Logout();
    }
}
