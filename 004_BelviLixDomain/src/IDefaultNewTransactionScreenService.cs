using System.Collections.Generic;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    /// <summary>
    /// Records which users have created a transaction with a card reader.
    /// </summary>
    public interface IDefaultNewTransactionScreenService
    {
        Task AddUser();

        Task<IList<string>> GetUsers();

        Task<bool> IsUserCreatedTransactionWithCardReader();
    }
}
