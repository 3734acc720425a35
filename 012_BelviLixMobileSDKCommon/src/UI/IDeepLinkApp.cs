/*
 * Extends the app contract with an asynchronous operation that stops a transaction.
 */
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common.UI
{
    public interface IDeepLinkApp : IApp
    {
        Task StopTransactionAsync();
    }
}
